/*
 * Dialog content that collects an email address and a comment, then sends an error report. Show
 * builds a WELVOLORWindow whose OK button, relabelled "Отправить", starts disabled.
 * textEmail_TextChanged enables OK only while the address matches a pattern. Apply packs the
 * report into an archive and rejects archives over 10,000,000 bytes, then uploads the archive and
 * sends a short text notice. On any failure the user is pointed to the temporary folder, which is
 * opened.
 */
using BelleLor.ExceptionsHandling;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace BelleLor
{
    /// <summary>
    /// SendErrorReportCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class SendErrorReportCtrl : UserControl, IPSKWindow
    {
        public SendErrorReportCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by all instances. Show replaces it each time, so the text handler toggles the
        /// button of the most recently shown window.
        /// </summary>
        static WELVOLORWindow welvolorWindow = new WELVOLORWindow();

        private bool IsValidEmail()
        {            
            string strIn = textEmail.Text;
            // An empty or whitespace address is never valid.
            if (string.IsNullOrWhiteSpace(strIn))
                return false;

            strIn = strIn.ToLower();

            var match = System.Text.RegularExpressions.Regex.Match(strIn, "^([\\w-]+(?:\\.[\\w-]+)*)@((?:[\\w-]+\\.)*\\w[\\w-]{0,66})\\.([a-z]{2,6}(?:\\.[a-z]{2})?)$");
            return match.Success;
        }   

        public void Apply()
        {
            L.Debug("Enter method:");

            // Created before the try so that the catch block can still read its temporary
            // directory.
            ErrorReportService errorReportService = new ErrorReportService(new ErrorReportWebTransport("http://errorreports.example/send_error_report.php?guid=YOUR_REPORT_GUID"), null);

            try
            {                
                ErrorReportMinio errorReportMinio = new ErrorReportMinio();
                string comment = "emptyComment";
                // The initial literals are overwritten at once, so the report always carries the
                // textbox contents.
                comment = textUserComment.Text;                
                string mail = "support@errorreports.example";
                mail = textEmail.Text;

                string archive = errorReportService.CreateFilesReport(comment, mail);

                long fileSize = new FileInfo(archive).Length;
                // Shows the size warning, then throws so the catch block runs as well. That block
                // shows its own message and opens the folder holding the archive.
                if (fileSize > 10000000)
                {
                    WELVOLORMessageBox.Show(this, $"Отправляемый архив слишком большой! fileSize = {fileSize} ",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    throw new Exception($"Отправляемый архив слишком большой! fileSize = {fileSize} ");
                }

                // Upload, text notice and the success message run in that order; a failure in any
                // of them goes to the catch block.
                errorReportMinio.SendToMinio(archive, mail, comment);

                ErrorQuickSend.TGSendText($"mail: {mail} comment: {comment}");

                WELVOLORMessageBox.Show(this, "Отчёт об ошибке был успешно отправлен. Благодарим Вас за сотрудничество! Наши специалисты постараются разобраться с проблемой как можно скорее. Для продолжения работы нажмите кнопку 'ОК'.",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                WELVOLORMessageBox.Show(this, "Во время отправки отчёта не удалось подключиться к серверу. Отчет находится в папке " + errorReportService._tempDirectory + " отправьте его самостоятельно.", 
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // Opens the report folder in the shell so the user can send the archive by hand.
                System.Diagnostics.Process.Start(errorReportService._tempDirectory);
                // Logged after the dialogs. Unless the exception is a UserVisibleException,
                // L.Exception also raises UserErrorMessage.
                L.Exception(ex, "General exception");
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        public bool IsReadySave { get { return true; } }

        /// <summary>
        /// Always returns -1 and ignores assignments.
        /// </summary>
        public long ContentObject { get { return -1; } set { } }

        public static bool? Show()
        {
            L.Debug("Enter method:");

            try
            {
                SendErrorReportCtrl ctrl = new SendErrorReportCtrl();                
                welvolorWindow = new WELVOLORWindow();
                // The minimum size is 400 by 300, and the window can still grow to fit its
                // content.
                welvolorWindow.Height = 300;
                welvolorWindow.MinHeight = 300;
                welvolorWindow.Width = 400;
                welvolorWindow.MinWidth = 400;
                welvolorWindow.SizeToContent = SizeToContent.WidthAndHeight;
                welvolorWindow.m_buttonOK.Content = "Отправить";
                welvolorWindow.m_buttonOK.IsEnabled = false;
                welvolorWindow.buttonApply.Visibility = Visibility.Hidden;
                welvolorWindow.Title = "Отправка отчёта об ошибке";
                welvolorWindow.ContentGrid.Child = ctrl;
                // Returns the window's dialog result once it closes.
                return welvolorWindow.ShowDialog();
            }

            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }

            finally
            {
                L.Debug("Leave method");
            }
        }

        private void textEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Re-evaluated on every keystroke, so the send button follows the current text.
            welvolorWindow.buttonOK.IsEnabled = IsValidEmail();
        }
    }
}
