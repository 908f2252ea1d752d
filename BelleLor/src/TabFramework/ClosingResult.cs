namespace BelleLor.TabFramework
{
    public class ClosingResult
    {
        /// <summary>
        /// By default closing goes ahead; a handler sets CancelClosing to keep the tab open.
        /// </summary>
        private bool m_CancelClosing = false;
        /// <summary>
        /// Идти закрытие таба или нет
        /// </summary>
        public bool CancelClosing
        {
            get { return m_CancelClosing; }
            set { m_CancelClosing = value; }
        }
        /// <summary>
        /// Сообщение, которое будет выведено пользователю
        /// Это может быть любое сообщение подходящее к ситуации
        /// </summary>
        public string Message { get; set; }
    }
}
