/*
 * A user control that the overlay draws over a described element; its DataContext holds that
 * element, and a mouse press on it asks HelpProcessor.Default to show that element's tooltip
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelleLor.HelpSystem
{
    /// <summary>
    /// Логика взаимодействия для PlaceHolder.xaml
    /// </summary>
    public partial class PlaceHolder : UserControl
    {
        public PlaceHolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Anything other than a FrameworkElement in DataContext is ignored; errors are shown in a
        /// message box because this runs as an input event.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                var fe = this.DataContext as FrameworkElement;
                if (fe == null) return;

                HelpProcessor.Default.ShowToolTipWindow(fe);                
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}
