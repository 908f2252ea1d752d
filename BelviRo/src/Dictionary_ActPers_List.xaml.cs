/*
 * Picks and maintains case participants and their groups: a group tree filled by LoadGroups drives
 * a participant list filled by LoadPersons, and every edit writes through its own short-lived
 * VeltatecDataContext and then reloads. m_SelectedId carries the participant or group to select
 * across a reload. ContentObject's setter or the refresh handler sets it, a tree entry is then
 * selected, and the tree's selection handler hands it to LoadPersons and clears it. In dialog mode
 * a double click on a pickable row applies the window once IsReadySave holds. ShowDialog then
 * reads ContentObject and SelectedPersons after the window returns true.
 */
using BelleLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Participants of cases (individuals and legal entities) by group, and the groups themselves;
    /// in Groups mode only the group tree. Shown by DictionaryPanel, and through ShowDialog as the
    /// participant or group picker of the cards.
    /// </summary>
    public partial class Dictionary_ActPers_List : UserControl, IPSKWindow
    {
        /// <summary>
        /// Set through the ViewMode property, which also changes the layout. It decides what
        /// LoadGroups, LoadPersons, IsReadySave and ContentObject work on.
        /// </summary>
        public enum ActPersonViewMode
        {
            /// <summary>
            /// Groups and the participants of the selected group; participants are picked.
            /// </summary>
            Full,
            /// <summary>
            /// Only the group tree; a group is picked.
            /// </summary>
            Groups
        }

        /// <summary>
        /// What ShowDialog returns. Ok stays false when the window is cancelled or an exception
        /// occurs.
        /// </summary>
        public class Result
        {
            /// <summary>
            /// True only when the window's ShowDialog returned true.
            /// </summary>
            public bool Ok { get; set; }

            public List<CasePersonElement> SelectedPersons { get; set; }
        }

        /// <summary>
        /// The tree's items source. LoadGroups clears and refills it, so every reload drops the
        /// tree's selection and reselects an entry.
        /// </summary>
        readonly ObservableCollection<PersonGroupElement> m_Groups = new ObservableCollection<PersonGroupElement>();
        ActPersonViewMode m_ViewMode = ActPersonViewMode.Full;

        /// <summary>
        /// Group left out of the tree with its subgroups, so a group cannot be put into itself.
        /// </summary>
        long? m_HiddenGroupId;

        /// <summary>
        /// Participant (in Groups mode, group) selected when the list is loaded.
        /// </summary>
        long m_SelectedId;

        public Dictionary_ActPers_List()
        {
            InitializeComponent();
            treeGroups.ItemsSource = m_Groups;
            listPersons.ElementCollection = new ObservableCollection<object>();
            // Four columns of CasePersonElement. The widths are passed as they stand to
            // SetSourceItemType.
            listPersons.SetSourceItemType(typeof(CasePersonElement),
                new WELVOLORColumn<CasePersonElement>(x => x.Name, "Наименование", 0),
                new WELVOLORColumn<CasePersonElement>(x => x.Inn, "ИНН", 110),
                new WELVOLORColumn<CasePersonElement>(x => x.Ogrn, "ОГРН", 120),
                new WELVOLORColumn<CasePersonElement>(x => x.Address, "Адрес", 250));
            // Extended selection lets several participants be picked, removed or moved at once.
            // ShowDialog narrows it to Single when singleSelect is set.
            listPersons.ListView.SelectionMode = SelectionMode.Extended;
            editPanelPersons.ButtonRefresh.Visibility = Visibility.Visible;
        }

        public bool IsDialogMode { get; set; }

        public ActPersonViewMode ViewMode
        {
            get { return m_ViewMode; }
            set
            {
                m_ViewMode = value;
                // In Full mode the participants panel and splitter show and the tree gets a fixed
                // 250-wide column. In Groups mode both are collapsed and the tree column takes all
                // the star width.
                bool full = value == ActPersonViewMode.Full;
                panelPersons.Visibility = full ? Visibility.Visible : Visibility.Collapsed;
                splitter.Visibility = panelPersons.Visibility;
                columnGroups.Width = full ? new GridLength(250) : new GridLength(1, GridUnitType.Star);
            }
        }

        PersonGroupElement SelectedGroup
        {
            get { return treeGroups.SelectedItem as PersonGroupElement; }
        }

        /// <summary>
        /// A fresh list on each read, empty when nothing is selected.
        /// </summary>
        public List<CasePersonElement> SelectedPersons
        {
            get { return listPersons.ListView.SelectedItems.OfType<CasePersonElement>().ToList(); }
        }

        /// <summary>
        /// Opens the list as a picker. In Full mode selectedId gets the first participant chosen and
        /// selectedPersons all of them; in Groups mode selectedId gets the group. hiddenGroupId (a
        /// group id) leaves that group and its subgroups out of the tree.
        /// </summary>
        public static Result ShowDialog(ref long selectedId, out List<CasePersonElement> selectedPersons,
            ActPersonViewMode viewMode = ActPersonViewMode.Full, bool singleSelect = false, object hiddenGroupId = null)
        {
            // selectedPersons and result.SelectedPersons are the same list, so the AddRange below
            // fills both. On cancel or exception both stay empty and selectedId keeps its incoming
            // value.
            selectedPersons = new List<CasePersonElement>();
            Result result = new Result { Ok = false, SelectedPersons = selectedPersons };
            try
            {
                Dictionary_ActPers_List ctrl = new Dictionary_ActPers_List();
                ctrl.IsDialogMode = true;
                ctrl.ViewMode = viewMode;
                // Only a boxed long converts. A boxed int or any other type gives null, and then
                // no group is hidden.
                ctrl.m_HiddenGroupId = hiddenGroupId as long?;
                if (singleSelect)
                    ctrl.listPersons.ListView.SelectionMode = SelectionMode.Single;
                // The setter only stores m_SelectedId. The selection is made when the control
                // becomes visible and loads.
                ctrl.ContentObject = selectedId;

                WELVOLORWindow window = new WELVOLORWindow();
                window.Title = viewMode == ActPersonViewMode.Groups ? "Группы лиц" : "Лица";
                window.Width = viewMode == ActPersonViewMode.Groups ? 400 : 1000;
                window.Height = 600;
                window.MinWidth = 300;
                window.MinHeight = 300;
                window.buttonApply.Visibility = Visibility.Collapsed;
                window.ContentGrid.Child = ctrl;

                if (window.ShowDialog() == true)
                {
                    // Read at close time. For example, if participants 5 and then 9 are selected,
                    // selectedId becomes 5 and selectedPersons holds both rows. A cancelled window
                    // leaves selectedId as it was.
                    selectedId = ctrl.ContentObject;
                    selectedPersons.AddRange(ctrl.SelectedPersons);
                    result.Ok = true;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            return result;
        }

        #region Loading

        /// <summary>
        /// Rebuilds the tree. A non-null selectedGroupId is handed to RecursiveLoadGroups together
        /// with m_HiddenGroupId; with null, the first entry is selected at the end.
        /// </summary>
        void LoadGroups(long? selectedGroupId)
        {
            m_Groups.Clear();
            if (m_ViewMode == ActPersonViewMode.Full)
            {
                // The two fixed entries come first, and only in Full mode, so a Groups-mode picker
                // offers real groups only.
                m_Groups.Add(PersonGroupElement.AllGroup);
                m_Groups.Add(PersonGroupElement.EmptyGroup);
            }

            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                // Only live groups, ordered by name. The projection to four columns runs in the
                // database, and the elements are built in memory after ToList. Parent is a bare
                // element that holds only the parent's id.
                List<PersonGroupElement> groups = dc.T_ACT_PERSON_GROUPs.Where(x => !x.IsRemoved).OrderBy(x => x.Name)
                    .Select(x => new { x.Id, x.Name, x.Description, x.ParentGroupId }).ToList()
                    .Select(x => new PersonGroupElement(x.Id)
                    {
                        Name = x.Name,
                        Description = x.Description,
                        Parent = x.ParentGroupId.HasValue ? new PersonGroupElement(x.ParentGroupId) : null
                    }).ToList();
                PersonGroupElement.RecursiveLoadGroups(groups, null, m_Groups, m_HiddenGroupId, selectedGroupId);
            }

            // With no group asked for, the first one (all participants, in Full mode) is selected.
            if (selectedGroupId == null && m_Groups.Count > 0)
                m_Groups[0].IsSelected = true;
        }

        /// <summary>
        /// Refills the participant list for the group selected in the tree and selects the row
        /// whose Id equals selectedId. 0 selects nothing, since the rows are matched by Id.
        /// </summary>
        void LoadPersons(long selectedId)
        {
            listPersons.ElementCollection.Clear();
            PersonGroupElement group = SelectedGroup;
            // In Groups mode, or with no group selected, the list is left empty.
            if (m_ViewMode != ActPersonViewMode.Full || group == null)
                return;

            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                IQueryable<T_ACT_PERSON> query = dc.T_ACT_PERSONs.Where(x => !x.IsRemoved);
                // The group's id is copied to a local for use in the query filter below.
                long? groupId = group.Id;
                // The entry without a group lists participants whose GroupId is null, and a real
                // group lists its own members. Any other element type adds no group filter, so all
                // live participants are listed.
                if (group.ElementType == PersonGroupElement.ElementTypeEnum.WithoutGroup)
                    query = query.Where(x => x.GroupId == null);
                else if (group.ElementType == PersonGroupElement.ElementTypeEnum.Group)
                    query = query.Where(x => x.GroupId == groupId);

                // The name falls back to ShortName when FullName is blank. Sorting happens in
                // memory after ToList because that name is computed there.
                IEnumerable<CasePersonElement> persons = query.ToList().Select(x => new CasePersonElement
                {
                    Id = x.ID,
                    Name = string.IsNullOrWhiteSpace(x.FullName) ? x.ShortName : x.FullName,
                    Inn = x.INN?.ToString(),
                    Ogrn = x.OGRN,
                    Address = x.ADDRESS
                }).OrderBy(x => x.Name);

                foreach (CasePersonElement person in persons)
                {
                    listPersons.ElementCollection.Add(person);
                    if (person.Id == selectedId)
                        listPersons.ListView.SelectedItems.Add(person);
                }
            }
        }

        /// <summary>
        /// Runs on each show, so reopening the panel reloads from the database.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
                return;
            try
            {
                // Only a Groups-mode picker with a preset id asks for that group. For example,
                // ShowDialog with selectedId 12 in Full mode passes null here, the first entry is
                // selected, and participant 12 is selected later by the tree's selection handler.
                LoadGroups(m_ViewMode == ActPersonViewMode.Groups && m_SelectedId != 0 ? m_SelectedId : (long?)null);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void treeGroups_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A reload clears the tree first; the list follows the group selected after it.
                if (SelectedGroup == null)
                    return;
                // Selects the participant stored in m_SelectedId, if it is in this group.
                LoadPersons(m_SelectedId);
                // Cleared after the first load, so a later click on another group does not try to
                // reselect the preset participant.
                m_SelectedId = 0;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void textSearchGroup_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Blank text is ignored and leaves the tree as it is.
                if (!string.IsNullOrWhiteSpace(textSearchGroup.Text))
                    PersonGroupElement.SearchGroup(m_Groups, textSearchGroup.Text);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        #endregion

        #region Participants

        /// <summary>
        /// Opens the participant's card (0: a new one, a legal entity when isLegal); a new
        /// participant goes into the group selected in the tree.
        /// </summary>
        void EditPerson(long id, bool isLegal)
        {
            // Captured before the call because id is passed by ref and is changed by the card.
            bool isNew = id == 0;
            if (!Dictionary_ActPers.ShowDialog(ref id, isLegal))
                return;

            PersonGroupElement group = SelectedGroup;
            // Only a real group receives the new participant. Under the all or no-group entries it
            // keeps the group the card gave it.
            if (isNew && group != null && group.ElementType == PersonGroupElement.ElementTypeEnum.Group)
                SetGroup(new List<long> { id }, group.Id);
            // Reloads the current group and selects the edited or new participant when it belongs
            // there.
            LoadPersons(id);
        }

        /// <summary>
        /// Sets or clears (null) the group of every listed participant in one SubmitChanges. Ids
        /// with no row are ignored.
        /// </summary>
        static void SetGroup(List<long> personIds, long? groupId)
        {
            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                foreach (T_ACT_PERSON person in dc.T_ACT_PERSONs.Where(x => personIds.Contains(x.ID)))
                    person.GroupId = groupId;
                dc.SubmitChanges();
            }
        }

        private void editPanelPersons_AddClick(object sender, RoutedEventArgs e)
        {
            try
            {
                EditPerson(0, false);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonAddLegal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same path as the plain add, but the card opens for a legal entity.
                EditPerson(0, true);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanelPersons_EditClick(object sender, RoutedEventArgs e)
        {
            try
            {
                CasePersonElement person = listPersons.ListView.SelectedItem as CasePersonElement;
                if (person != null)
                    EditPerson(person.Id, false);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Removal marks the selected participants IsRemoved; the rows stay.
        /// </summary>
        private void editPanelPersons_RemoveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Every selected participant is removed, not just the focused row.
                List<long> ids = SelectedPersons.Select(x => x.Id).ToList();
                if (ids.Count == 0)
                    return;
                // Only Yes removes. No and Cancel both leave the data untouched.
                if (WELVOLORMessageBox.Show(this, "Вы уверены, что хотите удалить выбранные записи?", MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    foreach (T_ACT_PERSON person in dc.T_ACT_PERSONs.Where(x => ids.Contains(x.ID)))
                        person.IsRemoved = true;
                    dc.SubmitChanges();
                }
                // Reloads with nothing selected, since the removed rows no longer appear.
                LoadPersons(0);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanelPersons_RefreshClick(object sender, RoutedEventArgs e)
        {
            try
            {
                CasePersonElement person = listPersons.ListView.SelectedItem as CasePersonElement;
                PersonGroupElement group = SelectedGroup;
                // Stored so the tree's selection handler reselects this participant after the
                // reload.
                m_SelectedId = person != null ? person.Id : 0;
                // A group with no id passes null, so the first entry is selected instead.
                LoadGroups(group != null ? group.Id : null);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void listPersons_ElementDoubleClick(object sender, MouseButtonEventArgs e, object item)
        {
            // In a dialog a double click chooses the rows once something is selected. Outside a
            // dialog it opens the participant's card.
            if (IsDialogMode)
            {
                if (IsReadySave)
                    WELVOLORWindow.ApplyWindow(this);
            }
            else
                editPanelPersons_EditClick(sender, e);
        }

        private void buttonMoveToGroup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<long> ids = SelectedPersons.Select(x => x.Id).ToList();
                if (ids.Count == 0)
                    return;
                // The target is picked with this same control opened as a Groups-mode dialog.
                // groupId starts at 0 and is filled only when that dialog returns Ok.
                long groupId = 0;
                List<CasePersonElement> persons;
                if (!ShowDialog(ref groupId, out persons, ActPersonViewMode.Groups).Ok)
                    return;
                SetGroup(ids, groupId);
                // Reloads the current group and selects the first moved participant if it is still
                // listed there.
                LoadPersons(ids[0]);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Edits the participant's main contact, or a new one when there is none.
        /// </summary>
        private void buttonContact_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CasePersonElement element = listPersons.ListView.SelectedItem as CasePersonElement;
                if (element == null)
                    return;
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    T_ACT_PERSON person = dc.T_ACT_PERSONs.Where(x => x.ID == element.Id).FirstOrDefault();
                    if (person == null)
                        return;
                    // The main contact is preferred, then any contact. With none, null is passed
                    // to the editor.
                    T_ACT_PERSON_CONTACT contact = person.T_ACT_PERSON_CONTACTs.Where(x => x.IsMain).FirstOrDefault() ?? person.T_ACT_PERSON_CONTACTs.FirstOrDefault();
                    // The editor works on this context's entities, so its changes are saved only
                    // when it returns something other than -1.
                    if (ContactEditorCtrl.ShowDialog(contact, person, dc) != -1)
                        dc.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonCases_Click(object sender, RoutedEventArgs e)
        {
            CasePersonElement person = listPersons.ListView.SelectedItem as CasePersonElement;
            if (person != null)
                CaseListCtrl.ShowDialog("Дела: " + person.Name, person.Id);
        }

        #endregion

        #region Groups

        private void editPanelGroups_AddClick(object sender, RoutedEventArgs e)
        {
            try
            {
                PersonGroupElement group = SelectedGroup;
                // A new group goes under the selected real group. Under the fixed entries, or with
                // nothing selected, it has no parent.
                long? parentId = group != null && group.ElementType == PersonGroupElement.ElementTypeEnum.Group ? group.Id : null;
                // A null id means the editor was cancelled, and the tree is left as it is.
                long? id = ActPersonGroupEditor.ShowDialog(0, parentId);
                if (id.HasValue)
                    LoadGroups(id);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanelGroups_EditClick(object sender, RoutedEventArgs e)
        {
            try
            {
                PersonGroupElement group = SelectedGroup;
                if (group == null || group.ElementType != PersonGroupElement.ElementTypeEnum.Group)
                    return;
                // Only real groups are edited, so the fixed entries are never passed on.
                long? id = ActPersonGroupEditor.ShowDialog(group.Id.Value);
                if (id.HasValue)
                    LoadGroups(id);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Removal marks the group IsRemoved; its participants keep their group id.
        /// </summary>
        private void editPanelGroups_RemoveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                PersonGroupElement group = SelectedGroup;
                if (group == null || group.ElementType != PersonGroupElement.ElementTypeEnum.Group)
                    return;
                if (WELVOLORMessageBox.Show(this, "Вы уверены, что хотите удалить группу: " + group.Name, MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                long groupId = group.Id.Value;
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    T_ACT_PERSON_GROUP entity = dc.T_ACT_PERSON_GROUPs.Where(x => x.Id == groupId).FirstOrDefault();
                    if (entity == null)
                        return;
                    entity.IsRemoved = true;
                    dc.SubmitChanges();
                }
                // Reloads with the first entry selected, since the removed group is gone from the
                // tree.
                LoadGroups(null);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void treeGroups_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a Groups-mode dialog picks a group by double click. Anywhere else the double
            // click opens the group editor.
            if (IsDialogMode && m_ViewMode == ActPersonViewMode.Groups)
            {
                if (IsReadySave)
                    WELVOLORWindow.ApplyWindow(this);
            }
            else
                editPanelGroups_EditClick(sender, e);
        }

        #endregion

        #region IPSKWindow

        public void Apply()
        {
        }

        public bool IsReadySave
        {
            get
            {
                // The fixed entries are not pickable in Groups mode. In Full mode at least one
                // participant must be selected.
                if (m_ViewMode == ActPersonViewMode.Groups)
                    return SelectedGroup != null && SelectedGroup.ElementType == PersonGroupElement.ElementTypeEnum.Group;
                return listPersons.ListView.SelectedItems.Count > 0;
            }
        }

        /// <summary>
        /// The first participant selected (in Groups mode, the group), 0 when none is.
        /// </summary>
        public long ContentObject
        {
            get
            {
                if (m_ViewMode == ActPersonViewMode.Groups)
                    return SelectedGroup != null && SelectedGroup.Id.HasValue ? SelectedGroup.Id.Value : 0;
                // SelectedItem is the first selected row, so with several selected, only that
                // one's id is returned.
                CasePersonElement person = listPersons.ListView.SelectedItem as CasePersonElement;
                return person != null ? person.Id : 0;
            }
            set
            {
                m_SelectedId = value;
            }
        }

        #endregion
    }
}
