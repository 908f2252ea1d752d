namespace BelleLor.TabFramework
{
    /// <summary>
    ///     Интерфейс таба, поддерживающего возможность проверки наличия каких-то изменений в табе
    /// </summary>
    public interface IChanged
    {
        /// <summary>
        /// Lets a tab report unsaved edits, for example before closing.
        /// </summary>
        bool IsChanged { get; }
    }
}
