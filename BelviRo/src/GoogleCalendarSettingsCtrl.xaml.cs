/*
 * Edits one user's Google Calendar sync settings inside a settings panel. Refresh loads the user
 * row for UserId in its own data context and makes it the DataContext, fills the case-access
 * subscription list and, when sync is on, fetches the calendar list on a background thread into
 * the combo box. Binding updates and password input mark the form as edited, which enables Save
 * and disables Check. Save copies only the Google fields onto a freshly loaded row, submits it,
 * pushes the new values to the main window's sync controller when the row is the logged-in user's,
 * and then calls Refresh again. UserId must be known before the first Refresh, which
 * UserControl_Loaded ensures.
 */
using Google.GoogleCalendar;
using BelviRo.Views;
using TelraDor;
using Microsoft.Win32;
using BelleLor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for GoogleCalendarSettingsCtrl.xaml
    /// </summary>
    public partial class GoogleCalendarSettingsCtrl : UserControl
    {
        private const string _20Stars = "********************";

        /// <summary>
        /// True while Refresh loads the user, so that password input arriving during loading is not
        /// taken as an edit.
        /// </summary>
        private bool m_Init;

        #region properties

        /// <summary>
        /// The change callback shows or collapses the Save button, but it runs only when the value
        /// changes, so the default of true is applied by UserControl_Loaded instead.
        /// </summary>
        public static readonly DependencyProperty IsSaveButtonEnabledProperty =
          DependencyProperty.Register("IsSaveButtonEnabled", typeof(bool), typeof(GoogleCalendarSettingsCtrl),
          new PropertyMetadata(true, IsSaveButtonEnabledProperty_Changed));

        public bool IsSaveButtonEnabled
        {
            get { return (bool)GetValue(IsSaveButtonEnabledProperty); }
            set { SetValue(IsSaveButtonEnabledProperty, value); }
        }

        /// <summary>
        /// -1 means "not set"; UserControl_Loaded replaces it with the logged-in user's id before
        /// the first Refresh.
        /// </summary>
        public static readonly DependencyProperty UserIdProperty =
      DependencyProperty.Register("UserId", typeof(long), typeof(GoogleCalendarSettingsCtrl),
        new PropertyMetadata((long)-1));

        public long UserId
        {
            get { return (long)GetValue(UserIdProperty); }
            set { SetValue(UserIdProperty, value); }
        }

        #endregion properties

        public GoogleCalendarSettingsCtrl()
        {
            InitializeComponent();
        }

        #region static event handlers

        private static void IsSaveButtonEnabledProperty_Changed(DependencyObject obj,
          DependencyPropertyChangedEventArgs e)
        {
            (obj as GoogleCalendarSettingsCtrl).buttonSave.Visibility =
              (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion static event handlers

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible == false)
                return;
        }


        /// <summary>
        /// Reloads the stored user and rebinds the form to it, so any unsaved edits are dropped and
        /// Save stays disabled until the next edit; errors are shown in a message box.
        /// </summary>
        private void Refresh()
        {
            try
            {
                if (DesignerProperties.GetIsInDesignMode(this))
                    return;

                buttonSave.IsEnabled = false;
                buttonCheck.IsEnabled = true;

                m_Init = true;

                using (VeltatecDataContext context = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    {
                        T_USER user = context.T_USERs.Where(x => x.ID == UserId).FirstOrDefault();

                        // An unknown id gets an empty, unsaved user so the bindings still have a
                        // target, and the subscription button is hidden.
                        if (user == null)
                        {
                            buttonSubscription.Visibility = Visibility.Collapsed;
                            user = new T_USER();
                        }

                        // The list is built from the user's related employee and access rows, so
                        // it is filled here, while the data context is still open.
                        RefreshSubscriptionList(user);

                        DataContext = user;


                        // Calendars are fetched only when sync is on; otherwise the combo box
                        // keeps its current ItemsSource, and a null one is loaded later when the
                        // drop-down opens.
                        if (user.IsSyncGoogleCalendar)
                        {
                            RefreshCalendarList(user);
                        }
                    }
                m_Init = false;
            }
            catch (Exception ex)
            {
                WELVOLORMessageBox.Show(ex.Message, Application.Current.MainWindow.Title,
                   MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Throws at once when the login is empty; otherwise it sets the wait cursor and fetches
        /// the calendars on a worker thread, handing the result, any error and the cursor reset
        /// back to the UI thread through the Dispatcher. With async set to false it blocks in Join,
        /// but the queued callbacks still run only after this method returns, because the UI thread
        /// is the one that is waiting.
        /// </summary>
        private void RefreshCalendarList(T_USER user, bool async = true)
        {
            if (string.IsNullOrEmpty(user.GoogleLogin))
                throw new UserVisibleException(Properties.Resources.GoogleLoginIsEmptyError);

            Cursor = Cursors.Wait;

            Thread th = new Thread(() =>
            {
                try
                {
                    IGoogleCalendarClient googleCalendarCleint = GoogleCalendarClient.Create(user.GoogleLogin, Properties.Resources.google_secret);
                    var calendars = GoogleCalendar.GetCalendars(googleCalendarCleint);
                    // The combo box belongs to the UI thread, so the new items are set through the
                    // Dispatcher and not from the worker thread.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        comboGoogleCalendars.ItemsSource = calendars;
                        user.NotifyGooglePasswordPropertyChanged();
                    }));
                }
                catch (Exception ex)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Cursor = Cursors.Arrow;
                        WELVOLORMessageBox.ShowException(string.Format("Не удалось обновить список календарей: {0}", ex.Message), ex);
                    }));
                }
                finally
                {
                    // This is queued after the success or error callback, so the cursor ends up as
                    // the arrow in every case.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Cursor = Cursors.Arrow;
                    }));
                }
            });
            // A background thread does not keep the process alive when the application exits.
            th.IsBackground = true;
            th.Start();

            if (!async)
                th.Join();
        }


        /// <summary>
        /// Shows one entry for each case access of the user's employee, ordered by
        /// AccessDepartmentId with the largest first: the department in brackets if there is one,
        /// otherwise the employee. Entries with neither are skipped, and a user with no employee
        /// gets an empty list.
        /// </summary>
        private void RefreshSubscriptionList(T_USER user)
        {
            itemsCaseAccess.ItemsSource = null;

            List<string> subscrObjs = new List<string>();
            if (user.T_MINISTRY_EMPLOYEE != null)
                foreach (var access in user.T_MINISTRY_EMPLOYEE.T_EMPLOEE_CASE_ACCESSes.OrderByDescending(x => x.AccessDepartmentId))
                {
                    if (access.T_MINISTRY_DEPARTMENT != null)
                        subscrObjs.Add(string.Format("[{0}]", access.T_MINISTRY_DEPARTMENT));
                    else if (access.T_MINISTRY_EMPLOYEE1 != null)
                        subscrObjs.Add(access.T_MINISTRY_EMPLOYEE1.ToString());
                }

            itemsCaseAccess.ItemsSource = subscrObjs;
        }

        /// <summary>
        /// Any binding source update, and any password input passed on with null arguments, counts
        /// as an unsaved edit: Save stays enabled and Check disabled until the next Refresh.
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            buttonSave.IsEnabled = true;
            buttonCheck.IsEnabled = false;


            // Turning sync on while no start date is set sets the start date to today at midnight,
            // for example 14:30 becomes 00:00 of the same day.
            if (e != null && e.TargetObject is CheckBox && (e.TargetObject as CheckBox).Name == "checkSync")
            {
                T_USER user = DataContext as T_USER;
                if (user.IsSyncGoogleCalendar && user.StartSyncDateTime.HasValue == false)
                {
                    user.StartSyncDateTime = DateTime.Now.Date;
                }
            }
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            Save(UserId);            
        }

        /// <summary>
        /// Returns without a message unless the current edition is Maximal. Only the Google fields
        /// are copied from the edited DataContext onto a row loaded fresh by userId, so the row's
        /// other columns keep their stored values. First() throws for an unknown id, and the catch
        /// below reports that.
        /// </summary>
        public void Save(long userId)
        {
            try
            {
                if (!ProductEditions.IsCurrentEditionSatisfy(ProductEditions.ProductEdition.Maximal))
                    return;



                T_USER user = DataContext as T_USER;


                if (!CheckAccountCorrect(user))
                    return;

                using (VeltatecDataContext context = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var updateUser = context.T_USERs.Where(x => x.ID == userId).First();
                    // With sync off, the stored login and password are cleared, whatever was typed
                    // into the form.
                    if (user.IsSyncGoogleCalendar)
                    {
                        updateUser.GoogleLogin = user.GoogleLogin;
                        updateUser.GooglePassword = user.GooglePassword;
                    }
                    else
                    {
                        updateUser.GoogleLogin = "";
                        updateUser.GooglePassword = "";
                    }
                    updateUser.IsSyncGoogleCalendar = user.IsSyncGoogleCalendar;
                    updateUser.StartSyncDateTime = user.StartSyncDateTime;
                    context.SubmitChanges();


                    // When the user edits their own account, the running sync controller and the
                    // visibility of the main window's sync panel follow the saved values at once.
                    if (userId == BelleLor.AccessControl.LoggedInUserId)
                    {
                        MainWindowView.GoogleSyncController.IsSyncEnabled = updateUser.IsSyncGoogleCalendar;
                        MainWindowView.GoogleSyncController.ChangeAuthData(updateUser.GoogleLogin);
                        MainWindowView.GoogleSyncController.ChangeCalendar(updateUser.GooglePassword);

                        MainWindowView.WindowView.googleSyncPanel.Visibility = updateUser.IsSyncGoogleCalendar ? Visibility.Visible : Visibility.Collapsed;
                    }

                }
                // Reloading shows the stored values again and puts Save back to disabled.
                Refresh();
            }
            catch (Exception ex)
            {
                WELVOLORMessageBox.Show(ex.Message, Application.Current.MainWindow.Title,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Typing in the password box is treated as an edit, except while Refresh is loading the
        /// user.
        /// </summary>
        private void textGooglePassword_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (!m_Init)
            {
                UserControl_SourceUpdated(null, null);
            }
        }

        /// <summary>
        /// Tests the connection with the login currently entered, without saving it; any failure
        /// from the client appears as an error message box.
        /// </summary>
        private void buttonCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                T_USER user = DataContext as T_USER;

                if (!CheckAccountCorrect(user))
                    return;

                IGoogleCalendarClient googleCalendarCleint = GoogleCalendarClient.Create(user.GoogleLogin, Properties.Resources.google_secret);

                googleCalendarCleint.TestServiceConnection();

                WELVOLORMessageBox.Show("Выполнено успешно", Application.Current.MainWindow.Title,
                                        MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                WELVOLORMessageBox.Show(ex.Message, Application.Current.MainWindow.Title,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Warns and returns false when sync is on and the login is empty, or the password field is
        /// empty or whitespace; when sync is off, both may be empty.
        /// </summary>
        private bool CheckAccountCorrect(T_USER context)
        {
            if (string.IsNullOrEmpty(context.GoogleLogin) && context.IsSyncGoogleCalendar)
            {
                WELVOLORMessageBox.Show("Необходимо указать имя пользователя учетной записи Google или отключить синхронизацию с сервисом Google Calendar.", Application.Current.MainWindow.Title,
                        MessageBoxButton.OK, MessageBoxImage.Warning);

                return false;
            }

            if (string.IsNullOrWhiteSpace(context.GooglePassword) && context.IsSyncGoogleCalendar)
            {
                WELVOLORMessageBox.Show("Необходимо указать календарь для синхронизации.", Application.Current.MainWindow.Title,
                        MessageBoxButton.OK, MessageBoxImage.Warning);

                return false;
            }
            return true;
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            var link = sender as System.Windows.Documents.Hyperlink;
            if (link == null)
                return;

            System.Diagnostics.Process.Start(link.NavigateUri.ToString());
        }

        /// <summary>
        /// UserId has to be resolved before Refresh, because Refresh reads it to load the user.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (UserId == -1)
                UserId = BelleLor.AccessControl.LoggedInUserId;

            if (IsSaveButtonEnabled)
                buttonSave.Visibility = Visibility.Visible;

            Refresh();
        }

        /// <summary>
        /// Needs an employee linked to the edited user. After the dialog confirms, the subscription
        /// list is rebuilt from a freshly loaded user, so changes stored by the dialog appear.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((DataContext as T_USER).EmploeeId.HasValue == false)
                    throw new UserVisibleException("С данной учетной запиью не связан сотрудник, перед настройкой подписки выберите сотрудника.");

                if (Dictionary_MinDepEmployee.ShowDialog((DataContext as T_USER).EmploeeId.Value, true))
                {
                    using (VeltatecDataContext context = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    {
                        var user = context.T_USERs.Where(x => x.ID == UserId).FirstOrDefault();

                        if (user != null)
                        {
                            RefreshSubscriptionList(user);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads the calendars only when the list has never been filled. The call waits for the
        /// fetch thread to finish, and the items appear once the queued UI callbacks run.
        /// </summary>
        private void comboGoogleCalendars_DropDownOpened(object sender, EventArgs e)
        {
            L.Debug();
            try
            {
                if ((sender as ComboBox).ItemsSource == null)
                {
                    //if we open drop down list and no item appears

                    RefreshCalendarList(DataContext as T_USER, false); //will update combo box items
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Reloads the calendars on every click; an empty login appears as an error message, not as
        /// an unhandled exception.
        /// </summary>
        private void buttonRefreshCalendars_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            try
            {
                RefreshCalendarList(DataContext as T_USER, false); //will update combo box items
            }
            catch (Exception ex)
            {
                L.Exception(ex);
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
