/*
 * Provides a custom modal message box window and the application's exception-display helpers.
 * Every static Show overload ends in the Window-owner overload, which builds a new instance, hides
 * all four buttons, reveals the set that matches MessageBoxButton and picks an icon. It then
 * blocks in ShowDialog until a button handler or Window_Closing sets Result. ShowException
 * searches the inner-exception chain to choose between a user-facing warning, fixed texts for
 * database, web and HTTP failures, or ExceptionWindow. Its message-and-exception overload also
 * logs the exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

namespace BelleLor
{
    /// <summary>
    /// Interaction logic for WELVOLORMessageBox.xaml
    /// </summary>
    public partial class WELVOLORMessageBox : Window
    {
        /// <summary>
        /// Holds MessageBoxResult.None until a button handler or Window_Closing assigns it, and
        /// Show returns whatever it holds when ShowDialog ends.
        /// </summary>
        private MessageBoxResult m_Result;
        /// <summary>
        /// Set by each button handler so that Window_Closing, which also fires when DialogResult is
        /// assigned, keeps the button's result.
        /// </summary>
        private bool m_ResultReady = false;
        public MessageBoxResult Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }



        /// <summary>
        /// Set per icon in Show, which makes the window its own DataContext; it is empty when no
        /// icon is shown.
        /// </summary>
        public string IconPath { get; set; }


        public static MessageBoxResult ShowInfo(DependencyObject ctrl, string message)
        {
            return Show(ctrl, message
                , MessageBoxButton.OK
                , MessageBoxImage.Information);
        }



        /// <summary>
        /// Only the exception's message is shown; its type and inner exceptions are not displayed.
        /// </summary>
        public static MessageBoxResult ShowWarning(Exception ex)
        {
            return ShowWarning(ex.Message);
        }

        public static MessageBoxResult ShowWarning(string msg)
        {
            // The cast selects the DependencyObject overload, so the owner becomes
            // Application.Current.MainWindow and the caption becomes its title.
            return Show((DependencyObject)null, msg
              , MessageBoxButton.OK
              , MessageBoxImage.Warning);
        }

        public static MessageBoxResult Show(DependencyObject ctrl, string message
            , MessageBoxButton buttons
            , MessageBoxImage icon)
        {
            // A control resolves to the window that contains it, and without a control the main
            // window owns the box. If no window is found, the caption stays empty and the box
            // opens unowned.
            Window owner = null;

            if (ctrl != null)
                owner = Window.GetWindow(ctrl);
            else
                owner = Application.Current.MainWindow;

            string caption = string.Empty;
            if (owner != null)
                caption = owner.Title;

            return Show(owner, message, caption, buttons, icon);
        }


        public static MessageBoxResult Show(DependencyObject ctrl, string message
            , string caption
            , MessageBoxButton buttons
            , MessageBoxImage icon)
        {
            // Window.GetWindow needs a non-null ctrl; callers without a control use the
            // string-first overload instead.
            return Show(Window.GetWindow(ctrl), message, caption, buttons, icon);
        }

        public static MessageBoxResult Show(string message
             , string caption
             , MessageBoxButton buttons
             , MessageBoxImage icon)
        {
            // The null argument binds to the Window overload because Window is the more specific
            // type, so the box opens without an owner at the default startup location.
            return Show(null, message, caption, buttons, icon);
        }

        public static MessageBoxResult Show(Window owner
            , string message
            , string caption
            , MessageBoxButton buttons
            , MessageBoxImage icon, string hyperlink = null)
        {
            // Each call builds a fresh window, and the private constructor makes these static
            // methods the only way to create one.
            WELVOLORMessageBox welvolorMessageBox = new WELVOLORMessageBox();
            // All four buttons start hidden, so the switch below only has to reveal the ones it
            // needs.
            welvolorMessageBox.buttonOK.Visibility = System.Windows.Visibility.Collapsed;
            welvolorMessageBox.buttonCancel.Visibility = System.Windows.Visibility.Collapsed;
            welvolorMessageBox.buttonYes.Visibility = System.Windows.Visibility.Collapsed;
            welvolorMessageBox.buttonNo.Visibility = System.Windows.Visibility.Collapsed;

            welvolorMessageBox.Title = caption;
            welvolorMessageBox.textMessage.Text = message;
            if (owner != null)
            {
                welvolorMessageBox.Owner = owner;
                welvolorMessageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            // The link row stays hidden unless a link is passed. new Uri throws on a relative or
            // malformed string, and ShowExceptionWithHyperlink catches that.
            if (!String.IsNullOrEmpty(hyperlink))
            {
                welvolorMessageBox.textHyperlink.Visibility = Visibility.Visible;
                welvolorMessageBox.hyperlink.NavigateUri = new Uri(hyperlink);
                // The link's displayed text is replaced by the raw link string.
                Run run = new Run(hyperlink);
                welvolorMessageBox.hyperlink.Inlines.Clear();
                welvolorMessageBox.hyperlink.Inlines.Add(run);
                
            }

            // IconPath feeds the image inside the window, and Icon sets the title-bar icon from an
            // embedded resource. None and unknown values hide the image and leave Icon unset.
            welvolorMessageBox.iconImage.Visibility = System.Windows.Visibility.Visible;
            switch (icon)
            {
                case MessageBoxImage.Error:
                    {
                        welvolorMessageBox.IconPath = @"Images\mbimages\GrayStop.png";
                        welvolorMessageBox.Icon = BitmapFrame.Create(new Uri("pack://application:,,,/BelleLor;component/Images/mbimages/GrayStop.png", UriKind.Absolute));
                        break;
                    }
                case MessageBoxImage.Warning:
                    {
                        welvolorMessageBox.IconPath = @"Images\mbimages\GrayExclamation.png";
                        welvolorMessageBox.Icon = BitmapFrame.Create(new Uri("pack://application:,,,/BelleLor;component/Images/mbimages/GrayExclamation.png", UriKind.Absolute));
                        break;
                    }
                case MessageBoxImage.Information:
                    {
                        welvolorMessageBox.IconPath = @"Images\mbimages\GrayInformation.png";
                        welvolorMessageBox.Icon = BitmapFrame.Create(new Uri("pack://application:,,,/BelleLor;component/Images/mbimages/GrayInformation.png", UriKind.Absolute));
                        break;
                    }
                case MessageBoxImage.None:
                    {
                        welvolorMessageBox.iconImage.Visibility = System.Windows.Visibility.Collapsed;
                        welvolorMessageBox.IconPath = "";
                        break;
                    }
                case MessageBoxImage.Question:
                    {
                        welvolorMessageBox.IconPath = @"Images\mbimages\GrayQuestion.png";
                        welvolorMessageBox.Icon = BitmapFrame.Create(new Uri("pack://application:,,,/BelleLor;component/Images/mbimages/GrayQuestion.png", UriKind.Absolute));
                        break;
                    }
                default:
                    {
                        welvolorMessageBox.iconImage.Visibility = System.Windows.Visibility.Collapsed;
                        welvolorMessageBox.IconPath = "";
                        break;
                    }
            }

            welvolorMessageBox.DataContext = welvolorMessageBox;
            switch (buttons)
            {
                case MessageBoxButton.OK:
                    {
                        welvolorMessageBox.buttonOK.Visibility = System.Windows.Visibility.Visible;
                        break;
                    }
                case MessageBoxButton.OKCancel:
                    {
                        welvolorMessageBox.buttonOK.Visibility = System.Windows.Visibility.Visible;
                        welvolorMessageBox.buttonCancel.Visibility = System.Windows.Visibility.Visible;
                        break;
                    }
                case MessageBoxButton.YesNo:
                    {
                        welvolorMessageBox.buttonYes.Visibility = System.Windows.Visibility.Visible;
                        welvolorMessageBox.buttonNo.Visibility = System.Windows.Visibility.Visible;
                        break;
                    }
                case MessageBoxButton.YesNoCancel:
                    {
                        welvolorMessageBox.buttonYes.Visibility = System.Windows.Visibility.Visible;
                        welvolorMessageBox.buttonNo.Visibility = System.Windows.Visibility.Visible;
                        welvolorMessageBox.buttonCancel.Visibility = System.Windows.Visibility.Visible;
                        // Only the three-button case moves focus, and it moves focus to No.
                        welvolorMessageBox.buttonNo.Focus();
                        break;
                    }
                // Any other enum value falls back to a single OK button.
                default:
                    {
                        welvolorMessageBox.buttonOK.Visibility = System.Windows.Visibility.Visible;
                        break;
                    }
            }

            // Blocks until the dialog closes; the returned DialogResult is ignored, and Result
            // carries the answer.
            welvolorMessageBox.ShowDialog();
            return welvolorMessageBox.Result;
        }

        /// <summary>
        /// Null is ignored. The first loop checks ex and then each inner exception in turn for a
        /// UserVisibleException. For example, a wrapper around a UserWarningException shows that
        /// warning's text under its Warning title.
        /// </summary>
        public static void ShowException(Exception ex)
        {
            if (ex == null)
                return;
            string message = null;
            UserVisibleException userEx = ex as UserVisibleException;
            var inner = ex.InnerException;
            while (userEx == null)
            {
                userEx = inner as UserVisibleException;
                if (userEx != null)
                    break;
                else if (inner == null)
                    break;
                inner = inner.InnerException;
            }
            if (userEx != null)
            {
                message = userEx.Message;
                ShowException(message, userEx);
                return;
            }

            // Reached only when no user exception was found. A GenericADOException or WebException
            // anywhere in the chain, or an HttpException at the top level, selects a fixed
            // explanatory text.
            NHibernate.Exceptions.GenericADOException adoEx = ex as NHibernate.Exceptions.GenericADOException;
            inner = ex.InnerException;
            System.Net.WebException webEx = ex as System.Net.WebException;
            System.Web.HttpException httpEx = ex as System.Web.HttpException;
            while (adoEx == null && webEx == null && httpEx == null)
            {
                adoEx = inner as NHibernate.Exceptions.GenericADOException;
                webEx = inner as System.Net.WebException;
                if (adoEx != null || webEx != null)
                    break;
                else if (inner == null)
                    break;
                inner = inner.InnerException;
            }
            if (adoEx != null)
            {
                message = Properties.Resources.DatabaseException;
                WELVOLORMessageBox.Show(message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else if (webEx != null)
            {
                // Combines two resource strings with the WebExceptionStatus name and the
                // exception's own message in quotes.
                message = String.Format("{0}. {1}: {2}[3]. \"{4}\".",
                    Properties.Resources.WebException, Properties.Resources.WebExceptionStatusCode, webEx.Status, (int)webEx.Status, webEx.Message);
                WELVOLORMessageBox.Show(message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else if (httpEx != null)
            {
                message = String.Format("{0}. {1}: \"{2}\".", Properties.Resources.HttpRequestValidationException,
                    Properties.Resources.HttpRequestValidationExceptionMessage, httpEx.Message);
                WELVOLORMessageBox.Show(message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                // Anything unrecognised goes to the two-argument overload with the full ToString,
                // stack trace included, prefixed by the UnhandledException resource. Because ex is
                // not a user exception there, that overload opens ExceptionWindow.
                ShowException(Properties.Resources.UnhandledException + ": \n" + ex.ToString(), ex);
            }

        }

        /// <summary>
        /// Показывает исключение
        /// </summary>
        /// <param name="message">Сообщение, котрое может быть введено пользователем</param>
        /// <param name="ex">Исключение, выводимое пользователю для разработчика </param>
        public static void ShowException(string message, Exception ex)
        {
            // A blank message is replaced by a fixed generic text followed by ex.Message, so ex
            // must be non-null here, unlike in the one-argument overload.
            string fnMessage = "";
            if (!String.IsNullOrWhiteSpace(message))
            {
                fnMessage = message;

            }
            else
            {
                fnMessage = "Произошла ошибка в работе программы. Попробуйте выполнить действие ещё раз. Если ошибка повторяется, обратитесь к разработчику.\nОшибка: " + ex.Message;
            }

            
            var windowToShowTitle = Properties.Resources.Error;
            // User exceptions appear in the custom box under their own Title; any other exception
            // goes to ExceptionWindow.
            var ueEx = ex as UserVisibleException;
            if (ueEx != null)
            {
                windowToShowTitle = ueEx.Title;
                WELVOLORMessageBox.Show(fnMessage, windowToShowTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                ExceptionWindow.Show(ex, null);
            }

            // In the user-exception branch this line runs only after the box is closed, because
            // Show blocks.
            Logger.WriteMessage(ex.ToString());
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Opens the clicked link's address through Process.Start.
            System.Diagnostics.Process.Start(((Hyperlink)sender).NavigateUri.ToString());
        }

        /// <summary>
        /// Shows the message with ex.HelpLink as a clickable link, and a null or empty HelpLink
        /// leaves the link row hidden. If building or showing the box throws, for example on a
        /// malformed HelpLink, it falls back to ShowException(ex).
        /// </summary>
        public static void ShowExceptionWithHyperlink(Exception ex)
        {
            try
            {
                string message = ex.Message;

                WELVOLORMessageBox.Show(null, message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning, ex.HelpLink);
            }
            catch
            {
                ShowException(ex);
            }
        }

        private WELVOLORMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning DialogResult closes the window and raises Closing, so m_ResultReady must be
        /// set before it.
        /// </summary>
        private void buttonYes_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            m_ResultReady = true;
            this.DialogResult = true;
        }

        private void buttonNo_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            m_ResultReady = true;
            this.DialogResult = false;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.OK;
            m_ResultReady = true;
            this.DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            m_ResultReady = true;
            this.DialogResult = false;
        }

        /// <summary>
        /// Handles closes not started by a button, such as the title-bar close button. Cancel wins
        /// if it is visible, then No; in an OK-only box Result stays None.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(m_ResultReady)
                return;
            if (buttonCancel.IsVisible)
            {
                Result = MessageBoxResult.Cancel;
            }
            else
            {
                if (buttonNo.IsVisible)
                {
                    Result = MessageBoxResult.No;
                }
            }

            this.DialogResult = false;
        }

    }
}
