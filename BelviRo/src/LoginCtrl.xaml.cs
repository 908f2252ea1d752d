/*
 * Authenticates a user through a WPF login control and records the result in shared static state.
 * ShowDialog hosts a new control in a modal window and returns its IsLoggedIn, which Apply sets.
 * Apply first tries an internal database account with a password check, then falls back to Windows
 * LogonUser and then an LDAP directory search. After a domain login, it finds or creates a
 * matching database row filled from directory attributes. The chosen user ends up in the static
 * m_LoggedInUser, which GetUserRights reads; it is also copied into another class's static field
 * and into saved settings, so the next display can prefill the login name.
 */
using BelviRo.Properties;
using BelviRo.ViewModels;
using TelraDor;
using BelleLor;
using System;
using System.Data.Linq;
using System.Diagnostics;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for LoginCtrl.xaml
    /// </summary>
    public partial class LoginCtrl : System.Windows.Controls.UserControl, IPSKWindow
    {
        /// <summary>
        /// Win32 logon, used as the first domain check; on success it writes a token handle through
        /// phToken, which Apply closes straight away because only the bool result is used.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
            int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public extern static bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Default logon provider and interactive logon type, passed as the last two arguments to
        /// LogonUser.
        /// </summary>
        const int LOGON32_PROVIDER_DEFAULT = 0;
        const int LOGON32_LOGON_INTERACTIVE = 2;

        /// <summary>
        /// One data context per control instance; the internal lookup, the domain lookup and the
        /// insert of a new domain user all go through it, so SubmitChanges persists what this
        /// context tracks.
        /// </summary>
        private VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

        /// <summary>
        /// Static, so every caller in the process sees one value; it is null until Apply runs and
        /// is reset to null when a blocked user is rejected.
        /// </summary>
        public static TelraDor.T_USER m_LoggedInUser;

        /// <summary>
        /// Receives the LogonUser token by ref and is reused on each Apply call.
        /// </summary>
        private IntPtr tokenHandle = new IntPtr(0);

        /// <summary>
        /// Casts the stored RIGHTS number directly onto UserRight and returns None with nobody
        /// logged in; RIGHTS is read through .Value, so a row whose RIGHTS is null makes this throw
        /// InvalidOperationException.
        /// </summary>
        public static UsersCtrl.UserRight GetUserRights()
        {
            if (m_LoggedInUser == null)
            {
                return UsersCtrl.UserRight.None;
            }
            else
            {
                return (UsersCtrl.UserRight)m_LoggedInUser.RIGHTS.Value;
            }
        }


        /// <summary>
        /// Cancel is the starting state and is kept when the window closes without Apply changing
        /// it.
        /// </summary>
        public enum LoginResult { Cancel, Rejected, LoggedIn };
        public LoginResult IsLoggedIn { get; private set; }

        /// <summary>
        /// Blocks in the modal window until it closes, then reports whatever Apply left in
        /// IsLoggedIn; the window's own apply button is collapsed.
        /// </summary>
        public static LoginResult ShowDialog()
        {
            var ctrl = new LoginCtrl();
            var win = new WELVOLORWindow(null, true);
            win.SizeToContent = SizeToContent.WidthAndHeight;
            win.ShowInTaskbar = true;
            win.Title = "Авторизация в ППО 'Учет судебных дел'";
            win.Icon = BitmapFrame.Create(new Uri("pack://application:,,,/Images/lock1.png",
                UriKind.RelativeOrAbsolute));
            win.SizeToContent = SizeToContent.WidthAndHeight;
            win.ContentGrid.Child = ctrl;
            win.buttonApply.Visibility = Visibility.Collapsed;
            win.ShowDialog();

            return ctrl.IsLoggedIn;
        }

        /// <summary>
        /// Private, so instances are created only by ShowDialog.
        /// </summary>
        private LoginCtrl()
        {
            InitializeComponent();
            this.IsLoggedIn = LoginResult.Cancel;
        }

        /// <summary>
        /// Replaces each LDAP filter special character with a backslash and its two hex digits, so
        /// "a*b" becomes "a\2ab" and the typed name cannot add wildcards or parentheses to the
        /// filter; null is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null) return value;
            var sb = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(ch); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs the whole login sequence and sets IsLoggedIn, m_LoggedInUser and the saved last
        /// user as it goes.
        /// </summary>
        public void Apply()
        {
            L.Debug("Login started...");
            T_USER user = null;

            // запомним, что ввёл пользователь
            WELVOLORSettings.EnteredLoginName = textUserName.Text;
            WELVOLORSettings.EnteredPassword = textPassword.Password;

            string loginText = textUserName.Text;
            string userName = loginText;
            string domain = "";
            // может он ещё домен через слэш введён?
            if (loginText.Contains("\\"))
            {
                domain = loginText.Split('\\')[0];
                userName = loginText.Split('\\')[1];
            }
            // может он ещё домен через @ введён?
            if (loginText.Contains("@"))
            {
                domain = loginText.Split('@')[1];
                userName = loginText.Split('@')[0];
            }


            L.Debug("Looking for internal user account...");
            user = m_DataContext.T_USERs
                .Where(u => (u.IsRemoved == null || u.IsRemoved == false) &&
                    u.LOGIN.ToLower() == textUserName.Text.ToLower() &&
                    u.TYPE == (long)UsersCtrl.AccountType.Internal)
                .FirstOrDefault();
            if (user != null)
            {
                L.Debug("Looking for internal user account... Found");
                // A wrong password clears user, so control falls into the directory branch below
                // rather than being rejected at once.
                if (!LoginViewModel.CheckPassword(textPassword.Password, user.PasswordHash, user.PasswordSalt, user.PASSWORD))
                {
                    // не тот пасс
                    L.Debug("Incorrect password");
                    user = null;
                }
            }
            else
            {
                L.Debug("... Not found");
                // учётки с указанным логином не нашли в БД
                // поэтому будем логиниться в LDAP, а затем смотреть в БД
            }

            bool ldap = false;

            // An unblocked internal user logs in here, and a null user tries the directory. A
            // blocked internal user takes neither branch and leaves IsLoggedIn unchanged for the
            // block check further down.
            if (user != null && user.IsBlocked != true)
            {
                IsLoggedIn = LoginResult.LoggedIn;
                L.Debug("Logged in!");
            }
            else if (user == null)
            {

                L.Debug("user == null, trying to login with LDAP...");
                // Takes the full typed text as its credentials; it is bound only when NativeObject
                // is read in the second method.
                DirectoryEntry entry = new DirectoryEntry("LDAP://" + Settings.Default.LDAPServer, loginText, textPassword.Password);

                bool res = false;

                try
                {
                    // способ первый - LogonUser
                    L.Debug("Trying the first LDAP authentication method (LogonUser)...");
                    // Receives the parsed user name and domain; with an empty domain, the name is
                    // resolved by the logon provider itself.
                    res = LogonUser(userName, domain, textPassword.Password,
                                LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref tokenHandle);
                    L.Debug("LogonUser res={0}", res);
                    CloseHandle(tokenHandle);
                }
                catch (Exception exc)
                {
                    res = false;
                    L.Exception(exc, "Exception while trying LogonUser");
                }

                // Reading NativeObject forces a bind with the entered credentials and throws on
                // failure, which leaves res false through the catch; otherwise, finding the
                // sAMAccountName sets res true.
                if (!res)
                {
                    L.Debug("Trying the second LDAP authentication method (DirectorySearcher)...");
                    // способ второй - обратимся к свойству, если истина, то значит залогинились.
                    try
                    {
                        object nativeObject = entry.NativeObject;
                        DirectorySearcher search = new DirectorySearcher(entry);
                        search.Filter = "(SAMAccountName=" + EscapeLdapFilterValue(userName) + ")";
                        search.PropertiesToLoad.Add("cn");
                        var searchRes = search.FindOne();
                        if (searchRes == null)
                        {
                            // не нашли такого доменного пользователя
                            res = false;
                        }
                        else
                        {
                            // нашли такого доменного пользователя
                            res = true;
                        }
                    }
                    catch (Exception exc)
                    {
                        L.Exception(exc, "Exception while trying login in LDAP with DirectorySearcher");
                    }
                }

                // Both methods failed, so a warning is shown and the result becomes Rejected; user
                // stays null.
                if (!res)
                {
                    // логин не прошёл и по тому и по другому способу
                    BelleLor.WELVOLORMessageBox.Show("Не удалось авторизоваться. Учётная запись с указанными данными не найдена. Возможно, пароль и/или имя учётной записи введены с опечаткой.", "Авторизация", MessageBoxButton.OK, MessageBoxImage.Warning);
                    IsLoggedIn = LoginResult.Rejected;
                    L.Debug("Failed: user account not found");
                }
                else
                {
                    // всё ок
                    ldap = true;
                    IsLoggedIn = LoginResult.LoggedIn;
                    L.Debug("Logged in!");
                }
            }

            // After a directory login, the matching domain row is looked up or created, and the
            // domain details are kept in settings.
            if (ldap)
            {
                L.Debug("Logged in with LDAP. Looking the user account in the DB...");
                // логинимся в ппо
                // в БД нет сведений об этом пользователе (домене) - добавим
                WELVOLORSettings.IsDomainAccount = true;
                WELVOLORSettings.DomainName = domain;
                WELVOLORSettings.DomainUserName = userName;
                // Stored logins are trimmed and lowercased, then compared with the parsed user
                // name or the full typed text as entered; new domain rows store the full typed
                // text as LOGIN.
                user = m_DataContext.T_USERs
                    .Where(u => (u.IsRemoved == null || u.IsRemoved == false) &&
                        ((u.LOGIN.Trim().ToLower() == userName) ||
                        (u.LOGIN.Trim().ToLower() == textUserName.Text)) && u.TYPE == (long)UsersCtrl.AccountType.Domain)
                    .FirstOrDefault();
                if (user == null)
                {
                    L.Debug("... user not found, creating new one.");
                    string firstName = "";
                    string patronymic = "";
                    string givenName = "";
                    // заполним инфу о пользователе
                    try
                    {
                        // Any failure in this block is logged and swallowed. The names read so far
                        // are kept, so the account is still created, possibly with empty names.
                        using (PrincipalContext ctx = new PrincipalContext(ContextType.Domain,
                            domain, userName, textPassword.Password))
                        {
                            UserPrincipal up = new UserPrincipal(ctx);
                            up.SamAccountName = userName;
                            using (PrincipalSearcher ps = new PrincipalSearcher(up))
                            {
                                ps.QueryFilter = up;
                                L.Debug("Executing the PrincipalSearcher...");
                                

                                var result = ps.FindOne();
                                L.Debug("... done. Result={0}", result);
                                if (result != null)
                                {
                                    var uEntry = result.GetUnderlyingObject() as DirectoryEntry;
                                    L.Debug("Accessing givenName...");
                                    // The directory givenName goes into firstName, while sn is
                                    // held in the variable givenName and later stored as SURNAME.
                                    firstName = uEntry.Properties["givenName"].Value as string;
                                    L.Debug("givenName = {0}", firstName);
                                    if (firstName == null) firstName = "";
                                    firstName = firstName.Trim();
                                    L.Debug("Accessing givenName... OK");

                                    L.Debug("Accessing sn...");
                                    givenName = uEntry.Properties["sn"].Value as string;
                                    L.Debug("sn = {0}", givenName);
                                    if (givenName == null) givenName = "";
                                    givenName = givenName.Trim();
                                    L.Debug("Accessing sn... OK");

                                    L.Debug("Accessing displayName...");
                                    var displayName = uEntry.Properties["displayName"].Value as string;
                                    L.Debug("displayName = {0}", displayName);
                                    L.Debug("Processing displayName...");
                                    // Splits displayName on spaces and drops blanks and the
                                    // surname: displayName "S G P" with sn "S" gives parts ["G",
                                    // "P"]. A missing displayName throws here, and the catch keeps
                                    // the values already read.
                                    var parts = displayName
                                        .Split(' ')
                                        .Where(x => !string.IsNullOrWhiteSpace(x) && x.Trim().ToLower() != givenName.Trim().ToLower())
                                        .Select(x => x.Trim())
                                        .ToList();
                                    L.Debug("Processing displayName... OK");
                                    L.Debug("Accessing displayName... OK");

                                    // как правило имя содержит фамилию,имя,отчество
                                    // надо заполнить имя и отчество
                                    if (parts.Count >= 1)
                                    {
                                        L.Debug("parts.Count >= 1 (={0})", parts.Count);
                                        // The longer form wins, so a stored given name "Al" is
                                        // replaced by a displayName part "Alex", while an equal or
                                        // shorter part is ignored.
                                        if (parts[0].Length > firstName.Length)
                                        {
                                            L.Debug("parts[0].Length > firstName.Length: {0} > {1}", parts[0].Length, firstName.Length);
                                            firstName = parts[0];
                                        }
                                    }
                                    // A patronymic is taken only when exactly two parts remain; a
                                    // single part or three or more leave it empty.
                                    if (parts.Count == 2)
                                    {
                                        L.Debug("parts.Count == 2");
                                        patronymic = parts[1];
                                        L.Debug("patronymic = {0}", patronymic);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        L.Exception(exc);
                    }

                    // With no name found at all, the parsed user name becomes the surname, so the
                    // employee record is never left without one.
                    if (string.IsNullOrWhiteSpace(firstName) && string.IsNullOrWhiteSpace(givenName))
                    {
                        givenName = userName;
                    }

                    L.Debug("Creating new user...");
                    // A new domain account gets the full typed text as its login and Read rights
                    // only, with a new employee record attached.
                    user = new T_USER()
                    {
                        LOGIN = textUserName.Text,
                        TYPE = (long)UsersCtrl.AccountType.Domain,
                        RIGHTS = (long)UsersCtrl.UserRight.Read,
                        T_MINISTRY_EMPLOYEE = new T_MINISTRY_EMPLOYEE() { SURNAME = givenName, NAME = firstName, PATRONYMIC = patronymic },
                    };

                    m_DataContext.T_USERs.InsertOnSubmit(user);
                    // Inserts both the user and the attached employee in one submit; an exception
                    // here is not caught within Apply.
                    m_DataContext.SubmitChanges();
                    L.Debug("Creating new user... OK");
                }
            }

            m_LoggedInUser = user;

            // проверим признак блокировки (учётная запись администратора, ID 1, не блокируется)
            if (user != null && user.ID != 1 && user.IsBlocked == true)
            {
                L.Debug("User is blocked");
                IsLoggedIn = LoginResult.Rejected;
                BelleLor.WELVOLORMessageBox.Show("Ваша учётная запись заблокирована администратором", "Авторизация", MessageBoxButton.OK, MessageBoxImage.Warning);
                m_LoggedInUser = null;
                user = null;
            }

            // Copies the result into the static field of the other LoginCtrl class, so code
            // reading that field sees the same user.
            BelleLor.LoginCtrl.m_LoggedInUser = m_LoggedInUser;
            // Stores the trimmed login, or null after a failure; UserControl_IsVisibleChanged
            // reads it to prefill the name.
            BelleLor.Properties.Settings.Default.LastUser = user == null ? null : user.LOGIN.Trim();
            BelleLor.Properties.Settings.Default.Save();
            L.Debug("Login finished");
        }
        /// <summary>
        /// Apply is expected only once a non-blank user name is entered.
        /// </summary>
        public bool IsReadySave { get { return textUserName.Text.Trim() != ""; } }

        /// <summary>
        /// The getter always returns 0 and the setter discards its value.
        /// </summary>
        public long ContentObject
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// Prefills the name: demo mode forces "admin" and shows the demo note; otherwise the last
        /// saved login is used. Focus then goes to the password box whenever a name is present.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (WELVOLORSettings.Default.DemoMode)
            {
                textUserName.Text = "admin";
                textDemoInfo.Visibility = Visibility.Visible;
            }
            else
            {
                if (BelleLor.Properties.Settings.Default.LastUser != null)
                {
                    textUserName.Text = BelleLor.Properties.Settings.Default.LastUser.Trim();
                }
                textDemoInfo.Visibility = Visibility.Collapsed;
            }

            if (string.IsNullOrEmpty(textUserName.Text))
            {
                textUserName.Focus();
            }
            else
            {
                textPassword.Focus();
            }
        }

        /// <summary>
        /// Opens the page with the shell's default handler; any failure to start it is swallowed.
        /// </summary>
        private void Hyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/#price");
            }
            catch
            {
            }
        }
    }
}
