using System;

namespace BelleLor.TabFramework
{
    /// <summary>
    ///     Интерфейс таба.
    ///     Этот интерфейс должен быть реализован всеми табами, представляющими собой редакторы каких-то объектов
    /// </summary>
    public interface IEditorTab : ITab
    {
        /// <summary>
        ///     Признак режима "только чтения", таб не может быть изменён
        /// </summary>
        bool IsReadonly { get; }

        /// <summary>
        ///     Событие, возникающее когда в табе возможно были внесены изменения
        /// </summary>
        event Action Changed;

        /// <summary>
        ///     Локальное диалоговое окно, генерирует событие, когда необходимо применить изменения
        /// </summary>
        event Action NeedApply;

        /// <summary>
        ///     Локальное диалоговое окно, генерирует событие, когда необходимо отменить изменения
        /// </summary>
        event Action NeedCancel;

        /// <summary>
        ///     Принимает все изменения в табе.
        /// </summary>
        void Apply();

        /// <summary>
        ///     Сбрасывает все изменения в табе.
        /// </summary>
        void Cancel();

        /// <summary>
        ///     Проверяет корректность всех данных в поле ввода
        /// </summary>
        /// <returns>
        ///     Результат проверки данных
        /// </returns>
        ValidationResult Validate();
    }
}
