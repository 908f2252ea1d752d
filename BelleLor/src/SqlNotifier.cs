using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Permissions;

namespace BelleLor
{
    /// <summary>
    /// Класс для обработки событий об изменении данных в таблице
    /// Применяется для автоматического информирования об изменении данных в таблицах
    /// </summary>
    public class SqlNotifier
    {
        /// <summary>
        /// Делегат для обработчиков событий, вызываемых когда данные изменяются
        /// </summary>
        /// <param name="e">Аргументы</param>
        public delegate void OnChangeData(SqlNotificationEventArgs e);

        #region Поля

        /// <summary>
        /// Строка подключения к БД
        /// </summary>
        private string m_ConnectionString;

        /// <summary>
        /// Имя таблиицы, которая отслеживается на изменение данных
        /// </summary>
        private string m_TableName;

        /// <summary>
        /// Имя поля именя таблицы, которое отслеживается на изменение данных
        /// </summary>
        private string m_FieldName;

        /// <summary>
        /// Подключение для запроса
        /// </summary>
        private SqlConnection m_Connection;

        /// <summary>
        /// Текст комманды
        /// </summary>
        private string m_CmdText;

        #endregion

        #region Статические поля

        /// <summary>
        /// Уже запущен зависимый процесс или нет
        /// </summary>
        private static bool m_Started;

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="connectionString">Строка подключения</param>
        /// <param name="tableName">Имя таблицы на изменение которой отслеживается</param>
        /// <param name="fieldName">Имя поля таблицы на изменение которого отслеживается, если
        /// параметр не задан - отслеживанется изменение любого поля в таблице</param>
        public SqlNotifier(string connectionString = "", string tableName = "", string fieldName = "ID")
        {
            m_ConnectionString = connectionString;
            m_TableName = string.Format("[dbo].[{0}]", (tableName ?? "").Replace("]", "]]"));
            m_FieldName = fieldName;
            // The query text is built once here and reused by every re-registration.
            m_CmdText = string.Format("SELECT {0} FROM {1}", m_FieldName, m_TableName);
        }

        #endregion

        #region Методы

        /// <summary>
        /// Запустить отслеживание отзменении данных
        /// </summary>
        public void Start()
        {
            try
            {
                // m_Started is static, so SqlDependency is restarted only by the first Start in
                // the process, whatever the connection string of later instances. The Stop before
                // Start clears a listener left on that connection string.
                if (!m_Started)
                {
                    SqlDependency.Stop(m_ConnectionString);
                    SqlDependency.Start(m_ConnectionString);
                    m_Started = true;
                }
                // Registration happens on every Start, including when the listener was already
                // running.
                Initialize();
            }
            catch (Exception ex)
            {
                L.DebugException(ex);
            }
        }

        /// <summary>
        /// Остановить процесс отслеживания изменения данных
        /// </summary>
        public void Stop()
        {
            // Stop also stops the shared SqlDependency listener for this connection string and
            // clears m_Started, so a later Start restarts it.
            if (m_Connection != null)
                m_Connection.Close();
            SqlDependency.Stop(m_ConnectionString);
            m_Started = false;
        }

        #endregion

        #region События

        /// <summary>
        /// Событие вызывающиеся когда данные изменяюся
        /// </summary>
        public event OnChangeData DataChanged;

        #endregion

        #region Приватные методы

        /// <summary>
        /// Инициализация класса
        /// </summary>
        private void Initialize()
        {
            SqlClientPermission prem = new SqlClientPermission(PermissionState.Unrestricted);

            try
            {
                // Without SqlClient permission registration is skipped silently and no change will
                // ever be reported.
                prem.Demand();
            }
            catch (Exception)
            {
                return;
            }

            if (m_Connection != null)
                m_Connection.Close();
            m_Connection = new SqlConnection(m_ConnectionString);
            SqlCommand command = new SqlCommand(m_CmdText, m_Connection);
            // The command must carry no other notification request before the SqlDependency is
            // attached to it.
            command.Notification = null;
            SqlDependency dep = new SqlDependency(command);
            dep.OnChange += dep_OnChange;
            if (m_Connection.State != ConnectionState.Open)
            {
                try
                {
                    m_Connection.Open();
                    // The query must run for the notification subscription to be created.
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // On failure the handler is removed, so this registration never raises
                    // DataChanged.
                    dep.OnChange -= dep_OnChange;
                    m_Connection.Close();
                    L.DebugException(ex);
                }
            }
        }

        /// <summary>
        /// Вызывается когда данные в таблице изменяяются
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dep_OnChange(object sender, SqlNotificationEventArgs e)
        {
            (sender as SqlDependency).OnChange -= dep_OnChange;

            if (DataChanged != null)
            {
                DataChanged(e);
            }


            // Re-registering after raising the event keeps later changes reported; a new
            // connection is opened for each change.
            Initialize();
        }

        #endregion
    }
}
