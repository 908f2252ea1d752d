using System;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using BelleLor.Properties;

namespace BelleLor
{
    /// <summary>
    /// Settings of the program's database (SQL Server): server, database, Windows or SQL Server
    /// authentication. They are kept in the user settings; the static members give the connection
    /// string built from them, and the control edits them (Apply stores what was entered).
    /// </summary>
    public partial class DbSettingsCtrl : UserControl, IPSKWindow
    {
        /// <summary>
        /// The connection string every data context of the program uses. It is rebuilt from the
        /// settings whenever one of them is changed through this class.
        /// </summary>
        public static string m_ConnectionString = BuildConnectionString(Settings.Default.DataBaseServer, Settings.Default.DataBaseName,
            Settings.Default.IsIntegratedSecurity, Settings.Default.DataBaseUserName, Settings.Default.DataBasePassword);

        public static string ConnectionString
        {
            get { return m_ConnectionString; }
        }

        public static string DataBaseServer
        {
            get { return Settings.Default.DataBaseServer; }
            set { Settings.Default.DataBaseServer = value; SaveSettings(); }
        }

        public static string DataBaseName
        {
            get { return Settings.Default.DataBaseName; }
            set { Settings.Default.DataBaseName = value; SaveSettings(); }
        }

        public static string DataBaseUserName
        {
            get { return Settings.Default.DataBaseUserName; }
            set { Settings.Default.DataBaseUserName = value; SaveSettings(); }
        }

        public static string DataBasePassword
        {
            get { return Settings.Default.DataBasePassword; }
            set { Settings.Default.DataBasePassword = value; SaveSettings(); }
        }

        public static bool IsIntegratedSecurity
        {
            get { return Settings.Default.IsIntegratedSecurity; }
            set { Settings.Default.IsIntegratedSecurity = value; SaveSettings(); }
        }

        private static void SaveSettings()
        {
            Settings.Default.Save();
            m_ConnectionString = BuildConnectionString(DataBaseServer, DataBaseName, IsIntegratedSecurity, DataBaseUserName, DataBasePassword);
        }

        /// <summary>
        /// For example server "srv\SQLEXPRESS", database "JudicalSystem" and Windows authentication
        /// give "Data Source=srv\SQLEXPRESS;Initial Catalog=JudicalSystem;Integrated
        /// Security=True;Persist Security Info=True"; the user and password are added only for
        /// SQL Server authentication.
        /// </summary>
        private static string BuildConnectionString(string server, string dataBaseName, bool isIntegratedSecurity, string userName, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server ?? "";
            builder.InitialCatalog = dataBaseName ?? "";
            builder.IntegratedSecurity = isIntegratedSecurity;
            builder.PersistSecurityInfo = true;
            if (!isIntegratedSecurity)
            {
                builder.UserID = userName ?? "";
                builder.Password = password ?? "";
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns null when the database opens, otherwise the error text.
        /// </summary>
        private static string TryOpen(string connectionString)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                }
                return null;
            }
            catch (Exception ex)
            {
                L.Warn("Database cannot be opened: {0}", ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Opens the database dataBaseName on the stored server with the stored account. When
        /// that fails, showMessage tells the user why, and showSettings offers these settings in a
        /// dialog (owned by owner) and tries again with what was entered, until the database opens
        /// or the dialog is cancelled. Returns whether the database could be opened.
        /// </summary>
        public static bool CheckDataBaseSettings(string dataBaseName, Window owner = null, bool showMessage = true, bool showSettings = true)
        {
            L.Debug();
            L.Debug("Enter method: dataBaseName={0}", dataBaseName);
            try
            {
                while (true)
                {
                    string error = TryOpen(BuildConnectionString(DataBaseServer, dataBaseName, IsIntegratedSecurity, DataBaseUserName, DataBasePassword));
                    if (error == null)
                        return true;

                    if (showMessage)
                    {
                        WELVOLORMessageBox.Show(owner,
                            string.Format("Не удалось подключиться к базе данных \"{0}\" на сервере \"{1}\": {2}", dataBaseName, DataBaseServer, error),
                            "Настройки базы данных", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                    if (!showSettings || !ShowDialog(owner))
                        return false;

                    dataBaseName = DataBaseName;
                }
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Shows the settings in a dialog; true when they were stored with OK.
        /// </summary>
        public static bool ShowDialog(Window owner = null)
        {
            var window = new WELVOLORWindow(owner, true);
            window.Title = "Настройки базы данных";
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.buttonApply.Visibility = Visibility.Collapsed;
            window.ContentGrid.Child = new DbSettingsCtrl();
            return window.ShowDialog() == true;
        }

        public DbSettingsCtrl()
        {
            InitializeComponent();

            textServer.Text = DataBaseServer;
            textDataBase.Text = DataBaseName;
            checkIntegratedSecurity.IsChecked = IsIntegratedSecurity;
            textUserName.Text = DataBaseUserName;
            textPassword.Password = DataBasePassword;
            UpdateAccountFields();
        }

        private void checkIntegratedSecurity_Changed(object sender, RoutedEventArgs e)
        {
            UpdateAccountFields();
        }

        /// <summary>
        /// The user name and password are used only for SQL Server authentication.
        /// </summary>
        private void UpdateAccountFields()
        {
            bool sqlAccount = checkIntegratedSecurity.IsChecked != true;
            textUserName.IsEnabled = sqlAccount;
            textPassword.IsEnabled = sqlAccount;
        }

        private string EnteredConnectionString()
        {
            return BuildConnectionString(textServer.Text.Trim(), textDataBase.Text.Trim(), checkIntegratedSecurity.IsChecked == true,
                textUserName.Text.Trim(), textPassword.Password);
        }

        /// <summary>
        /// Tries what is entered, before it is stored.
        /// </summary>
        private void buttonCheck_Click(object sender, RoutedEventArgs e)
        {
            string error = TryOpen(EnteredConnectionString());
            if (error == null)
                WELVOLORMessageBox.Show(this, "Подключение к базе данных выполнено успешно.", "Настройки базы данных", MessageBoxButton.OK, MessageBoxImage.Information);
            else
                WELVOLORMessageBox.Show(this, "Не удалось подключиться к базе данных: " + error, "Настройки базы данных", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Stores what is entered, all at once, and rebuilds the connection string.
        /// </summary>
        public void Apply()
        {
            Settings.Default.DataBaseServer = textServer.Text.Trim();
            Settings.Default.DataBaseName = textDataBase.Text.Trim();
            Settings.Default.IsIntegratedSecurity = checkIntegratedSecurity.IsChecked == true;
            Settings.Default.DataBaseUserName = textUserName.Text.Trim();
            Settings.Default.DataBasePassword = textPassword.Password;
            SaveSettings();
        }

        public bool IsReadySave
        {
            get { return textServer.Text.Trim() != "" && textDataBase.Text.Trim() != ""; }
        }

        public long ContentObject
        {
            get { return 0; }
            set { }
        }
    }
}
