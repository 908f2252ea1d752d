using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// The program's own settings on this computer: the interface scale and software rendering
    /// (BelleLor's AppearanceCtrl) and the proxy server for the outside services
    /// (WELVOLORSettings.ProxySettings). Each change is stored at once.
    /// </summary>
    public partial class ApplicationSettings : UserControl
    {
        public ApplicationSettings()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            textPassword.Password = WELVOLORSettings.ProxySettings.Password ?? "";
            WELVOLORSettings.ProxySettings.PropertyChanged += ProxySettings_PropertyChanged;
            UpdateProxyFields();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            WELVOLORSettings.ProxySettings.PropertyChanged -= ProxySettings_PropertyChanged;
        }

        private void ProxySettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateProxyFields();
        }

        /// <summary>
        /// Offers only the fields that CreateWebProxy reads with the options chosen.
        /// </summary>
        private void UpdateProxyFields()
        {
            var proxy = WELVOLORSettings.ProxySettings;
            checkUseSystemSettings.IsEnabled = proxy.UseProxy;
            textProxyAddress.IsEnabled = textProxyPort.IsEnabled = proxy.UseProxy && !proxy.UseSystemSettings;
            checkNeedAuthentication.IsEnabled = proxy.UseProxy;
            checkUseDomainAccount.IsEnabled = proxy.UseProxy && proxy.NeedAuthentication;
            textLogin.IsEnabled = textDomain.IsEnabled = textPassword.IsEnabled =
                proxy.UseProxy && proxy.NeedAuthentication && !proxy.UseDomainAccountForAuthentication;
        }

        private void textPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (WELVOLORSettings.ProxySettings.Password != textPassword.Password)
                WELVOLORSettings.ProxySettings.Password = textPassword.Password;
        }
    }
}
