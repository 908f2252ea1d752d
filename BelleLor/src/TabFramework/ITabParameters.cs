namespace BelleLor.TabFramework
{
    /// <summary>
    ///     Информация о параметрах таба
    /// </summary>
    public interface ITabParameters
    {
        /// <summary>
        ///     Параметры таба
        /// </summary>
        TabParameters TabParameters { get; }

        /// <summary>
        ///     Событие, возникающее при внесении изменений в TabParameters
        /// </summary>
        event DelegateTabParametersChanged TabParametersChanged;
    }

    /// <summary>
    ///     Обработчик события, генерируемого при любых изменениях в публичных свойствах TabParameters
    /// </summary>
    public delegate void DelegateTabParametersChanged();
}
