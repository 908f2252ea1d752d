namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Представляет список с возможностью выбора элемента.
    /// </summary>
    public interface IEnumeratorListCtrl
    {
        /// <summary>
        /// Режим отображения формы - диалоговый.
        /// </summary>
        bool IsDialogMode { get; set; }

        /// <summary>
        /// Выбранное значение.
        /// </summary>
        EnumeratorElement SelectedElement { get; }
    }
}
