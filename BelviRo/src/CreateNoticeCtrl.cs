/*
 * Lets the user create a dated reminder for a case act and saves it as a T_NOTICE row. ShowDialog
 * builds the control, places it in a WELVOLORWindow with the Apply button hidden, and blocks until
 * the window closes. Apply reads the act's latest chronology entry to attach its stage and stage
 * type, then inserts the notice and submits it at once.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TelraDor;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для CreateNoticeCtrl.xaml
    /// </summary>
    public partial class CreateNoticeCtrl : UserControl, IPSKWindow
    {
        #region Private

        private T_ACT m_Act = null;
        private VeltatecDataContext m_DataContext = null;

        #endregion
        
        
        /// <summary>
        /// A null dataContext is replaced by a new context built from the stored connection string,
        /// so Apply always has a context to write to.
        /// </summary>
        public CreateNoticeCtrl(VeltatecDataContext dataContext, T_ACT act, DateTime noticeDate)
        {
            InitializeComponent();
            dateNotification.SelectedDate = noticeDate;
            m_Act = act; m_DataContext = dataContext;
            if (m_DataContext == null)
                m_DataContext = new VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString);
        }

        public static long ShowDialog(VeltatecDataContext dataContext, T_ACT act, DateTime noticeDate)
        {
            CreateNoticeCtrl ctrl = new CreateNoticeCtrl(dataContext, act, noticeDate);
            WELVOLORWindow window = new WELVOLORWindow();
            window.Title = "Создание уведомления";
            window.Icon = BitmapFrame.Create(new Uri(@"pack://application:,,,/Images/notify.png", UriKind.RelativeOrAbsolute)); 
            window.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            // Height is 95% of the screen working area; for example, a 1000-pixel working area
            // gives 950.
            window.Width = 900; window.Height = 0.95 * System.Windows.Forms.SystemInformation.WorkingArea.Height;
            window.ContentGrid.Child = ctrl;
            window.buttonApply.Visibility = Visibility.Collapsed;
            window.ShowDialog();
            // ContentObject's getter always returns 0, so this result is 0 whatever the user did.
            return ctrl.ContentObject;
        }

        #region IPSKWindow Members

        public void Apply()
        {
            // Without an act, nothing is inserted.
            if (m_Act == null) return;

            // Only the first row from the procedure is used. With no rows, instance stays null and
            // both INSTANCE and InstanceType are saved as null.
            var instance = m_DataContext.PR_GET_MAX_CHRONOLOGY(m_Act.ID).FirstOrDefault();
            long instanceType = 0;
            if (instance != null)
            {
                // A stage ID with no matching T_INSTANCE row leaves instanceType at 0.
                instanceType = m_DataContext.T_INSTANCEs.Where(inst => inst.ID == instance.InstanceID).
                    Select(inst => inst.INSTANCE_TYPE).FirstOrDefault();
            }
            // An empty date picker falls back to one day from now, and with no logged-in user the
            // USER field is 0.
            T_NOTICE notice = new T_NOTICE()
                            {
                                NoticeType = (int)NoticeType.DessionDate,
                                T_ACT = m_Act,
                                INSTANCE = instance == null ? null : (long?)instance.InstanceID,
                                InstanceType = instance == null ? null : (long?)instanceType,
                                Time = dateNotification.SelectedDate == null ? DateTime.Now.AddDays(1) : 
                                                (DateTime)dateNotification.SelectedDate,
                                IsApply = false,
                                USER = LoginCtrl.m_LoggedInUser == null ? 0 : LoginCtrl.m_LoggedInUser.ID,
                            };
            m_DataContext.T_NOTICEs.InsertOnSubmit(notice);
            m_DataContext.SubmitChanges();
        }

        public long ContentObject
        {
            get { return 0; }
            set{}
        }

        public bool IsReadySave
        {
            get { return true; }
        }

        #endregion
    }
}
