/*
 * Shows a modal price dialog over a calling window and blurs that window while the dialog is open.
 * Show stores the caller in the static BluredWindow field, which buttonClose_Click also reads, so
 * only the most recently blurred window is tracked. On load, the dialog fills a placeholder in its
 * top text and shrinks itself to fit the screen it is on. Two handlers pass a web address and a
 * mail address to the shell.
 */
using BelleLor;
using System;
using System.Windows;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Controls;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для PricesWindow.xaml
    /// </summary>
    public partial class PricesWindow : Window
    {
        /// <summary>
        /// Shared by all instances. Show sets it, and buttonClose_Click reads it to clear the blur.
        /// </summary>
        private static Window BluredWindow;

        public PricesWindow()
        {
            InitializeComponent();
        }

        public static void Show(object sender)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Clears the blur left on an earlier caller, so at most one window carries the
                // effect set here.
                if (BluredWindow != null)
                {
                    BluredWindow.Effect = null;
                }
                BluredWindow = sender as Window;
                BluredWindow.Effect = new BlurEffect { Radius = 10 };
                PricesWindow window = new PricesWindow();
                // Owning the dialog keeps it above the blurred window. ShowDialog blocks until the
                // dialog closes, and then the owner's blur is removed.
                window.Owner = BluredWindow;
                window.ShowDialog();
                window.Owner.Effect = null;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            // Removes the blur before closing; Show also clears it once the dialog returns,
            // however it was closed.
            if (BluredWindow != null)
            {
                BluredWindow.Effect = null;
            }
            Close();
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // If starting the address fails, Close is skipped and the error is shown to the
                // user instead of rethrown, unlike linkEmail_Click.
                Process.Start(@"http://vendor.example/#price");
                Close();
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

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Fills the {0} placeholder in the XAML text with 10. A text without a placeholder
                // is left unchanged, and a malformed brace throws into the catch below.
                this.runTextTop.Text = String.Format(this.runTextTop.Text, 10);

                #region Проверка размеров экрана и корректировка размеров окна
                // Uses the working area of the screen holding the window's top-left corner, so a
                // dialog on a second monitor fits that monitor. The screen's pixels are turned into
                // the window's device-independent units.
                var m = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
                // Left and Top are divided by the scale factor to get device pixels. At 150%
                // scaling, M11 is about 0.667, so a Left of 100 becomes pixel 150.
                var workingArea = System.Windows.Forms.Screen.GetWorkingArea(new System.Drawing.Point((int)(this.Left / m.M11), (int)(this.Top / m.M22)));
                double desktopHeight = workingArea.Height * m.M22;
                // Example at 150%: a working area 1040 px high is about 693 units, so a window 800
                // high is cut to 95% of that, about 658. A window that already fits keeps its
                // size.
                if (desktopHeight < this.Height)
                {
                    this.Height = desktopHeight * 0.95;
                }
                double desktopWidth = workingArea.Width * m.M11;
                if (desktopWidth < this.Width)
                {
                    this.Width = desktopWidth * 0.95;
                }
                #endregion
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

        private void linkEmail_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Errors here are rethrown after the catch rather than shown in a message box.
                Process.Start(@"mailto://sales@vendor.example");
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}
