namespace BelleLor.TabFramework
{
    /// <summary>
    /// Интерфейс для переименования кнопок в представлении Modal формы
    /// </summary>
    public interface IButtonsLabelsOverride
    {
        /// <summary>
        /// Надпись на кнопке Ok
        /// </summary>
        string OkButtonText { get; }
        
        /// <summary>
        /// Надпись на кнопке cancel
        /// </summary>
        string CancelButtonText { get; }

        /// <summary>
        /// Надпись на кнопке apply
        /// </summary>
        string ApplyButtonText { get; }

        /// <summary>
        /// Надпись на кнопке refresh
        /// </summary>
        string RefreshButtonText { get; }
    }
}
