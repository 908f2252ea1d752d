/*
 * Code-behind for the API settings view: it builds the XAML content and opens any hyperlink's
 * absolute URI through Process.Start, marking the navigation handled.
 */
using System;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Navigation;

namespace BelviRo.API.Views
{
    /// <summary>
    /// Interaction logic for ApiSettingsView.xaml
    /// </summary>
    public partial class ApiSettingsView : UserControl
    {
        public ApiSettingsView()
        {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
