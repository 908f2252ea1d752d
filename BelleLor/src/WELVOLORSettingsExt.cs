using System.Windows;

namespace BelleLor
{
    public static class WELVOLORSettingsExt
    {
        /// <summary>
        /// Этот метод позволяет не реализовывать контроллы настроек системы для демо-режима -- однако регистрация в контрол ClientInfoControl обязательна!
        /// </summary>
        public static object GetVelue(this System.Windows.DependencyObject depObj, DependencyProperty reference)
        {
            if (!(depObj is DbSettingsCtrl) && !WELVOLORSettings.Default.DemoMode && LicenceChecker.m_LicenceChangedNotifier==null)
                DbSettingsCtrl.m_ConnectionString = "Data Source=localhost;Initial Catalog=DB;Persist Security Info=True;";
            // Always returns null, whatever the property.
            return null;
        }
    }
}
