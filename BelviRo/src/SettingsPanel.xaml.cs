using System.Windows;
using System.Windows.Controls;
using BelleLor;
using BelviRo.API.ViewModels;
using BelviRo.KadImportSettings.ViewModels;
using BelviRo.Services;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for SettingsPanel.xaml
    /// </summary>
    public partial class SettingsPanel : UserControl
    {
        /// <summary>
        /// Each section control is created once with the panel and reused, so edits are kept when
        /// switching sections.
        /// </summary>
        BelleLor.DbSettingsCtrl m_DbSettingsCtrl = new BelleLor.DbSettingsCtrl();
        UsersCtrl m_UsersCtrl = new UsersCtrl();
        ApplicationSettings m_ApplicationSettings = new ApplicationSettings();
        GoogleCalendarSettingsCtrl m_GoogleCalendarSettingsCtrl = new GoogleCalendarSettingsCtrl();
        /// <summary>
        /// Hosts of the two settings view models, made on first choice (see ShowViewModel).
        /// </summary>
        ContentControl m_ApiSettings = null;
        ContentControl m_KadImportSettings = null;

        /// <summary>
        /// The main window's area that shows the chosen section; it must be assigned before any
        /// section is chosen.
        /// </summary>
        public Border m_Border;

        public SettingsPanel()
        {
            InitializeComponent();
        }

        private void linkUsers_Click(object sender, RoutedEventArgs e)
        {
            m_Border.Child = m_UsersCtrl;
        }

        /// <summary>
        /// The database settings are stored only when confirmed: the window's OK calls
        /// DbSettingsCtrl.Apply.
        /// </summary>
        private void linkDBSettings_Click(object sender, RoutedEventArgs e)
        {
            var window = new WELVOLORWindow(Window.GetWindow(this), true);
            window.Title = "Настройки базы данных";
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.buttonApply.Visibility = Visibility.Collapsed;
            window.ContentGrid.Child = m_DbSettingsCtrl;
            window.ShowDialog();
            // The control is kept for the next time, so it is taken out of the closed window.
            window.ContentGrid.Child = null;
        }

        private void rbAppSettings_Checked(object sender, RoutedEventArgs e)
        {
            m_Border.Child = m_ApplicationSettings;
        }

        private void rbGoogle_Checked(object sender, RoutedEventArgs e)
        {
            m_Border.Child = m_GoogleCalendarSettingsCtrl;
        }

        private void rbApiSettings_Checked(object sender, RoutedEventArgs e)
        {
            if (m_ApiSettings == null)
                m_ApiSettings = ShowViewModel(new ApiSettingsViewModel());
            else
                m_Border.Child = m_ApiSettings;
        }

        private void rbKadImportSettings_Checked(object sender, RoutedEventArgs e)
        {
            if (m_KadImportSettings == null)
            {
                using (var dataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    m_KadImportSettings = ShowViewModel(new KadImportSettingsViewModel(new KadImportService().GetSynchronisationParameters(dataContext)));
                }
            }
            else
                m_Border.Child = m_KadImportSettings;
        }

        /// <summary>
        /// Shows the view of a view model (found and bound by Caliburn) in the section area; both
        /// view models store every change at once.
        /// </summary>
        private ContentControl ShowViewModel(object viewModel)
        {
            var host = new ContentControl();
            m_Border.Child = host;
            this.IncorporateView(host, viewModel);
            return host;
        }

        private void linkLog_Click(object sender, RoutedEventArgs e)
        {
            BelleLor.TabFramework.DialogWindow.CreateDialogWindow(typeof(LogViewerCtrl), null, Window.GetWindow(this));
        }

        /// <summary>
        /// Shows or hides the section choices according to the current user's rights. Errors are
        /// logged and then rethrown to the caller.
        /// </summary>
        public void RefreshRights()
        {
            BelleLor.L.Debug();
            BelleLor.L.Debug("Enter method:");

            try
            {
                AccessControl.ApplyRightOnVisibility(AccessControl.Right.ConfigureAccessControl, rbUsers);
                // The Google section depends on the right to view cases, because its subscriptions
                // are about cases.
                AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewCases, rbGoogle);
            }
            catch (System.Exception ex)
            {
                BelleLor.L.Exception(ex);
                throw;
            }
            finally
            {
                BelleLor.L.Debug("Leave method");
                BelleLor.L.Debug();
            }
        }
    }
}
