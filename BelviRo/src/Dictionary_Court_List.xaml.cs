/*
 * Lists the courts of one court type and, beside them, the judges of whichever court is selected,
 * reading both from the database through VeltatecDataContext. An id handed in through
 * ContentObject is only stored; the lists load when the control becomes visible. At that point a
 * judge id is first turned into its court, LoadCourts selects that court, and the resulting
 * SelectionChanged runs LoadJudges to select the judge. ShowDialog puts the control in a
 * WELVOLORWindow and, after OK, reads the same selection back through ContentObject, so
 * ContentObject must be set before the window is shown. Add, edit, remove and refresh reload the
 * court list with the court that should stay selected.
 */
using BelleLor;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Courts of one type (CourtType; 0 all types) with the judges of the selected court. Shown by
    /// DictionaryPanel, and through ShowDialog as the court or judge picker of the cards.
    /// </summary>
    public partial class Dictionary_Court_List : UserControl, IPSKWindow
    {
        /// <summary>
        /// A court or a judge as the lists show and the picker returns it.
        /// </summary>
        public class ListItem
        {
            /// <summary>
            /// Database id of the court or judge; ContentObject and ShowDialog hand this value
            /// back.
            /// </summary>
            public long Id { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// FullName and CourtTypeName are filled only for courts; judge items built in
            /// LoadJudges leave them null.
            /// </summary>
            public string FullName { get; set; }

            public string CourtTypeName { get; set; }

            /// <summary>
            /// Returns Name, so an item turned into text reads as the court or judge name.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Outcome of ShowDialog: Ok is set only when the window closed with OK; otherwise
        /// SlectedItem stays null.
        /// </summary>
        public class Result
        {
            public bool Ok { get; set; }

            /// <summary>
            /// The court chosen, or the judge in judge mode.
            /// </summary>
            public ListItem SlectedItem { get; set; }
        }

        /// <summary>
        /// Court or, in judge mode, judge selected when the lists are loaded.
        /// </summary>
        long m_SelectedId;

        /// <summary>
        /// Sets up the court grid with three columns and single selection, so at most one court is
        /// selected and LoadJudges has one court to follow.
        /// </summary>
        public Dictionary_Court_List()
        {
            InitializeComponent();
            listCourts.ElementCollection = new ObservableCollection<object>();
            listCourts.SetSourceItemType(typeof(ListItem),
                new WELVOLORColumn<ListItem>(x => x.Name, "Наименование", 0),
                new WELVOLORColumn<ListItem>(x => x.FullName, "Полное наименование", 300),
                new WELVOLORColumn<ListItem>(x => x.CourtTypeName, "Тип суда", 180));
            listCourts.ListView.SelectionMode = SelectionMode.Single;
            // Hooked here in code, so every change of the selected court reloads the judges,
            // including a selection set by LoadCourts.
            listCourts.ListView.SelectionChanged += listCourts_SelectionChanged;
            editPanel.ButtonRefresh.Visibility = Visibility.Visible;
        }

        public string Title
        {
            get { return textTitle.Text; }
            set { textTitle.Text = value; }
        }

        /// <summary>
        /// T_COURT_TYPE id the list shows (the InstanceType number of the court level); 0 shows
        /// every court.
        /// </summary>
        public int CourtType { get; set; }

        public bool IsDialogMode { get; set; }

        /// <summary>
        /// In judge mode a judge of the selected court is picked instead of the court.
        /// </summary>
        public bool IsJudgeMode { get; set; }

        /// <summary>
        /// Null when no row is selected or the selected row is not a ListItem.
        /// </summary>
        ListItem SelectedCourt
        {
            get { return listCourts.ListView.SelectedItem as ListItem; }
        }

        /// <summary>
        /// Opens the list as a picker of a court of the instance's level (all courts for the case
        /// itself and levels without courts of their own), or of a judge when selectJudge is set.
        /// On OK selectedId gets the id chosen.
        /// </summary>
        public static Result ShowDialog(ref long selectedId, InstanceType instanceType = InstanceType.Act, bool selectJudge = false)
        {
            // Starts as not OK, so a cancelled window or an exception returns Ok false and leaves
            // selectedId unchanged.
            Result result = new Result { Ok = false };
            try
            {
                Dictionary_Court_List ctrl = new Dictionary_Court_List();
                ctrl.IsDialogMode = true;
                ctrl.IsJudgeMode = selectJudge;
                // Inside the inclusive range FirstInstance to WatchSupCourt, the InstanceType
                // value is cast straight to the court type id, so those enum numbers have to equal
                // T_COURT_TYPE ids; any value outside the range gives 0.
                ctrl.CourtType = instanceType >= InstanceType.FirstInstance && instanceType <= InstanceType.WatchSupCourt ? (int)instanceType : 0;
                // Only stored in m_SelectedId here; the lists are loaded when the window shows the
                // control.
                ctrl.ContentObject = selectedId;

                WELVOLORWindow window = new WELVOLORWindow();
                window.Title = selectJudge ? "Выбор судьи" : "Выбор суда";
                window.Width = 1000;
                window.Height = 600;
                window.MinWidth = 400;
                window.MinHeight = 300;
                window.buttonApply.Visibility = Visibility.Collapsed;
                window.ContentGrid.Child = ctrl;

                if (window.ShowDialog() == true)
                {
                    // The judge in judge mode, the court otherwise; selectedId then takes the id
                    // of that same item through ContentObject.
                    result.SlectedItem = ctrl.IsJudgeMode ? ctrl.listJudges.SelectedItem as ListItem : ctrl.SelectedCourt;
                    selectedId = ctrl.ContentObject;
                    result.Ok = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions stop here, so the caller gets Ok false instead of an error.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            return result;
        }

        #region Loading

        void LoadCourts(long selectedCourtId)
        {
            // The old rows go first, so repeated loads do not duplicate courts.
            listCourts.ElementCollection.Clear();
            // Copied to a local so the query uses this value. 0 turns the type filter off; for
            // example, CourtType 2 keeps only courts with COURT_TYPE 2.
            int courtType = CourtType;
            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                // Courts marked IsRemoved are left out, and the rest are sorted by TITLE.
                var courts = dc.T_COURTs.Where(x => !x.IsRemoved && (courtType == 0 || x.COURT_TYPE == courtType))
                    .OrderBy(x => x.TITLE)
                    .Select(x => new ListItem { Id = x.ID, Name = x.TITLE, FullName = x.FullName, CourtTypeName = x.T_COURT_TYPE.NAME })
                    .ToList();
                foreach (ListItem court in courts)
                {
                    listCourts.ElementCollection.Add(court);
                    // Selecting inside the loop raises SelectionChanged at once, so LoadJudges
                    // runs for this court. An id that matches no court leaves the grid without a
                    // selection.
                    if (court.Id == selectedCourtId)
                        listCourts.ListView.SelectedItem = court;
                }
            }
        }

        void LoadJudges(long selectedJudgeId)
        {
            // Cleared first, so with no court selected the judges list stays empty.
            listJudges.ItemsSource = null;
            ListItem court = SelectedCourt;
            if (court == null)
                return;
            // Copied to a local so the query captures the id rather than the item.
            long courtId = court.Id;
            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                var judges = dc.T_JUDGEs.Where(x => !x.IsRemoved && x.CourtId == courtId)
                    .OrderBy(x => x.Name)
                    .Select(x => new ListItem { Id = x.ID, Name = x.Name })
                    .ToList();
                listJudges.ItemsSource = judges;
                // Selects the judge with the given id among this court's judges. An id from
                // another court, or 0, finds none and leaves nothing selected.
                listJudges.SelectedItem = judges.Where(x => x.Id == selectedJudgeId).FirstOrDefault();
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs on each showing, so reopening the control reloads both lists; hiding does
            // nothing.
            if (!IsVisible)
                return;
            try
            {
                // Outside judge mode, the stored id already is the court to select.
                long courtId = m_SelectedId;
                if (IsJudgeMode && m_SelectedId > 0)
                {
                    // The judge given is shown among the judges of their court.
                    long judgeId = m_SelectedId;
                    // A judge that is missing or has no court gives 0, so no court is selected.
                    // For example, judge 15 of court 3 gives courtId 3: court 3 is selected, and
                    // LoadJudges then selects judge 15.
                    using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                        courtId = dc.T_JUDGEs.Where(x => x.ID == judgeId).Select(x => x.CourtId).FirstOrDefault() ?? 0;
                }
                LoadCourts(courtId);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void listCourts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // In judge mode, every court change tries to reselect the stored judge, which only
                // matches in that judge's own court. Court mode passes 0 and picks no judge.
                LoadJudges(IsJudgeMode ? m_SelectedId : 0);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        #endregion

        #region Editing

        /// <summary>
        /// Opens the court card (0: a new court of this list's type) and reselects the court.
        /// </summary>
        void EditCourt(long id)
        {
            Dictionary_Court ctrl = new Dictionary_Court();
            // A new court made in the card takes this list's type.
            ctrl.CourtType = CourtType;
            WELVOLORWindow window = new WELVOLORWindow();
            window.Title = "Суд";
            window.Width = 600;
            window.Height = 500;
            window.buttonApply.Visibility = Visibility.Collapsed;
            window.ContentGrid.Child = ctrl;
            ctrl.ContentObject = id;

            // On OK the list reloads with the id the card reports selected, so an added or edited
            // court stays selected.
            if (window.ShowDialog() == true)
                LoadCourts(ctrl.ContentObject);
        }

        private void editPanel_AddClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // 0 opens the card for a new court.
                EditCourt(0);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanel_EditClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ListItem court = SelectedCourt;
                if (court != null)
                    EditCourt(court.Id);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Removal marks the court IsRemoved; cards that name it keep it.
        /// </summary>
        private void editPanel_RemoveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ListItem court = SelectedCourt;
                if (court == null)
                    return;
                // Only an explicit Yes removes the court; No and Cancel both leave it.
                if (WELVOLORMessageBox.Show(this, "Вы уверены, что хотите удалить: " + court.Name, MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                long courtId = court.Id;
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    T_COURT entity = dc.T_COURTs.Where(x => x.ID == courtId).FirstOrDefault();
                    // With no row for this id, nothing is changed and the list is not reloaded.
                    if (entity == null)
                        return;
                    entity.IsRemoved = true;
                    dc.SubmitChanges();
                }
                // Reloads without carrying a selection over; the removed court drops out because
                // removed courts are filtered in LoadCourts.
                LoadCourts(0);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanel_RefreshClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ListItem court = SelectedCourt;
                // Keeps the selected court selected across the reload; with none selected, no
                // selection is carried.
                LoadCourts(court != null ? court.Id : 0);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void listCourts_ElementDoubleClick(object sender, MouseButtonEventArgs e, object item)
        {
            // In the court picker a double-click chooses the court when one is selected. In judge
            // mode, and outside a dialog, it opens the court card instead.
            if (IsDialogMode && !IsJudgeMode)
            {
                if (IsReadySave)
                    WELVOLORWindow.ApplyWindow(this);
            }
            else
                editPanel_EditClick(sender, e);
        }

        private void listJudges_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Judges are chosen by double-click only in the judge picker.
            if (IsDialogMode && IsJudgeMode && IsReadySave)
                WELVOLORWindow.ApplyWindow(this);
        }

        #endregion

        #region IPSKWindow

        /// <summary>
        /// Nothing is saved here: the picker's choice is read through ContentObject after the
        /// window closes.
        /// </summary>
        public void Apply()
        {
        }

        public bool IsReadySave
        {
            // Judge mode needs a selected judge; otherwise a court must be selected.
            get { return IsJudgeMode ? listJudges.SelectedItem != null : SelectedCourt != null; }
        }

        /// <summary>
        /// The court selected (in judge mode, the judge), 0 when none is.
        /// </summary>
        public long ContentObject
        {
            get
            {
                // Reads the live selection, so the id set earlier comes back only if that item is
                // still selected.
                ListItem item = IsJudgeMode ? listJudges.SelectedItem as ListItem : SelectedCourt;
                return item != null ? item.Id : 0;
            }
            set
            {
                m_SelectedId = value;
            }
        }

        #endregion
    }
}
