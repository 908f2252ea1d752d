/*
 * Manages user accounts in listUsers. LoadList fills the list from the database whenever the
 * control becomes visible. Add and edit open a UserEditor in a modal window and reload the list
 * afterwards. Remove deletes the user and its role bindings through the shared m_DataContext. When
 * InstantSubmit is true the deletion is saved at once; otherwise Apply saves it later.
 */
using BelleLor.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BelleLor
{
    public partial class UsersCtrl : UserControl, IPSKWindow
    {
        /// <summary>
        /// LoadList replaces this context on every load. Deletions queued on the previous context
        /// and not yet submitted are lost when it is replaced.
        /// </summary>
        private AuthorizationDataContext m_DataContext = new AuthorizationDataContext(DbSettingsCtrl.ConnectionString);
        private bool m_ListUsersInitialized = false;

        public UsersCtrl()
        {
            InstantSubmit = true;
            InitializeComponent();
            listUsers.ElementCollection = new System.Collections.ObjectModel.ObservableCollection<object>();
            // UserRightsConverter and AccountTypeConverter are registered under keys 1 and 2, the
            // positions of RIGHTS and TYPE in the header map.
            listUsers.SetSourceItemType(typeof(T_USER),
                new Dictionary<string, string> { { "LOGIN", "Логин" }, { "RIGHTS", "Права" }, { "TYPE", "Тип учётной записи" } },
                new Dictionary<int, double> { { 0, 120 }, { 1, 120 }, { 2, 220 } },
                new Dictionary<int, IValueConverter> { { 1, new UserRightsConverter() }, { 2, new AccountTypeConverter() } });
        }
        private enum ACTION
        {
            ADD,
            EDIT,
            REMOVE
        }

        public enum AccountType
        {
            Domain=1,
            Internal=2
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            Action(ACTION.EDIT);
        }

        private void editPanel_AddClick(object sender, RoutedEventArgs e)
        {
            Action(ACTION.ADD);
        }

        private void editPanel_RemoveClick(object sender, RoutedEventArgs e)
        {

            Action(ACTION.REMOVE);
        }

        /// <summary>
        /// The constructor sets this to true. While it stays true, each removal calls SubmitChanges
        /// immediately.
        /// </summary>
        public bool InstantSubmit { get; set; }

        /// <summary>
        /// REMOVE returns before the dialog is built into view. ADD and EDIT show the editor and
        /// reload the list only on a true result.
        /// </summary>
        private void Action(ACTION act)
        {
            WELVOLORWindow window = new WELVOLORWindow();
            UserEditor userEditor = new UserEditor();
            T_USER user = null;

            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.ContentGrid.Child = userEditor;

            switch (act)
            {
                case ACTION.ADD:
                    window.Title = "Добавление учётной записи:";
                    window.buttonApply.Visibility = Visibility.Collapsed;
                    break;
                case ACTION.EDIT:
                    // If no row is selected, user stays null. The editor then opens with -1, just
                    // as it does for an add.
                    user = listUsers.ListView.SelectedItem as T_USER;
                    window.Title = "Редактирование учётной записи:";
                    break;
                case ACTION.REMOVE:
                    user = listUsers.ListView.SelectedItem as T_USER;
                    if (user == null)
                        return;
                    // The login is trimmed before comparing, so a padded value such as "admin   "
                    // is still protected.
                    if (user.LOGIN.Trim() == "admin")
                    {
                        WELVOLORMessageBox.Show("Эта учётная запись не может быть удалена", "Удаление учётной записи", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    if (WELVOLORMessageBox.Show("Вы уверены, что хотите удалить учётную запись " + user.LOGIN.Trim() + "?", "Удаление учётной записи", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        return;

                    var users = from m in m_DataContext.T_USERs
                                where m.ID == user.ID
                                select m;
                    foreach (var u in users)
                    {
                        // Each role binding of the user is queued for deletion together with the
                        // user row.
                        foreach (var bind in u.T_BIND_USER_ROLEs)
                        {
                            m_DataContext.T_BIND_USER_ROLEs.DeleteOnSubmit(bind);
                        }
                        m_DataContext.T_USERs.DeleteOnSubmit(u);
                        if (InstantSubmit)
                        {
                            m_DataContext.SubmitChanges();
                        }
                        // Only the first row with this ID is processed.
                        break;
                    }

                    // The entry leaves the list even when InstantSubmit is false and nothing has
                    // been written yet.
                    listUsers.ElementCollection.Remove(user);
                    return;
            }

            // After the dialog closes, the editor's ContentObject is passed to LoadList as the ID
            // of the row to reselect.
            if (user != null)
                userEditor.ContentObject = user.ID;
            else
                userEditor.ContentObject = -1;

            bool? result = window.ShowDialog();
            if (result.Value)
                LoadList(userEditor.ContentObject);
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            if (!this.IsVisible)
                return;

            // Each time the control becomes visible the list is rebuilt. The value 0 selects a row
            // only if some user has ID 0.
            LoadList(0);
        }

        private void LoadList(long selectID)
        {
            listUsers.ElementCollection.Clear();
            // This context is built from WELVOLORSettings rather than DbSettingsCtrl. All rows
            // loaded here are tracked by it, including the row that a later removal deletes.
            m_DataContext = new AuthorizationDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
            var query = from m in m_DataContext.T_USERs
                        select m;

            foreach (var m in query)
            {
                listUsers.ElementCollection.Add(m);
                // The row whose ID equals selectID is selected. If no row matches, nothing is
                // selected.
                if (selectID == m.ID)
                    listUsers.ListView.SelectedItem = m;
            }
        }



        /// <summary>
        /// Submits whatever is pending on the current context, such as removals made while
        /// InstantSubmit is false.
        /// </summary>
        public void Apply()
        {
            if (m_DataContext != null)
                m_DataContext.SubmitChanges();
        }


        public bool IsReadySave
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// The getter always returns 0 and the setter discards the value.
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
    }
}
