/*
 * Edits one T_USER through a data context kept for the control's whole life. Setting ContentObject
 * loads the user with that ID or, when none matches, starts a new one with user type and right ID
 * 2, then fills both password boxes and the two combo lists and binds the user as DataContext.
 * Apply copies the password, queues an insert for a new user and submits. ShowDialog sets ID -1,
 * so it edits a new user, hosts the editor in a window without its Apply button, and reports the
 * editor's ContentObject after closing.
 */
using BelleLor.Authorization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelleLor
{
    public partial class UserEditor : UserControl, IPSKWindow
    {
        private Authorization.T_USER m_Object;
        /// <summary>
        /// The user, its default type and right, and the combo lists all come from this one
        /// context, so within it each row is a single object and SubmitChanges covers every change
        /// made through the bound user.
        /// </summary>
        Authorization.AuthorizationDataContext m_DataContext = new Authorization.AuthorizationDataContext(DbSettingsCtrl.ConnectionString);
        private bool IsNew = false;

        public UserEditor()
        {
            InitializeComponent();

           
        }

        /// <summary>
        /// Only account type ID 2 lets passwords be typed; every other type disables both boxes.
        /// </summary>
        private void comboAccountType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((comboAccountType.SelectedItem as Authorization.T_USER_TYPE).ID == 2)
            {
                textPassword.IsEnabled = true;
                textPasswordRepeat.IsEnabled = true;
            }
            else
            {
                textPassword.IsEnabled = false;
                textPasswordRepeat.IsEnabled = false;
            }
        }

        public void Apply()
        {

            m_Object.PASSWORD = textPassword.Password;

            if (IsNew)
            {
                m_DataContext.T_USERs.InsertOnSubmit(m_Object);
            }

            m_DataContext.SubmitChanges();


        }

        public bool IsReadySave
        {
            get
            {
                return Validator.IsValid(this) && textPassword.Password == textPasswordRepeat.Password;
            }            
        }

        public long ContentObject
        {
            get
            {
                return m_Object != null ? m_Object.ID : 0;
            }
            set
            {
                var usersQuery = from me in m_DataContext.T_USERs
                                 where me.ID == value
                                 select me;

                // No match, as for ID -1 or 0, sets IsNew so that Apply queues an insert instead
                // of only submitting edits.
                m_Object = usersQuery.FirstOrDefault();

                if (m_Object == null)
                {
                    m_Object = new T_USER();
                    IsNew = true;

                    m_Object.T_USER_TYPE = (from qq in m_DataContext.T_USER_TYPEs where qq.ID == 2 select qq).FirstOrDefault();
                    m_Object.T_RIGHT = (from qq in m_DataContext.T_RIGHTs where qq.ID == 2 select qq).FirstOrDefault();

                }
                else
                {
                    IsNew = false;
                }

                // Both boxes start equal, so IsReadySave holds until the user makes them differ.
                textPassword.Password = m_Object.PASSWORD;
                textPasswordRepeat.Password = m_Object.PASSWORD;

                comboUserRights.ItemsSource = from right in m_DataContext.T_RIGHTs select right;
                comboAccountType.ItemsSource = from type in m_DataContext.T_USER_TYPEs select type;

                this.DataContext = m_Object;
            }
        }


        public static bool ShowDialog(out long selectedItem)
        {
            UserEditor contentEditor = new UserEditor();
            contentEditor.ContentObject = -1;

            var wnd = new WELVOLORWindow(null, null);
            wnd.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            wnd.ContentGrid.Child = contentEditor;
            wnd.buttonApply.Visibility = Visibility.Collapsed;
            var res = wnd.ShowDialog();
           
            // Read whether or not the dialog was accepted.
            selectedItem = contentEditor.ContentObject;

            
            return res.Value;         
        }


    }
}
