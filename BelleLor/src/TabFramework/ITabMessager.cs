using BelleLor.TabFramework;
using static BelleLor.TabFramework.TabPadding;

namespace BelleLor.TabFramework
{
    /// <summary>
    ///     Интерфейс сообщающего вкладку
    /// </summary>
    public interface ITabMessager
    {
        /// <summary>
        ///     Событие, которое возникает при получении сообщения от sourceTab со содержанием message
        /// </summary>
        event DelegateSendTabMessage SendTabMessage;

        /// <summary>
        ///     Метод отправки сообщения.
        ///     Генерирует событие SendTabMessage
        /// </summary>
        /// <param name="sourceTab">Вкладка, отправляющая сообщение</param>
        /// <param name="message">Сообщение</param>
        void SetTabMessage(ITab sourceTab, TabMessage message);
    }

    /// <summary>
    ///     Обработчик события, генерируемого при получении вкладкой сообщения
    /// </summary>
    /// <param name="sourceTab">Вкладка-источник сообщения</param>
    /// <param name="message">Передано сообщение</param>
    public delegate void DelegateSendTabMessage(ITab sourceTab, TabMessage message);
}
