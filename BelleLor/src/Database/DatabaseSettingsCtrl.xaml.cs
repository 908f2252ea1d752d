/*
 * Lets the user pick the database type and enter its connection string in an editor tab. Created
 * chooses the list of types on offer from the filter, then Load fills the controls from the
 * settings. The change handlers copy each control's value into the fields. Validate and Apply work
 * only from those fields, and Apply writes them to the settings and saves. Cancel throws away what
 * was entered by loading the settings again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using ValidationResult = BelleLor.TabFramework.ValidationResult;
using System.Windows.Media.Imaging;
using BelleLor.TabFramework;

namespace BelleLor.Database
{
    /// <summary>
    /// Dialog tab for the NHibernate database: the database type (one of the DatabaseTypes the
    /// filter allows) and its connection string. OK stores both in Settings NHDatabaseType and
    /// NHConnectionString, where Databases.InitDefaultDatabase reads them.
    /// </summary>
    public partial class DatabaseSettingsCtrl : UserControl, IEditorTab
    {
        /// <summary>
        /// The database types the dialog offers; null offers all of them.
        /// </summary>
        public class DatabaseSettingsFilter : IFilter
        {
            public DatabaseSettingsFilter(List<string> allowedTypes)
            {
                AllowedTypes = allowedTypes;
            }

            public List<string> AllowedTypes { get; private set; }

            /// <summary>
            /// There is one database settings dialog, whatever types it offers.
            /// </summary>
            public bool Compare(IFilter filter)
            {
                return filter is DatabaseSettingsFilter;
            }
        }

        // The values entered; Validate and Apply run on a worker thread and read these, not the
        // controls.
        private string m_DatabaseType;
        private string m_ConnectionString;
        /// <summary>
        /// Trimmed and lower-cased when it comes from the filter, so Load compares it with a stored
        /// type normalized the same way.
        /// </summary>
        private List<string> m_AllowedTypes;
        /// <summary>
        /// True while Load fills the controls, so the change handlers do not raise Changed and
        /// filling the form does not mark the tab as edited.
        /// </summary>
        private bool m_Loading;

        public DatabaseSettingsCtrl()
        {
            InitializeComponent();
        }

        public void Created(IFilter filter)
        {
            Filter = filter;
            DatabaseSettingsFilter databaseSettingsFilter = filter as DatabaseSettingsFilter;
            // Without a list in the filter, every database type is offered. For example, the
            // filter list [" MSSQL "] becomes ["mssql"].
            m_AllowedTypes = databaseSettingsFilter != null && databaseSettingsFilter.AllowedTypes != null
                ? databaseSettingsFilter.AllowedTypes.Select(x => x.Trim().ToLower()).ToList()
                : DatabaseTypes.GetAllDatabaseTypes();

            // Dispatcher.Invoke runs Load on the control's thread and waits for it, so the fields
            // are set by the time Created returns.
            this.Dispatcher.Invoke(() => Load());
        }

        private void Load()
        {
            m_Loading = true;
            try
            {
                comboDatabaseType.ItemsSource = m_AllowedTypes;
                string type = (Properties.Settings.Default.NHDatabaseType ?? "").Trim().ToLower();
                // A stored type that is not on offer leaves nothing selected. Then m_DatabaseType
                // is null and Validate fails until a type is picked. For example, a stored "Oracle
                // " becomes "oracle", which is not in ["mssql"].
                comboDatabaseType.SelectedItem = m_AllowedTypes.Contains(type) ? type : null;
                textConnectionString.Text = Properties.Settings.Default.NHConnectionString ?? "";
                // The values are copied here as well, because a handler does not fire when setting
                // a control leaves its value unchanged.
                m_DatabaseType = comboDatabaseType.SelectedItem as string;
                m_ConnectionString = textConnectionString.Text;
            }
            finally
            {
                m_Loading = false;
            }
        }

        private void comboDatabaseType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_DatabaseType = comboDatabaseType.SelectedItem as string;
            if (!m_Loading && Changed != null) Changed();
        }

        private void textConnectionString_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_ConnectionString = textConnectionString.Text;
            if (!m_Loading && Changed != null) Changed();
        }

        public ValidationResult Validate()
        {
            // The blank check comes first, so the other two checks never see a null type. The type
            // must also be known to DatabaseTypes and on offer in this tab.
            if (string.IsNullOrWhiteSpace(m_DatabaseType) || !DatabaseTypes.IsCorrectDatabaseType(m_DatabaseType) || !m_AllowedTypes.Contains(m_DatabaseType))
                return new ValidationResult() { Ok = false, Message = "Выберите тип базы данных" };

            // The connection string is checked untrimmed, while Apply stores it trimmed.
            if (!DatabaseTypes.IsCorrectConnectionString(m_DatabaseType, m_ConnectionString))
                return new ValidationResult() { Ok = false, Message = "Строка подключения не подходит для выбранного типа базы данных" };

            return new ValidationResult();
        }

        public void Apply()
        {
            Properties.Settings.Default.NHDatabaseType = m_DatabaseType;
            // The field is never null here: Load sets it from the text box, and so does every text
            // change.
            Properties.Settings.Default.NHConnectionString = m_ConnectionString.Trim();
            Properties.Settings.Default.Save();
        }

        public void Cancel()
        {
            // Loading again runs under m_Loading, so restoring the stored values raises no
            // Changed.
            this.Dispatcher.Invoke(() => Load());
        }

        public bool IsReadonly
        {
            get { return false; }
        }

        public event Action Changed;
        public event Action NeedApply;
        public event Action NeedCancel;

        public IFilter Filter { get; private set; }

        public bool Closable
        {
            get { return true; }
        }

        public bool Refreshable
        {
            get { return false; }
        }

        public ClosingResult Closing(ClosingParams closingParams)
        {
            return new ClosingResult();
        }

        public void Closed()
        {
        }

        public string DisplayName
        {
            get { return "Настройки базы данных"; }
        }

        public void Activated(bool activated)
        {
        }

        public event DelegateNeedClose NeedClose;
        public event DelegateTab NeedRefresh;

        public void Refresh()
        {
        }

        public event DelegateTab NeedSelect;
        public event DelegateTab NameChanged;

        public BitmapFrame Icon
        {
            get { return null; }
        }

        public event DelegateTab IconChanged;
        public event DelegateCreateTab CreateTab;
        public event DelegateCreateModalWindow CreateModalWindow;

        public void SetupWindow(DialogWindow welvolorWindow, IFilter filter)
        {
        }

        public object Result
        {
            get { return null; }
        }

        public event Func<bool> IsInWindow;
    }
}
