/*
 * Exposes the program's stored settings, Settings.Default, through one shared object and nested
 * groups for the web proxy, notice switches and the database. Most setters write the value and
 * save at once. The static constructor builds the proxy group and the shared object, which
 * re-raises every Settings.Default change as its own. Initialize runs before the main window is
 * composed: it upgrades settings from an earlier build when flagged, then restores window
 * placement. Uninitialize stores the placement back. A name-keyed table in
 * Settings.Default.Properties holds extra values, and two names are routed to dedicated settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Reflection;
using BelleLor.Properties;
using System.IO;
using System.Net;
using System.Data;
using System.Data.Linq;
using System.Drawing.Printing;
using System.Data.SqlClient;

namespace BelleLor
{
    /// <summary>
    /// Настройки программы
    /// 
    /// Очень неудобно работать с этими настройками, которые как-то непоняттно как сохраняются, причем настройка может сохраняться в одном 
    /// месте для Debug исполнения и в другом месте для Release. Как задать свое расположение для этих настроек - совершенно непонятно.
    /// Чтобы не ломать голову над этим странным механизмом, далее функции, которые делегируют обращения с параметрами к этим настройкам
    /// </summary>
    public class WELVOLORSettings : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Filled once by the static constructor and handed out by Default.
        /// </summary>
        private static WELVOLORSettings m_WELVOLORSettings;

        /// <summary>
        /// Wiring to Settings.Default here means any change to a stored setting is re-raised as a
        /// change on this object, so bindings to WELVOLORSettings see it.
        /// </summary>
        public WELVOLORSettings()
        {
            // Contact details start with fixed values. Their setters are plain and never saved to
            // Settings.
            VendorEmail = "info@vendor.example";
            VendorPhone = "+7 (000) 000 00 00";

            BelleLor.Properties.Settings.Default.PropertyChanged += Default_PropertyChanged;
        }

        void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The original event arguments are passed on, so listeners see the Settings property
            // name with this object as sender.
            PropertyChanged?.Invoke(this, e);
        }

        public double UIScale
        {
            get { return BelleLor.Properties.Settings.Default.UIScale; }
            set
            {
                BelleLor.Properties.Settings.Default.UIScale = value;
                // Each assignment is written to disk straight away, so the scale survives a
                // restart without a separate save.
                BelleLor.Properties.Settings.Default.Save();
            }
        }

        private DataBaseSettings m_DataBaseSettings = null;
        public DataBaseSettings DbSettings
        {
            get
            {
                // Built on the first read and reused afterwards. DataBaseSettings.Default reads
                // through here, so both paths share one object.
                if (m_DataBaseSettings == null)
                    m_DataBaseSettings = new DataBaseSettings();
                return m_DataBaseSettings;
            }
        }

        public static int ProductNumber { get; set; }

        /// <summary>
        /// Версия программы
        /// </summary>
        public static string ProductVersion
        {
            get
            {
                // Entry assembly is null when the process was not started from a managed
                // executable, and then an empty version is returned.
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly == null)
                {
                    L.Warn("entryAsasembly == null");
                    return "";
                }
                Version version = entryAssembly.GetName().Version;
                return version.ToString(3);
            }
        }

        /// <summary>
        /// Название программы
        /// </summary>
        public static string ProductName
        {
            get
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly == null)
                {
                    L.Warn("entryAssembly == null");
                    return "";
                }

                // The first title attribute found, including inherited ones, supplies the name; an
                // unset title yields an empty string.
                AssemblyTitleAttribute assemblyTtitleAttribute = entryAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), true).FirstOrDefault() as AssemblyTitleAttribute;
                if (assemblyTtitleAttribute == null)
                {
                    L.Warn("AssemblyTitleAttribute not set");
                    return "";
                }
                return assemblyTtitleAttribute.Title;
            }
        }

        public static string ProgramName
        {
            // For example, title "App" and version "1.2.3" give "App [1.2.3]"; if both are empty,
            // the result is " []".
            get { return string.Format("{0} [{1}]", ProductName, ProductVersion); }
        }

        /// <summary>
        /// Метод вызывается перед компонованием окна главного меню
        /// </summary>
        /// <param name="settingsList">Список настроек для всех сборок программы</param>
        /// <param name="window">Инициализируемое окно</param>
        public static void Initialize(List<ApplicationSettingsBase> settingsList, Window window, int productNumber = -1)
        {
            L.Debug("");
            L.Debug("Enter method");

            // Both arguments are required before anything is changed, so a bad call leaves the
            // window and settings untouched.
            if (settingsList == null)
            {
                throw new ArgumentNullException("settings");
            }
            if (window == null)
            {
                throw new ArgumentNullException("window");
            }

            try
            {
                window.Title = ProgramName;

                // Проверяем - нужно ли обновить пользовательские (сохраняемые в профиле) настройки
                PropertyInfo propertyInfo = null;
                ApplicationSettingsBase applicationSettingsBase = null;
                // The first settings object in list order whose runtime type has an UpdateSettings
                // property becomes the owner of the upgrade flag.
                foreach (ApplicationSettingsBase applicationSettings in settingsList)
                {
                    propertyInfo = applicationSettings.GetType().GetProperty("UpdateSettings");
                    if (propertyInfo != null)
                    {
                        applicationSettingsBase = applicationSettings;
                        break;
                    }
                }
                // If no object in the list has the flag, an ApplicationException is raised; the
                // catch below logs it and rethrows it.
                if (propertyInfo == null)
                {
                    throw new ApplicationException("UpdateSettings not found in aplication settings");
                }
                // The flag must be a bool, or the cast throws. When it is true, every settings
                // object in the list copies its values from the previous build.
                if ((bool)propertyInfo.GetValue(applicationSettingsBase, null))
                {
                    settingsList.ForEach(x => x.Upgrade());
                    // The flag is cleared and saved right after the upgrade, so the next start
                    // does not copy older values over the current ones again.
                    propertyInfo.SetValue(applicationSettingsBase, false, null);
                    applicationSettingsBase.Save();
                    // This repeats the upgrade for this assembly's own Settings only if that
                    // object's flag is still set. When Settings.Default was the flag owner above,
                    // its flag is already false and nothing happens.
                    Default.UpgradeSettings();
                }

                // Bounds are applied before the window state, so a window restored as maximized
                // returns to these bounds when un-maximized.
                window.Top = Settings.Default.MainWindowTop;
                window.Left = Settings.Default.MainWindowLeft;
                window.Width = Settings.Default.MainWindowWidth;
                window.Height = Settings.Default.MainWindowHeight;
                window.WindowState = Settings.Default.MainWindowMaximized ? WindowState.Maximized : WindowState.Normal;
            }
            catch (Exception ex)
            {
                // Any failure is logged and passed on to the caller; the finally block logs the
                // exit in both cases.
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// This acts only when this assembly's own flag is set. It upgrades, clears and saves, so
        /// it runs once after each upgrade.
        /// </summary>
        public void UpgradeSettings()
        {
            if (BelleLor.Properties.Settings.Default.UpdateSettings)
            {
                BelleLor.Properties.Settings.Default.Upgrade();
                BelleLor.Properties.Settings.Default.UpdateSettings = false;
                BelleLor.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Метод вызывается после отображения окна главного меню
        /// </summary>
        /// <param name="window">Инициализируемое окно</param>
        public static void Uninitialize(Window window)
        {
            L.Debug("");
            L.Debug("Enter method");

            try
            {
                // A null window is logged and thrown before anything is stored.
                if (window == null)
                {
                    L.Error("window is null");
                    throw new ArgumentNullException("window");
                }

                try
                {
                    if (window == null)
                    {
                        throw new ArgumentNullException("window");
                    }

                    // A minimized window saves nothing, so the placement from the last normal or
                    // maximized close is kept.
                    if (window.WindowState == WindowState.Minimized)
                    {
                        return;
                    }

                    Settings.Default.MainWindowMaximized = window.WindowState == WindowState.Maximized;
                    Settings.Default.MainWindowTop = window.Top;
                    Settings.Default.MainWindowLeft = window.Left;
                    // While maximized, width and height are not overwritten, so the stored normal
                    // size stays from the last non-maximized close.
                    if (!Settings.Default.MainWindowMaximized)
                    {
                        Settings.Default.MainWindowWidth = window.Width;
                        Settings.Default.MainWindowHeight = window.Height;
                    }

                    Settings.Default.Save();
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                    throw;
                }
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// This passes straight through to AppearanceCtrl and raises no change notice of its own.
        /// </summary>
        public bool UseSoftwareRendering
        {
            get { return AppearanceCtrl.UseSoftwareRendering; }
            set { AppearanceCtrl.UseSoftwareRendering = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Held in memory only; it is not written to Settings.
        /// </summary>
        public bool DemoMode { get; set; }

        /// <summary>
        /// Телефон для того чтобы связаться с продавцом
        /// </summary>
        public string VendorPhone { get; set; }
        
        /// <summary>
        /// E-mail для того чтобы связаться с продавцом
        /// </summary>
        public string VendorEmail { get; set; }

        public static void SetSettingsPropertyValue(string propertyName, object value)
        {
            L.Debug("");
            L.Debug("Enter method: propertyName={0}", propertyName);
            try
            {
                // Empty or whitespace-only names are rejected with ArgumentNullException, which is
                // logged and rethrown below.
                if (string.IsNullOrWhiteSpace(propertyName))
                {
                    L.Error("propertyName is null");
                    throw new ArgumentNullException("propertyName");
                }

                // These two exact names also update their dedicated settings, and the value must
                // then be a string or null or the cast throws. A name with a prefix, such as
                // "XNHDatabaseType", is not matched and goes only to the table.
                if (propertyName == "NHDatabaseType")
                    Settings.Default.NHDatabaseType = (string)value;
                if (propertyName == "NHConnectionString")
                    Settings.Default.NHConnectionString = (string)value;
                

                // A missing table is created and saved first, so indexing below never runs on
                // null.
                if (Settings.Default.Properties == null)
                {
                    Settings.Default.Properties = new Collections.SerializableHashtable();
                    Settings.Default.Save();
                }
                // Every name, including the two routed above, is stored under its own key and
                // saved immediately; an existing key is overwritten.
                Settings.Default.Properties[propertyName] = value;
                Settings.Default.Save();

            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }

        }

        public static object GetSettingsPropertyValue(string propertyName)
        {
            L.Debug("");
            L.Debug("Enter method: propertyName={0}", propertyName);
            try
            {
                if (string.IsNullOrWhiteSpace(propertyName))
                {
                    L.Error("propertyName is null");
                    throw new ArgumentNullException("propertyName");
                }

                // These two names are read from the dedicated settings, not from the table, so a
                // value stored under them in the table is not returned here.
                if (propertyName == "NHDatabaseType")
                    return Settings.Default.NHDatabaseType;
                if (propertyName == "NHConnectionString")
                    return Settings.Default.NHConnectionString;

                // Reading can create and save an empty table as a side effect.
                if (Settings.Default.Properties == null)
                {
                    Settings.Default.Properties = new Collections.SerializableHashtable();
                    Settings.Default.Save();
                }
                // An unknown name returns null instead of throwing, so callers must handle null.
                if (!Settings.Default.Properties.ContainsKey(propertyName))
                {
                    return null;
                }
                return Settings.Default.Properties[propertyName];
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Read-only here; the key is taken from Settings as stored.
        /// </summary>
        public string LicenceKey { get { return Settings.Default.LicenceKey; } }

        /// <summary>
        /// Login details are held in memory for the process and never saved. CreateWebProxy reads
        /// them when the proxy is set to use the domain account.
        /// </summary>
        public static string EnteredLoginName
        {
            get;
            set;
        }

        public static string EnteredPassword
        {
            get;
            set;
        }

        public static string DomainName
        {
            get;
            set;
        }

        public static string DomainUserName
        {
            get;
            set;
        }

        public static bool IsDomainAccount
        {
            get;
            set;
        }

        /// <summary>
        /// Each property reads and writes a Settings.Default value. The setter saves only when
        /// AutoSaveSettings is true, then raises PropertyChanged with the property's own name.
        /// </summary>
        public class WebProxySettings : INotifyPropertyChanged
        {
            public WebProxySettings()
            {
                // Saving on assignment is on by default. When it is off, changes stay in memory
                // until Settings.Default.Save is called.
                AutoSaveSettings = true;
            }

            public bool AutoSaveSettings { get; set; }

            /// <summary>
            /// This builds a proxy from the stored choices; null means no proxy.
            /// </summary>
            public IWebProxy CreateWebProxy()
            {
                L.Debug("");
                L.Debug("Enter method:");
                try
                {
                    IWebProxy proxy = null;
                    // With UseProxy false, null is returned whatever the other settings say.
                    if (UseProxy)
                    {
                        if (UseSystemSettings)
                        {
                            proxy = WebProxy.GetDefaultProxy();
                        }
                        else
                        {
                            // For example, address "proxy" with port 3128 gives a proxy for host
                            // "proxy" on port 3128.
                            proxy = new WebProxy(ProxyAddress, ProxyPort);
                        }

                        if (NeedAuthentication)
                        {
                            // When the domain account is used, the credentials come from the
                            // static login fields: a domain account adds its domain name,
                            // otherwise the entered login name is used. Without that option, the
                            // stored Login, Password and Domain are used.
                            if (UseDomainAccountForAuthentication)
                            {
                              if (IsDomainAccount)
                              {
                                proxy.Credentials = new NetworkCredential(DomainUserName, EnteredPassword, DomainName);
                              }
                              else
                              {
                                proxy.Credentials = new NetworkCredential(EnteredLoginName, EnteredPassword);
                              }
                            }
                            else
                            {
                                proxy.Credentials = new NetworkCredential(Login, Password, Domain);
                            }
                        }
                    }
                    return proxy;
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                    throw;
                }
                finally
                {
                    L.Debug("Leave method");
                    L.Debug("");
                }
            }

            public bool UseProxy
            {
                get
                {
                    return Settings.Default.WebProxyUseProxy;
                }

                set
                {
                    Settings.Default.WebProxyUseProxy = value;
                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UseProxy"));
                }
            }

            public bool UseSystemSettings
            {
                get
                {
                    return Settings.Default.WebProxyUseSystemSettings;
                }

                set
                {
                    Settings.Default.WebProxyUseSystemSettings = value;

                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UseSystemSettings"));
                }
            }

            public string ProxyAddress
            {
                get
                {
                    return Settings.Default.WebProxyAddress;
                }

                set
                {
                    Settings.Default.WebProxyAddress = value;

                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("ProxyAddress"));
                }
            }

            public ushort ProxyPort
            {
                get
                {
                    return Settings.Default.WebProxyProxyPort;
                }

                set
                {
                    Settings.Default.WebProxyProxyPort = value;

                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("ProxyPort"));
                }
            }

            public bool NeedAuthentication
            {
                get
                {
                    return Settings.Default.WebProxyNeedAuthentication;
                }

                set
                {
                    Settings.Default.WebProxyNeedAuthentication = value;

                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("NeedAuthentication"));
                }
            }

            public bool UseDomainAccountForAuthentication
            {
                get
                {
                    return Settings.Default.WebProxyUseDomainAccountForAuthentication;
                }

                set
                {
                    Settings.Default.WebProxyUseDomainAccountForAuthentication = value;

                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UseDomainAccountForAuthentication"));
                }
            }

            public string Login
            {
                get
                {
                    return Settings.Default.WebProxyLogin;
                }

                set
                {
                    Settings.Default.WebProxyLogin = value;

                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Login"));
                }
            }

            public string Domain
            {
                get
                {
                    return Settings.Default.WebProxyDomain;
                }

                set
                {
                    Settings.Default.WebProxyDomain = value;

                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Domain"));
                }
            }

            public string Password
            {
                get
                {
                    return Settings.Default.WebProxyPassword;
                }

                set
                {
                    Settings.Default.WebProxyPassword = value;
                    if (AutoSaveSettings)
                        Settings.Default.Save();

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Password"));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// Created in the static constructor before the shared settings object.
        /// </summary>
        private static WELVOLORSettings.WebProxySettings m_ProxySettings;

        /// <summary>
        /// Runs once before the first use of any static member. It creates the proxy group and then
        /// the shared object, whose constructor hooks Settings.Default change notices.
        /// </summary>
        static WELVOLORSettings()
        {
            m_ProxySettings = new WebProxySettings();
            m_WELVOLORSettings = new WELVOLORSettings();
        }

        public static WELVOLORSettings Default
        {
            get
            {
                return m_WELVOLORSettings;
            }
        }

        public static WELVOLORSettings.WebProxySettings ProxySettings
        {
            get
            {
                return m_ProxySettings;
            }
        }

        /// <summary>
        /// Writes the full path of the per-user configuration file into "settings.path" beside the
        /// executing assembly, deleting any earlier file first.
        /// </summary>
        private static void SaveSettingsPath()
        {
            var cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            string sassemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string fileName = Path.Combine(sassemblyPath, "settings.path");
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            File.WriteAllText(fileName, cfg.FilePath);
        }

        /// <summary>
        /// Read-only; the value comes from Settings as stored.
        /// </summary>
        public string S3Endpoint
        {
            get { return Settings.Default.S3Endpoint; }
        }

        private NotificationSettings m_NotificationSettings = null;
        /// <summary>
        /// Switches for the notices the program creates; created on first access.
        /// </summary>
        public NotificationSettings Notification
        {
            get
            {
                if (m_NotificationSettings == null)
                    m_NotificationSettings = new NotificationSettings();
                return m_NotificationSettings;
            }
        }

        /// <summary>
        /// Which notices are created; each switch is stored in Settings.Default and saved on
        /// assignment.
        /// </summary>
        public class NotificationSettings : INotifyPropertyChanged
        {
            /// <summary>
            /// Notices of the kind WarningType.InstReturnLimit.
            /// </summary>
            public bool NoticeInstReturnLimit
            {
                get { return Settings.Default.NoticeInstReturnLimit; }
                set { Settings.Default.NoticeInstReturnLimit = value; Save("NoticeInstReturnLimit"); }
            }

            /// <summary>
            /// Notices of the kind WarningType.AbsenceRecord.
            /// </summary>
            public bool NoticeAbsenceRecord
            {
                get { return Settings.Default.NoticeAbsenceRecord; }
                set { Settings.Default.NoticeAbsenceRecord = value; Save("NoticeAbsenceRecord"); }
            }

            /// <summary>
            /// Notices of the kind WarningType.RestitutionGivenToSides.
            /// </summary>
            public bool NoticeRestitutionGiven
            {
                get { return Settings.Default.NoticeRestitutionGiven; }
                set { Settings.Default.NoticeRestitutionGiven = value; Save("NoticeRestitutionGiven"); }
            }

            /// <summary>
            /// Every notice switch uses this: it saves all settings, then raises the notice under
            /// the given name.
            /// </summary>
            private void Save(string propertyName)
            {
                Settings.Default.Save();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// Server, database, user, password and security mode pass through to DbSettingsCtrl. The
        /// NHibernate type and connection string are stored in Settings and saved on each
        /// assignment.
        /// </summary>
        public class DataBaseSettings
        {
            /// <summary>
            /// The same object as WELVOLORSettings.Default.DbSettings.
            /// </summary>
            public static WELVOLORSettings.DataBaseSettings Default
            {
                get { return WELVOLORSettings.Default.DbSettings; }
            }

            /// <summary>
            /// Read-only here; DbSettingsCtrl builds it.
            /// </summary>
            public string ConnectionString { get { return DbSettingsCtrl.ConnectionString; } }
            public string DataBaseServer { get { return DbSettingsCtrl.DataBaseServer; } set { DbSettingsCtrl.DataBaseServer = value; } }
            public string DataBaseName { get { return DbSettingsCtrl.DataBaseName; } set { DbSettingsCtrl.DataBaseName = value; } }
            public string DataBaseUserName { get { return DbSettingsCtrl.DataBaseUserName; } set { DbSettingsCtrl.DataBaseUserName = value; } }
            public string DataBasePassword { get { return DbSettingsCtrl.DataBasePassword; } set { DbSettingsCtrl.DataBasePassword = value; } }
            public bool IsIntegratedSecurity { get { return DbSettingsCtrl.IsIntegratedSecurity; } set { DbSettingsCtrl.IsIntegratedSecurity = value; } }

            /// <summary>
            /// Тип базы данных для NHibernate: MSSQL2008, MSSQL2012, PQSQL82, PQSQL83, PQSQL84
            /// </summary>
            public string NHDatabaseType
            {
                get
                {
                    return Settings.Default.NHDatabaseType;
                }
                set
                {
                    Settings.Default.NHDatabaseType = value;
                    Settings.Default.Save();
                }
            }

            /// <summary>
            /// Строка подключения к базе данных для NHibernate.
            /// NHibernate требует передавать тип базы данных и строку подключения через разные параметры конфигурации, 
            /// хотя в самой строке подключения можно указать разные разновидности БД
            /// </summary>
            public string NHConnectionString
            {
                get
                {
                    return Settings.Default.NHConnectionString;
                }
                set
                {
                    Settings.Default.NHConnectionString = value;
                    Settings.Default.Save();
                }
            }

            /// <summary>
            /// The key is the prefix plus "NHDatabaseType". With "Arch", it reads
            /// "ArchNHDatabaseType" from the table and gets null if it was never set. An empty or
            /// null prefix gives the exact name, so it returns the same value as NHDatabaseType.
            /// </summary>
            public string GetNHDataBaseType(string prefix)
            {
                return (string)WELVOLORSettings.GetSettingsPropertyValue(prefix + "NHDatabaseType");
            }

            /// <summary>
            /// This stores under the prefixed key through SetSettingsPropertyValue. An empty prefix
            /// also updates the dedicated NHDatabaseType setting.
            /// </summary>
            public void SetNHDataBaseType(string prefix, string value)
            {
                WELVOLORSettings.SetSettingsPropertyValue(prefix + "NHDatabaseType", value);
                Settings.Default.Save();
            }

            /// <summary>
            /// This uses the same prefix rule as GetNHDataBaseType, applied to
            /// "NHConnectionString".
            /// </summary>
            public string GetNHConnectionString(string prefix)
            {
                return (string)WELVOLORSettings.GetSettingsPropertyValue(prefix + "NHConnectionString");
            }

            /// <summary>
            /// This stores under the prefixed key. An empty prefix also updates the dedicated
            /// NHConnectionString setting.
            /// </summary>
            public void SetNHConnectionString(string prefix, string value)
            {
                WELVOLORSettings.SetSettingsPropertyValue(prefix + "NHConnectionString", value);
                Settings.Default.Save();
            }
        }
    }
}
