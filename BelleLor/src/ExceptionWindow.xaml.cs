/*
 * Shows an exception in a modal window with a message, the full exception text and buttons to copy
 * it or send a report. Callers use the static Show, which builds the window and blocks until it
 * closes.
 */
using System;
using System.Windows;


namespace BelleLor
{
    /// <summary>
    /// Interaction logic for ExceptionWindow.xaml
    /// </summary>
    public partial class ExceptionWindow : Window
    {
        /// <summary>
        /// Private, so the window is created only through Show.
        /// </summary>
        private ExceptionWindow(Exception exception, String message = null)
        {
            L.Debug("");
            L.Debug("Enter method: exception={0}, message={1}", exception, message);
            try
            {
                InitializeComponent();

                if (string.IsNullOrWhiteSpace(message))
                {
                    // A null, empty or whitespace message falls back to the resource text.
                    message = Properties.Resources.ExceptionWindowDefaultMessage;
                }

                textErrorMessage.Text = message;
                // ToString gives the type, the message and the stack trace, which is also what the
                // copy button puts on the clipboard.
                textException.Text = exception.ToString();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public static void Show(
            Exception exception,
            string    message = null)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var window = new ExceptionWindow(exception, message);
                // The dialog result is not returned, so callers cannot tell whether a report was
                // sent.
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void buttonCopyExceptionToClipboard_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // Clipboard access can fail; the error is shown instead of being rethrown from the
                // click handler.
                Clipboard.SetText(textException.Text);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void buttonSendReportToVendor_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("Enter method:");
            try
            {
                if (SendErrorReportCtrl.Show() == true)
                {
                    // Setting DialogResult on a window opened with ShowDialog closes it, so a
                    // report that was sent also dismisses the window.
                    DialogResult = true;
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
            }
        }
    }
}
