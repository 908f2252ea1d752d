/*
 * Shows and edits the judges bound to a case instance or to a hearing in the court session
 * chronology. Refresh loads the stored bindings through GetItems and merges in the rows already in
 * the list. Add and Remove change only the in-memory list, and the database changes only when a
 * caller runs Apply, which compares the list with the stored binding rows and inserts or deletes
 * rows. Add and Apply throw when InstanceId and ChronologyId are both null, while Refresh with
 * both null loads judges without any instance or hearing filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TelraDor;
using BelleLor;

namespace BelviRo.Dictionaries.SubControls
{
    public partial class JudgeListCtrl : UserControl
    {
        public JudgeListCtrl()
        {
            InitializeComponent();

            // An empty collection is set at once so that the Add, Remove and Refresh handlers can
            // cast and search the list before any data has been loaded.
            listJudges.ElementCollection = new ObservableCollection<object>();

            listJudges.SetSourceItemType(typeof(JudgeItem), new List<BelleLor.WELVOLORColumn> {
                new BelleLor.WELVOLORColumn<JudgeItem>(x => x.FIO, "Ф.И.О. судьи", 150) { IsFieldNameSearchable = true },
                new BelleLor.WELVOLORColumn<JudgeItem>(x => x.Code, "Шифр судьи", 150) { IsFieldNameSearchable = true },
                new BelleLor.WELVOLORColumn<JudgeItem>(x => x.JudgePhoneNumber, "Телефон судьи", 150) { IsFieldNameSearchable = true },
                new BelleLor.WELVOLORColumn<JudgeItem>(x => x.DepartmentPhoneNumber, "Телефон отделения", 150) { IsFieldNameSearchable = true },
                new BelleLor.WELVOLORColumn<JudgeItem>(x => x.CourtName, "Наименование суда", 150) { IsFieldNameSearchable = true }
            });
            // Extended selection lets several judges be picked at once, and the Remove handler
            // drops every selected row.
            listJudges.ListView.SelectionMode = System.Windows.Controls.SelectionMode.Extended;
            editPanel.Tag = "norights";

            editPanel.ButtonRefresh.Click += ButtonRefresh_Click;
            editPanel.ButtonAdd.Click += ButtonAdd_Click;
            editPanel.ButtonRemove.Click += ButtonRemove_Click;
            // Edit is hidden and gets no handler, so a row is changed only by removing it and
            // adding another.
            editPanel.ButtonEdit.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Removes the selected judges from the shown list only; their stored bindings are deleted
        /// later, when Apply runs.
        /// </summary>
        private void ButtonRemove_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try {
                // The selection is copied with ToList first, so the loop does not walk the live
                // SelectedItems while each removal shrinks it.
                listJudges.ListView.SelectedItems.Cast<JudgeItem>().ToList().ForEach(x => listJudges.ElementCollection.Remove(x));
            }
            catch (Exception ex) {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Opens the court dictionary dialog with InstanceType, and when the user confirms, appends
        /// the chosen judge as a new row; no binding is written until Apply.
        /// </summary>
        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try {
                // Binding needs an owner, so at least one of the two ids must be set before a
                // judge can be added.
                if (InstanceId == null && ChronologyId == null) throw new ApplicationException("InstanceId == null && ChronologyId == null");
                // InstanceType is required here only because the dialog needs its value; Refresh
                // and Apply do not read it.
                if (InstanceType == null) throw new ApplicationException("InstanceType == null");

                using (var dc = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString)) {
                    long judgeId = 0;
                    // A dialog that is not confirmed leaves the list unchanged.
                    if (!Dictionary_Court_List.ShowDialog(ref judgeId, InstanceType.Value, true).Ok) {
                        return;
                    }

                    // Duplicates are checked by Id: if judge 42 is already shown, picking 42 again
                    // adds nothing.
                    if (listJudges.ElementCollection.Cast<JudgeItem>().Any(x => x.Id == judgeId)) return;

                    // The row is filled with the same fields GetItems produces, including the full
                    // name of the judge's court.
                    var item = dc.T_JUDGEs
                        .Where(j => j.ID == judgeId)
                        .Select(j => new JudgeItem {
                            Code = j.Code,
                            CourtName = j.T_COURT.FullName,
                            DepartmentPhoneNumber = j.DepartmentPhone,
                            FIO = j.Name,
                            Id = j.ID,
                            JudgePhoneNumber = j.JudgePhone
                        }).FirstOrDefault();

                    listJudges.ElementCollection.Add(item);
                }
            }
            catch (Exception ex) {
                L.Exception(ex, "General exception");
                BelleLor.WELVOLORMessageBox.ShowException(ex);
            }
            finally {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void ButtonRefresh_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try {
                // Refresh rethrows its errors, so the message is shown here.
                Refresh();
            }
            catch (Exception ex) {
                L.Exception(ex, "General exception");
                BelleLor.WELVOLORMessageBox.ShowException(ex);
            }
            finally {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// When set, GetItems filters by this instance and Apply works on the instance's own
        /// bindings; null means no instance filter.
        /// </summary>
        public long? InstanceId { get; set; }

        /// <summary>
        /// Filters GetItems by hearing; Apply uses it as the binding owner only when InstanceId is
        /// null.
        /// </summary>
        public long? ChronologyId { get; set; }

        public InstanceType? InstanceType { get; set; }

        /// <summary>
        /// Rebuilds the list from the database and keeps unsaved rows, so a judge added but not
        /// applied survives a refresh, while a judge removed from the list but still bound in the
        /// database shows up again.
        /// </summary>
        public void Refresh()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try {
                using (VeltatecDataContext dc = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString)) {
                    List<JudgeItem> items = GetItems(dc);

                    // Current rows whose Id is not among the stored judges are appended after
                    // them, so stored judges keep their fresh data and each Id appears once.
                    foreach (var item in listJudges.ElementCollection.Cast<JudgeItem>()) {
                        if (items.Any(x => x.Id == item.Id)) continue;
                        items.Add(item);
                    }

                    ObservableCollection<object> oc = new ObservableCollection<object>();
                    foreach (var item in items) {
                        oc.Add(item);
                    }

                    // The old collection is replaced as a whole rather than edited row by row.
                    listJudges.ElementCollection = oc;
                }
            }
            catch (Exception ex) {
                L.Exception(ex, "General exception");
                // Errors are logged and rethrown, leaving their display to the caller.
                throw;
            }
            finally {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Returns the judges that are not marked removed and have at least one binding matching
        /// the current InstanceId and ChronologyId.
        /// </summary>
        private List<JudgeItem> GetItems(VeltatecDataContext dc)
        {
            L.Debug("");
            L.Debug("Enter method: dc={0}", dc);
            try {
                if (dc == null) {
                    L.Error("dc is null");
                    throw new ArgumentNullException("dc");
                }

                // -1 stands for "no filter" in the query, so a null id turns its condition off.
                long instanceId = InstanceId == null ? -1 : InstanceId.Value;
                long chronologyId = ChronologyId == null ? -1 : ChronologyId.Value;

                // The inner join yields one row per binding, and Distinct runs in SQL over the
                // projected columns; for example, a judge bound to instance 5 directly and again
                // through hearing 12 of instance 5 gives two joined rows but one item.
                return dc.T_JUDGEs
                    .SelectMany(j => j.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies, (j, b) => new { j, b })
                    .Where(h => h.j.IsRemoved == false && (instanceId == -1 ||
                        (h.b.InstanceId == instanceId || h.b.T_COURT_SESSION_CHRONOLOGY.INSTANCE == instanceId)) &&
                    (chronologyId == -1 || h.b.ChronologyId == chronologyId))
                    .Select(x =>
                        new JudgeItem {
                            Id = x.j.ID,
                            Code = x.j.Code,
                            CourtName = x.j.T_COURT.FullName,
                            DepartmentPhoneNumber = x.j.DepartmentPhone,
                            FIO = x.j.Name,
                            JudgePhoneNumber = x.j.JudgePhone
                        }).Distinct().ToList();
            }
            catch (Exception ex) {
                L.Exception(ex, "General exception");
                throw;
            }
            finally {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Saves the judges shown as the bindings of the card's instance (or, when InstanceId is
        /// null, of the hearing ChronologyId): judges not yet bound get a binding, and the bindings of judges
        /// removed from the list are deleted. Bindings through the instance's hearings are the
        /// hearings' own and are neither added nor deleted here.
        /// </summary>
        public void Apply()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try {
                // With no owner there is nothing to compare the list against, so Apply refuses to
                // run.
                if (InstanceId == null && ChronologyId == null) throw new ApplicationException("InstanceId == null && ChronologyId == null");

                using (var dc = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString)) {
                    var shown = listJudges.ElementCollection.Cast<JudgeItem>().Select(x => x.Id).ToList();
                    // Only the bindings that belong directly to the owner are candidates for
                    // deletion: instance bindings without a hearing, or hearing bindings without
                    // an instance.
                    var bound = InstanceId != null
                        ? dc.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Where(b => b.InstanceId == InstanceId && b.ChronologyId == null).ToList()
                        : dc.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Where(b => b.ChronologyId == ChronologyId && b.InstanceId == null).ToList();
                    // In instance mode, this collects the judges already bound through any hearing
                    // of the instance, so they are not bound a second time at the instance level.
                    var boundInHearings = InstanceId == null ? new List<long?>()
                        : dc.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Where(b => b.ChronologyId != null && (b.InstanceId == InstanceId || b.T_COURT_SESSION_CHRONOLOGY.INSTANCE == InstanceId)).Select(b => b.JudgeId).ToList();

                    // Owned bindings with no judge, or whose judge is no longer shown, are
                    // deleted.
                    dc.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.DeleteAllOnSubmit(bound.Where(b => b.JudgeId == null || !shown.Contains(b.JudgeId.Value)));
                    // Example for instance 7: owned bindings {1, 2}, judge 3 bound through a
                    // hearing, list {2, 3, 4}; binding 1 is deleted, 4 is inserted, and 2 and 3
                    // are left as they are.
                    dc.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.InsertAllOnSubmit(shown
                        .Where(id => !bound.Any(b => b.JudgeId == id) && !boundInHearings.Contains(id))
                        .Select(id => new T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY { JudgeId = id, InstanceId = InstanceId, ChronologyId = InstanceId == null ? ChronologyId : null }));
                    // Deletions and insertions are sent together in this single submit.
                    dc.SubmitChanges();
                }
            }
            catch (Exception ex) {
                L.Exception(ex, "General exception");
                throw;
            }
            finally {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Reloads the list on every change of visibility, when the control is hidden as well as
        /// when it is shown, and shows any error.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try {
                Refresh();
            }
            catch (Exception ex) {
                L.Exception(ex, "General exception");
                BelleLor.WELVOLORMessageBox.ShowException(ex);
            }
            finally {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try {
                // The rights are applied later on the UI thread, after the current work finishes;
                // an exception inside the posted action is not caught by this try block.
                Dispatcher.BeginInvoke(new Action(() => {
                    // Page
                    AccessControl.ApplyRightOnVisualTree(this, AccessControl.Right.ViewAndModifyCases);

                    // toolbar Refresh
                    AccessControl.ApplyRightOnEnable(AccessControl.Right.ViewCases, editPanel.ButtonRefresh);

                    // applying Cases rights
                    CaseEditor.ApplyCaseRightsOnWelvolorWindow(this, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.ViewCases);
                }));
            }
            catch (Exception ex) {
                L.Exception(ex, "General exception");
                throw;
            }
            finally {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// In-memory row for one judge; Id identifies the judge in the duplicate checks and in
        /// Apply, and the other fields are display only.
        /// </summary>
        private class JudgeItem
        {
            public long Id { get; set; }
            public string FIO { get; set; }
            public string Code { get; set; }
            public string JudgePhoneNumber { get; set; }
            public string DepartmentPhoneNumber { get; set; }
            public string CourtName { get; set; }
        }
    }
}
