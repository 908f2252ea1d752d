/*
 * A reusable popup that shows one element's help text through a ToolTipWindowModel DataContext.
 * Closing, OK and Cancel all only hide it, so HelpProcessor can keep showing the same instance.
 * Its location handler pulls it back inside the virtual screen. Neither button handler saves;
 * saving goes through the model's command.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BelleLor.HelpSystem
{
    /// <summary>
    /// Логика взаимодействия для ToolTipWindow.xaml
    /// </summary>
    public partial class ToolTipWindow : Window
    {
        public ToolTipWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null is rejected; assigning a model replaces the DataContext, so bindings show the new
        /// element's text.
        /// </summary>
        public ToolTipWindowModel Model
        {
            get
            {
                return DataContext as ToolTipWindowModel;
            }
            set
            {
                if (value == null) throw new ArgumentException("!(value is ToolTipWindowModel)");
                DataContext = value;
            }
        }
        
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Keeps the right and bottom edges on the virtual screen; with a width of 1920, a
                // Width of 300 and a Left of 1800, Left becomes 1620.
                if (Left + this.Width > SystemParameters.VirtualScreenWidth)
                {
                    Left = SystemParameters.VirtualScreenWidth - this.Width;
                }

                if (Top + this.Height > SystemParameters.VirtualScreenHeight)
                {
                    Top = SystemParameters.VirtualScreenHeight - this.Height;
                }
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

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                this.Hide();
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

        /// <summary>
        /// Closing is cancelled and the window hidden instead, because a closed WPF window cannot
        /// be shown again and HelpProcessor reuses this one.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                this.Hide();
                e.Cancel = true;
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
