/*
 * Shows the logged-in user's notices in a ListViewExt table, either active (not yet applied) or
 * archived (applied), and lets the user open and apply them. Init replaces the list control, sets
 * the header and buttons for the mode, stores the mode and calls DrawNotice. DrawNotice builds the
 * columns and fills the rows from GetNotice. GetNotice collects the employee ids whose cases the
 * user may see and turns matching T_NOTICE rows into NoticeElement objects. Applying one notice or
 * all of them writes IsApply, the user and the time to the database, then calls DrawNotice again
 * so the list shows the new state.
 */
using BelviRo.Views;
using TelraDor;
using WELVOLOR.Core;
using BelleLor;
using System;
using Caliburn.Micro;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq;
using System.Linq.Expressions;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for ViewNoticeList.xaml
    /// </summary>
    public partial class ViewNoticeList : UserControl
    {
        /// <summary>
        /// Created in Init rather than by the XAML, and null until then; the view, apply and redraw
        /// methods all read it, so Init must run before them.
        /// </summary>
        private ListViewExt ListViewExtNotice;

        public ViewNoticeList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Режим списка: активные/архивные
        /// </summary>
        private ViewNoticeType m_ViewNoticeType = ViewNoticeType.ActiveNotice;
        /// <summary>
        /// Инициализация списка уведомлений
        /// </summary>
        public void Init(ViewNoticeType noticeType)
        {
            // Пересоздаем х.з. почему?
            if (ListViewExtNotice != null)
                ListViewExtNotice.MouseDoubleClick -= ListViewExtNotice_MouseDoubleClick;
            // The old control's double-click handler is detached before replacement, so the
            // discarded instance no longer calls ViewNoticeAdv.
            ListViewExtNotice = new ListViewExt();
            ListViewExtNotice.MouseDoubleClick += ListViewExtNotice_MouseDoubleClick;

            // Assigning Border.Child swaps the displayed list for the newly created one.
            Border.Child = ListViewExtNotice;
            
            //указываем специфичные параметры окна просмотра
            switch (noticeType)
            {
                // Active mode shows the apply buttons and legend panels; archive mode collapses
                // them, since archived notices are already applied.
                case ViewNoticeType.ActiveNotice:
                    this.lHeader.Content = "Активные уведомления";
                    ButtonApplyNotice.Visibility = System.Windows.Visibility.Visible;
                    ButtonApplyAllNotice.Visibility = System.Windows.Visibility.Visible;
                    spLegentNew.Visibility = System.Windows.Visibility.Visible;
                    spLegentOld.Visibility = System.Windows.Visibility.Visible;
                    break;
                case ViewNoticeType.ArhiveNotice:
                    this.lHeader.Content = "Архивные уведомления";
                    ButtonApplyNotice.Visibility = System.Windows.Visibility.Collapsed;
                    ButtonApplyAllNotice.Visibility = System.Windows.Visibility.Collapsed;
                    spLegentNew.Visibility = System.Windows.Visibility.Collapsed;
                    spLegentOld.Visibility = System.Windows.Visibility.Collapsed;                    
                    break;
            }
            
            // Stored before DrawNotice, which reads m_ViewNoticeType to pick the columns and the
            // query mode.
            m_ViewNoticeType = noticeType;

            DrawNotice();
        }

        /// <summary>
        /// Double-click takes the same path as the menu item and the view button: open the selected
        /// notice.
        /// </summary>
        private void ListViewExtNotice_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ViewNoticeAdv();
        }

        /// <summary>
        /// Пересоздать список уведомлений
        /// </summary>
        void DrawNotice()
        {
            // Any failure while building or loading is logged and shown in a message box, not
            // passed to the caller.
            try
            {
                //Создание вьюшки
                ListViewExtNotice.ElementCollection = new System.Collections.ObjectModel.ObservableCollection<object>();
                // Header captions are keyed by property name, while widths and converters are
                // keyed by column index: index 0 is DateTime, 140 wide and formatted by
                // DateConverter. The archive layout inserts WhoApply at index 1, so its width map
                // covers four columns.
                if (m_ViewNoticeType == ViewNoticeType.ActiveNotice)
                {
                    ListViewExtNotice.SetSourceItemType(
                    typeof(NoticeElement),
                    new Dictionary<string, string>
                    {
                        {"DateTime","Дата уведомления"},
                        {"ActName","Номер дела"},
                        {"InstanceName","Инстанция"},
                        {"Text","Текст уведомления"},
                    },
                    new Dictionary<int, double> { { 0, 140 }, { 1, 120 }, { 2, 120 } },
                    new Dictionary<int, IValueConverter> { { 0, new DateConverter() } },
                    new List<int> { 0 });
                }
                else
                {
                    //Архивные уведомления
                    ListViewExtNotice.SetSourceItemType(
                    typeof(NoticeElement),
                    new Dictionary<string, string>
                    {
                        {"DateTime","Дата принятия"},
                        {"WhoApply","Кем принято"},
                        {"ActName","Номер дела"},
                        {"InstanceName","Инстанция"},
                        {"Text","Текст уведомления"},
                    },
                    new Dictionary<int, double> { { 0, 140 }, { 1, 120 }, { 2, 120 }, { 3, 120 } },
                    new Dictionary<int, IValueConverter> { { 0, new DateConverter() } },
                    new List<int> { 0 });
                }


                // Becomes true once at least one notice is added; it stays false when the query
                // returns nothing.
                bool a = false;
                //Делаем заполнение вьюшки значениями свойств классов
                var not = GetNotice(m_ViewNoticeType);
                foreach (var item in not)
                {
                    a = true;
                    ListViewExtNotice.ElementCollection.Add(item);
                }
                //Если нет активных уведомлений - меняем стартовое окно
                if (m_ViewNoticeType == ViewNoticeType.ActiveNotice)
                {
                    // Only active mode updates the main view model's IsExistActiveNotice. For
                    // example, zero active notices sets it to false.
                    MainWindowView.WindowView.ViewModel.IsExistActiveNotice = a;
                }

            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Получить список уведомлений
        /// </summary>
        public static List<NoticeElement> GetNotice(ViewNoticeType noticeType)
        {
            // Exceptions are logged and rethrown, so DrawNotice's handler is the one that shows
            // them.
            try
            {
                //поиск активных уведомлений для заполнения формы - типа sql запрос с join 
                IQueryable<T_NOTICE> quer = null;                
                using (var db = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var executorIds = new List<long> { };
                    // When LoggedInUserId is 0, an empty list is returned without running the
                    // notice query.
                    if (AccessControl.LoggedInUserId == 0)
                        return new List<NoticeElement>();

                    var executor = db.T_USERs.Where(x => x.ID == AccessControl.LoggedInUserId).FirstOrDefault();
                    // Also returns an empty list when the user record is missing or has no
                    // EmploeeId.
                    if (executor == null || executor.EmploeeId == null)
                        return new List<NoticeElement>();

                    // Starts with the user's own employee id. An access grant to one employee adds
                    // that id, and a grant to a department adds every employee id in that
                    // department; duplicates do not change the Contains checks below.
                    executorIds = new List<long> { (long)executor.EmploeeId };
                    foreach (var acc in executor.T_MINISTRY_EMPLOYEE.T_EMPLOEE_CASE_ACCESSes)
                    {
                        if (acc.AccessEmploeeId != null)
                            executorIds.Add((long)acc.AccessEmploeeId);
                        else if (acc.AccessDepartmentId != null)
                            executorIds.AddRange(acc.T_MINISTRY_DEPARTMENT.T_MINISTRY_EMPLOYEEs.Select(x => x.ID));
                    }

                    // Time comparisons use the database's system date, not the local clock.
                    DateTime dtNow = db.GetSystemDate();

                    // IsApply must be true for archive and false for active, and the act must be
                    // in CaseState.Active. A Time with year 1800 is matched by month and day only:
                    // with Day 3 it appears through day 10 of the current month, in any year.
                    // Other notices appear once their Time is at or before now. The second Where
                    // keeps notices where any executor id is the major, previous major or a linked
                    // employee of the act, reached directly or through the instance.
                    quer = db.T_NOTICEs
                        .Where(i => i.IsApply == (noticeType != ViewNoticeType.ActiveNotice) 
                            && i.T_ACT.ACT_STATE == (int)CaseState.Active 
                            && (i.Time.Year != 1800 ? i.Time <= dtNow : i.Time.Month == dtNow.Month && i.Time.Day + 7 >= dtNow.Day))
                        .Where(x =>
                             (x.T_INSTANCE.T_ACT.MajorEmloee != null && executorIds.Contains(x.T_INSTANCE.T_ACT.MajorEmloee.Value)) ||
                             (x.T_INSTANCE.T_ACT.PreviousMajorEmploee != null && executorIds.Contains(x.T_INSTANCE.T_ACT.PreviousMajorEmploee.Value)) ||
                             x.T_INSTANCE.T_ACT.T_MINEMPLOYEE_ACTs.Select(y => y.MINISTRY_EMPLOYEE.Value).Any(y => executorIds.Contains(y)) ||
                             (x.T_ACT.MajorEmloee != null && executorIds.Contains(x.T_ACT.MajorEmloee.Value)) ||
                             (x.T_ACT.PreviousMajorEmploee != null && executorIds.Contains(x.T_ACT.PreviousMajorEmploee.Value)) ||
                             x.T_ACT.T_MINEMPLOYEE_ACTs.Select(y => y.MINISTRY_EMPLOYEE.Value).Any(y => executorIds.Contains(y)));
                    // Archive results are capped at 1000 rows.
                    if (noticeType == ViewNoticeType.ArhiveNotice)
                    {
                        quer = quer.Take(1000);
                    }

                    // IsApply comes from the requested mode rather than the row; WhoApply is the
                    // login of the user recorded as having applied the notice.
                    return quer.Select(x => new NoticeElement
                    {
                        ActName = x.T_ACT.NUMBER,
                        DateTime = x.Time,
                        Text = x.T_NOTICE_TYPE.Text,
                        InstanceName = x.T_INSTANCE.T_INSTANCE_TYPE.NAME,
                        WhoApply = x.T_USER.LOGIN,
                        IsApply = noticeType != ViewNoticeType.ActiveNotice,
                        ID = x.ID
                    }).ToList();
                }//using(db)
            }
            catch (Exception ex) { L.Exception(ex); throw; }
        }

        /// <summary>
        /// Просмотр уведомления по выбранной записи
        /// </summary>
        private void ViewNoticeAdv()
        {
            // With no selection the method returns without opening a dialog.
            NoticeElement currNoticeElem = (NoticeElement)ListViewExtNotice.ListView.SelectedItem;
            if (currNoticeElem == null)
                return;

            ViewNotice vView = new ViewNotice();
            // The dialog receives only the notice ID through ContentObject.
            vView.ContentObject = currNoticeElem.ID;
            WELVOLORWindow wView = new WELVOLORWindow();
            wView.Title = "Уведомление";
            wView.SizeToContent = SizeToContent.WidthAndHeight;
            wView.buttonOK.Content = "Принять";
            // The OK button, relabelled "Принять", is offered only in active mode; archive mode
            // leaves just Cancel.
            if (m_ViewNoticeType == ViewNoticeType.ActiveNotice)
                wView.buttonOK.Visibility = System.Windows.Visibility.Visible;
            else
                wView.buttonOK.Visibility = System.Windows.Visibility.Collapsed;
            wView.buttonCancel.Visibility = System.Windows.Visibility.Visible;
            wView.buttonApply.Visibility = System.Windows.Visibility.Collapsed;
            wView.buttonClose.Visibility = System.Windows.Visibility.Collapsed;
            wView.ContentGrid.Child = vView;
            // Confirming the dialog applies the notice; ViewNoticeApply reads the list selection
            // again rather than taking this element.
            if (wView.ShowDialog().Value)
            {
                //Применение текущей записи
                ViewNoticeApply();
            }
        }

        private void MenuItemView_Click(object sender, RoutedEventArgs e)
        {
            this.ViewNoticeAdv();
        }

        private void ButtonViewNotice_Click(object sender, RoutedEventArgs e)
        {
            this.ViewNoticeAdv();
        }

        private void ButtonApplyNotice_Click(object sender, RoutedEventArgs e)
        {
            //Применение текущей записи
            ViewNoticeApply();
        }

        /// <summary>
        /// применение текущей записи в списке
        /// </summary>
        private void ViewNoticeApply()
        {
            // The selection is read with as, so an empty selection or an item that is not a
            // NoticeElement is ignored.
            NoticeElement currNoticeElem = ListViewExtNotice.ListView.SelectedItem as NoticeElement;
            if (currNoticeElem == null)
                return;
            
            using (VeltatecDataContext db = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                // The notice is reloaded by ID in a new context so the changes below are tracked
                // and written by SubmitChanges.
                var notyce = db.T_NOTICEs.Where(n => n.ID == currNoticeElem.ID).FirstOrDefault();
                if (notyce == null)
                    return;
                
                // IsApply =  true -  применен не обновляемым пользователем
                // IsApply =  t_user.ID - применен обновляемым пользователем
                notyce.IsApply = true;
                // Without a logged-in user the lookup uses id -1, and T_USER is set to whatever
                // FirstOrDefault returns, possibly null.
                long idLoginUser =LoginCtrl.m_LoggedInUser==null?(-1): LoginCtrl.m_LoggedInUser.ID;
                notyce.T_USER = db.T_USERs.Where(u=>u.ID == idLoginUser).FirstOrDefault();
                // Time is overwritten with the local time of applying; the archive list shows this
                // value as "Дата принятия".
                notyce.Time = DateTime.Now;
                db.SubmitChanges();
            }

            // Redraws so the applied notice leaves the active list and IsExistActiveNotice is
            // recalculated.
            DrawNotice();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs only when the control becomes visible. ReadWrite rights show the apply button
            // and other rights collapse it; with no logged-in user its visibility is left as Init
            // set it.
            if (!this.IsVisible) return;
            if (LoginCtrl.m_LoggedInUser != null) {
                if (LoginCtrl.m_LoggedInUser.RIGHTS.Value == (int)UsersCtrl.UserRight.ReadWrite)
                {
                    this.ButtonApplyNotice.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.ButtonApplyNotice.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        private void ButtonApplyAllNotice_Click(object sender, RoutedEventArgs e)
        {
            this.ApplyAllNotices();
        }
        private void ApplyAllNotices()
        {
            // Does nothing when the list is null or empty; otherwise the confirmation message
            // includes the notice count.
            if (ListViewExtNotice.ElementCollection == null
                || ListViewExtNotice.ElementCollection.Count == 0)
                return;

            if (WELVOLORMessageBox.Show("Вы уверены, что хотите принять все уведомления? \nВсего уведомлений:" + 
                ListViewExtNotice.ElementCollection.Count.ToString(), "Все уведомления", MessageBoxButton.YesNo,MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            // Each notice is loaded and saved in its own data context with its own SubmitChanges.
            // A notice no longer found in the database is skipped.
            foreach (var i in ListViewExtNotice.ElementCollection)
            {
                NoticeElement currNoticeElem = i as NoticeElement;
                if (currNoticeElem == null)
                    continue;

                using (VeltatecDataContext db = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var notyce = db.T_NOTICEs.Where(n => n.ID == currNoticeElem.ID).FirstOrDefault();
                    if (notyce == null)
                    {
                        continue;
                    }

                    // IsApply =  true -  применен не обновляемым пользователем
                    // IsApply =  t_user.ID - применен обновляемым пользователем
                    notyce.IsApply = true;
                    notyce.Time = DateTime.Now;
                    long idLoginUser = LoginCtrl.m_LoggedInUser == null ? (-1) : LoginCtrl.m_LoggedInUser.ID;
                    notyce.T_USER = db.T_USERs.Where(u => u.ID == idLoginUser).FirstOrDefault();
                    db.SubmitChanges();
                }                
            }
            // One redraw after the loop refreshes the list and the active-notice flag.
            DrawNotice();
        }
    }
}
