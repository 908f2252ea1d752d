/*
 * Shows a fixed-size modal About dialog by hosting this control in a WELVOLORWindow and filling in
 * the module version. Hyperlinks open through the system handler, and the IPSKWindow members do
 * nothing because there is nothing to edit or save.
 */
using System.Windows.Controls;
using BelleLor;
using TelraDor;
using WELVOLOR.Core;
using System.Windows.Documents;
using System.Diagnostics;

namespace BelviRo
{
    public partial class About : UserControl, IPSKWindow
    {
        public About()
        {
            InitializeComponent();
        }

        public static bool? ShowDialog()
        {
            About w = new About();
            WELVOLORWindow wnd = new WELVOLORWindow(null);
            wnd.Height = 340;
            // Setting the minimum and maximum to the same value pins the window at 330 by 340, so
            // it cannot be resized.
            wnd.MinHeight = wnd.Height;
            wnd.MaxHeight = wnd.Height;
            wnd.Width = 330;
            wnd.MinWidth = wnd.Width;
            wnd.MaxWidth = wnd.Width;
            // Apply and Cancel are hidden since the dialog has nothing to apply or cancel.
            wnd.buttonApply.Visibility = System.Windows.Visibility.Collapsed;
            wnd.buttonCancel.Visibility = System.Windows.Visibility.Collapsed;
            wnd.Title = "О программе";
            w.TextBoxVersion.Text = "Версия модуля " + App.ProductVersion;
            wnd.ContentGrid.Child = w;

            return wnd.ShowDialog();
        }

        #region IPSKWindow Members

        public void Apply()
        {
        }

        /// <summary>
        /// ID редактируемого объекта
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

        public bool IsReadySave
        {
            get
            {
                return true;
            }
        }
        #endregion

        private void Hyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Process.Start hands the link's address to the shell, which opens it in the default
            // handler.
            Process.Start(((Hyperlink)sender).NavigateUri.ToString());
        }
    }
}
