using System.Windows;
using System.Windows.Controls;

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

        public SettingsPanel()
        {
            InitializeComponent();
        }

        private void linkUsers_Click(object sender, RoutedEventArgs e)
        {
        }

        private void linkDBSettings_Click(object sender, RoutedEventArgs e)
        {
        }

        private void rbAppSettings_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void rbGoogle_Checked(object sender, RoutedEventArgs e)
        {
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
