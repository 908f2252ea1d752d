namespace BelleLor.TabFramework
{
    /// <summary>
    /// Интерфейс для управления доступностью кнопки Ok
    /// </summary>
    public interface IOkAware
    {
        /// <summary>
        /// Доступна ли кнопка "ОК". Для редакторов будет запрещено нажатие на кнопку "ОК" Если установлено значение false.
        /// </summary>
        bool EnableOkButton { get; }
    }
}
