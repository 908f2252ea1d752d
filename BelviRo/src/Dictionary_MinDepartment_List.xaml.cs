/*
 * Shows the organisational structure as a tree of DepartmentElement nodes built from
 * T_MINISTRY_DEPARTMENT and, in the modes that show employees, the employees of the selected node
 * beside it. The view mode decides which panels appear, which nodes are enabled, and whether a
 * department or an employee is picked. An id given through ContentObject is stored in
 * m_SelectedId. When the control becomes visible, LoadDepartments selects the matching department,
 * the tree's selection change runs LoadEmployees with the stored employee id, and that id is then
 * cleared. ShowDialog hosts the control in a WELVOLORWindow and reads the choice back through
 * ContentObject after OK.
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
    /// The organisational structure: the tree of departments and organisations with the employees
    /// of the selected department. Shown by DictionaryPanel (whole structure), and through
    /// ShowDialog as the department, organisation or employee picker.
    /// </summary>
    public partial class Dictionary_MinDepartment_List : UserControl, IPSKWindow
    {
        public enum DEPARTMENT_VIEWMODE
        {
            /// <summary>
            /// The department tree; a department is picked.
            /// </summary>
            DEPARTMENTS,
            /// <summary>
            /// Departments with their employees; an employee is picked.
            /// </summary>
            EMPLOEES,
            /// <summary>
            /// The department tree, of which only organisations can be picked.
            /// </summary>
            ORGANIZATIONS,
            /// <summary>
            /// Employees of the departments doing judicial work; an employee is picked.
            /// </summary>
            JUDICAL_EMPLOEES,
            /// <summary>
            /// Departments with their employees; a department is picked, with the employee
            /// selected in it, if any.
            /// </summary>
            ALL_STRUCTURE
        }

        public class Result
        {
            public bool Ok { get; set; }

            public DepartmentElement SelectedDepartment { get; set; }

            public EmploeeElement SelectedEmployee { get; set; }
        }

        /// <summary>
        /// Root nodes of the tree. It is bound once in the constructor and then refilled by
        /// LoadDepartments, never replaced.
        /// </summary>
        readonly ObservableCollection<DepartmentElement> m_Departments = new ObservableCollection<DepartmentElement>();
        /// <summary>
        /// ALL_STRUCTURE unless ViewMode is set; that mode shows employees but picks a department.
        /// </summary>
        DEPARTMENT_VIEWMODE m_ViewMode = DEPARTMENT_VIEWMODE.ALL_STRUCTURE;

        /// <summary>
        /// Department left out of the tree with its subdepartments, so a department cannot be put
        /// into itself.
        /// </summary>
        long? m_HiddenDepartmentId;

        /// <summary>
        /// Employee (in the department modes, department) selected when the lists are loaded.
        /// </summary>
        long m_SelectedId;

        public Dictionary_MinDepartment_List()
        {
            InitializeComponent();
            treeDepartments.ItemsSource = m_Departments;
            listEmployees.ElementCollection = new ObservableCollection<object>();
            listEmployees.SetSourceItemType(typeof(EmploeeElement),
                new WELVOLORColumn<EmploeeElement>(x => x.DisplayName, "ФИО", 0),
                new WELVOLORColumn<EmploeeElement>(x => x.Position, "Должность", 180),
                new WELVOLORColumn<EmploeeElement>(x => x.Phone, "Телефон", 120),
                new WELVOLORColumn<EmploeeElement>(x => x.Email, "E-mail", 180));
            listEmployees.ListView.SelectionMode = SelectionMode.Single;
            editPanelDepartments.ButtonRefresh.Visibility = Visibility.Visible;
        }

        public bool IsDialogMode { get; set; }

        /// <summary>
        /// Set this before the control loads. It also changes the layout: the tree gets a fixed
        /// column 300 wide beside the employees, or the whole width without them.
        /// </summary>
        public DEPARTMENT_VIEWMODE ViewMode
        {
            get { return m_ViewMode; }
            set
            {
                m_ViewMode = value;
                panelEmployees.Visibility = ShowsEmployees ? Visibility.Visible : Visibility.Collapsed;
                splitter.Visibility = panelEmployees.Visibility;
                columnDepartments.Width = ShowsEmployees ? new GridLength(300) : new GridLength(1, GridUnitType.Star);
            }
        }

        /// <summary>
        /// True in every mode except DEPARTMENTS and ORGANIZATIONS.
        /// </summary>
        bool ShowsEmployees
        {
            get { return m_ViewMode == DEPARTMENT_VIEWMODE.EMPLOEES || m_ViewMode == DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES || m_ViewMode == DEPARTMENT_VIEWMODE.ALL_STRUCTURE; }
        }

        /// <summary>
        /// True only in EMPLOEES and JUDICAL_EMPLOEES. In those modes the ids going in and out are
        /// employee ids; in the other modes they are department ids.
        /// </summary>
        bool PicksEmployee
        {
            get { return m_ViewMode == DEPARTMENT_VIEWMODE.EMPLOEES || m_ViewMode == DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES; }
        }

        DepartmentElement SelectedDepartment
        {
            get { return treeDepartments.SelectedItem as DepartmentElement; }
        }

        EmploeeElement SelectedEmployee
        {
            get { return listEmployees.ListView.SelectedItem as EmploeeElement; }
        }

        /// <summary>
        /// Opens the structure as a picker. On OK selectedId gets the employee chosen in the
        /// employee modes and the department otherwise. hiddenDepartmentId (a department id)
        /// leaves that department and its subdepartments out of the tree.
        /// </summary>
        public static Result ShowDialog(ref long selectedId, DEPARTMENT_VIEWMODE viewMode, object hiddenDepartmentId = null)
        {
            Result result = new Result { Ok = false };
            try
            {
                Dictionary_MinDepartment_List ctrl = new Dictionary_MinDepartment_List();
                ctrl.IsDialogMode = true;
                ctrl.ViewMode = viewMode;
                // Only a boxed long or long? passes through as. Anything else, for example a boxed
                // int 5 or null, gives null and hides no department.
                ctrl.m_HiddenDepartmentId = hiddenDepartmentId as long?;
                // Stored only; loading waits until the window shows the control.
                ctrl.ContentObject = selectedId;

                WELVOLORWindow window = new WELVOLORWindow();
                window.Title = ctrl.PicksEmployee ? "Выбор сотрудника" : viewMode == DEPARTMENT_VIEWMODE.ORGANIZATIONS ? "Выбор организации" : "Выбор подразделения";
                // The window is 900 wide with the employee panel and 450 for the tree alone.
                window.Width = ctrl.ShowsEmployees ? 900 : 450;
                window.Height = 600;
                window.MinWidth = 300;
                window.MinHeight = 300;
                window.buttonApply.Visibility = Visibility.Collapsed;
                window.ContentGrid.Child = ctrl;

                if (window.ShowDialog() == true)
                {
                    result.SelectedDepartment = ctrl.SelectedDepartment;
                    // In ALL_STRUCTURE selectedId gets the department, while the employee chosen
                    // in it comes only through Result.SelectedEmployee.
                    result.SelectedEmployee = ctrl.ShowsEmployees ? ctrl.SelectedEmployee : null;
                    selectedId = ctrl.ContentObject;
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
        /// Builds the tree and selects the department given; null selects the node of employees
        /// without a department, where the list has one.
        /// </summary>
        void LoadDepartments(long? selectedDepartmentId)
        {
            // Clearing the tree drops its selection; treeDepartments_SelectedItemChanged ignores
            // that null and waits for the new selection.
            m_Departments.Clear();
            DepartmentElement empty = null;
            if (ShowsEmployees)
            {
                // The node for employees without a department comes first and exists only when
                // employees are shown; otherwise empty stays null.
                empty = DepartmentElement.EmptyDepartment;
                m_Departments.Add(empty);
            }

            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                // Every department not marked removed, sorted by ShortName. ParentDepartment is a
                // bare element that carries only the parent's id.
                List<DepartmentElement> all = dc.T_MINISTRY_DEPARTMENTs.Where(x => !x.IsRemoved).OrderBy(x => x.ShortName).Select(x => new DepartmentElement(x.ID)
                {
                    Name = x.NAME,
                    ShortName = x.ShortName,
                    ParentDepartment = null != x.ParentDepartment ? new DepartmentElement(x.ParentDepartment.Value) : null,
                    IsJudicalWork = x.IsJudicalWork,
                    IsOrganization = x.IsOrganization
                }).ToList();

                DepartmentElement.RecursiveLoadDepartments(all, null, m_Departments, m_HiddenDepartmentId);

                // In ORGANIZATIONS every department stays in the tree, but only organisations are
                // enabled, so only they can be selected or picked.
                if (m_ViewMode == DEPARTMENT_VIEWMODE.ORGANIZATIONS)
                    all.ForEach(x => x.IsEnabled = x.IsOrganization);
                else if (m_ViewMode == DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES)
                {
                    // JUDICAL_EMPLOEES shows employees, so empty is set here. Its node is
                    // disabled, which keeps employees without a department out of this picker.
                    empty.IsEnabled = false;
                    DepartmentElement.EnableOnlyJudicalWork(all);
                }

                // Loaded nodes always carry their row id, so a null id falls back to the empty
                // node. For example, 7 selects department 7 if it is loaded; null selects the
                // empty node, or nothing when employees are hidden.
                DepartmentElement selected = all.Where(x => x.Id == selectedDepartmentId).FirstOrDefault() ?? (selectedDepartmentId == null ? empty : null);
                // A disabled node is not selected; for example, a non-organisation id in
                // ORGANIZATIONS mode leaves the tree without a selection.
                if (selected != null && selected.IsEnabled)
                    selected.IsSelected = true;
            }
        }

        void LoadEmployees(long selectedEmployeeId)
        {
            // Emptied first, so every early return below leaves an empty list.
            listEmployees.ElementCollection.Clear();
            DepartmentElement department = SelectedDepartment;
            // No list is loaded for a hidden panel, for no selection, or for a disabled node such
            // as the empty node in JUDICAL_EMPLOEES.
            if (!ShowsEmployees || department == null || !department.IsEnabled)
                return;

            long? departmentId = department.Id;
            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                // A null id matches employees with no department, which is the content of the
                // empty node; otherwise only that department's employees match. Removed employees
                // are left out, and the rest are sorted by surname, then name.
                List<EmploeeElement> employees = dc.T_MINISTRY_EMPLOYEEs.Where(x => x.IsRemoved == false)
                    .Where(x => (departmentId == null && x.MINISTRY_DEPARTMENT == null) || (departmentId != null && departmentId == x.MINISTRY_DEPARTMENT))
                    .OrderBy(x => x.SURNAME).ThenBy(x => x.NAME)
                    .Select(x => new EmploeeElement(x.ID)
                    {
                        Name = x.NAME,
                        Surname = x.SURNAME,
                        Patronymic = x.PATRONYMIC,
                        BirthDate = x.BirthDate,
                        Phone = x.PhoneNumber,
                        MobilPhone = x.MobilPhoneNumber,
                        Email = x.Email,
                        Position = x.T_POSITION.Name,
                        Department = x.T_MINISTRY_DEPARTMENT.NAME
                    }).ToList();

                foreach (EmploeeElement employee in employees)
                {
                    listEmployees.ElementCollection.Add(employee);
                    // Selecting inside the loop keeps the given employee selected; 0, or an
                    // employee of another department, selects none.
                    if (employee.Id == selectedEmployeeId)
                        listEmployees.ListView.SelectedItem = employee;
                }
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // When hidden, the rights handler is removed, so each subscription below is paired
                // with this removal.
                if (!IsVisible)
                {
                    AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
                    return;
                }
                // Subscribed on each showing and dropped on hiding, so rights are refreshed
                // whenever CacheUpdated is raised while the control is visible; each showing also
                // reloads the tree.
                AccessControl.CacheUpdated += AccessControl_CacheUpdated;
                RefreshRights();

                // 0 means no preselection and maps to null, which selects the empty node.
                long? departmentId = m_SelectedId > 0 ? m_SelectedId : (long?)null;
                if (PicksEmployee && m_SelectedId > 0)
                {
                    // The employee given is shown in their department.
                    long employeeId = m_SelectedId;
                    // An employee with no department, or a missing employee, gives null and so the
                    // empty node. For example, employee 42 of department 5 selects node 5, whose
                    // selection change loads its employees and selects 42.
                    using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                        departmentId = dc.T_MINISTRY_EMPLOYEEs.Where(x => x.ID == employeeId).Select(x => x.MINISTRY_DEPARTMENT).FirstOrDefault();
                }
                LoadDepartments(departmentId);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void treeDepartments_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A reload clears the tree first; the list follows the department selected after it.
                if (SelectedDepartment == null)
                    return;
                // The stored id is used once, on the first selection after loading, and then
                // cleared so that later department clicks select no employee.
                LoadEmployees(PicksEmployee ? m_SelectedId : 0);
                m_SelectedId = 0;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void textSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Blank text starts no search.
                if (!string.IsNullOrWhiteSpace(textSearch.Text))
                    DepartmentElement.SearchDepartment(m_Departments, textSearch.Text);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        #endregion

        #region Access rights

        private void RefreshRights()
        {
            // Queued through the control's Dispatcher, so the buttons are changed on its thread
            // after the work already queued there.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // All six edit buttons of both panels follow the single right
                // ConfigureOrganzationalStructure.
                AccessControl.ApplyRightOnVisibility(AccessControl.Right.ConfigureOrganzationalStructure, editPanelDepartments.ButtonAdd);
                AccessControl.ApplyRightOnVisibility(AccessControl.Right.ConfigureOrganzationalStructure, editPanelDepartments.ButtonEdit);
                AccessControl.ApplyRightOnVisibility(AccessControl.Right.ConfigureOrganzationalStructure, editPanelDepartments.ButtonRemove);
                AccessControl.ApplyRightOnVisibility(AccessControl.Right.ConfigureOrganzationalStructure, editPanelEmployees.ButtonAdd);
                AccessControl.ApplyRightOnVisibility(AccessControl.Right.ConfigureOrganzationalStructure, editPanelEmployees.ButtonEdit);
                AccessControl.ApplyRightOnVisibility(AccessControl.Right.ConfigureOrganzationalStructure, editPanelEmployees.ButtonRemove);
            }));
        }

        private void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }

        #endregion

        #region Departments

        private void editPanelDepartments_AddClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DepartmentElement parent = SelectedDepartment;
                long id = 0;
                // The selected node becomes the parent; the empty node has no Id, so a department
                // added there gets no parent. On OK the tree reloads with the new department
                // selected.
                if (Dictionary_MinDepartment.ShowDialog(ref id, parent != null ? parent.Id : null))
                    LoadDepartments(id);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanelDepartments_EditClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DepartmentElement department = SelectedDepartment;
                // The empty node has no Id and cannot be edited.
                if (department == null || department.Id == null)
                    return;
                long id = department.Id.Value;
                // No parent is passed, so an existing row keeps its own parent.
                if (Dictionary_MinDepartment.ShowDialog(ref id, null))
                    LoadDepartments(id);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Removal marks the department IsRemoved; one that still holds departments or employees
        /// is kept, since they would drop out of the tree with it.
        /// </summary>
        private void editPanelDepartments_RemoveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DepartmentElement department = SelectedDepartment;
                if (department == null || department.Id == null)
                    return;
                long id = department.Id.Value;
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    T_MINISTRY_DEPARTMENT entity = dc.T_MINISTRY_DEPARTMENTs.Where(x => x.ID == id).FirstOrDefault();
                    if (entity == null)
                        return;
                    // Only subdepartments and employees that are not themselves removed hold the
                    // department back.
                    if (entity.T_MINISTRY_DEPARTMENTs.Any(x => !x.IsRemoved) || entity.T_MINISTRY_EMPLOYEEs.Any(x => !x.IsRemoved))
                    {
                        WELVOLORMessageBox.Show("Подразделение не может быть удалено, пока в нём есть подразделения или сотрудники.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    // Asked after the check, so the question comes up only for a department that
                    // can be removed.
                    if (WELVOLORMessageBox.Show(this, "Вы уверены, что хотите удалить: " + department.DisplayName, MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        return;
                    entity.IsRemoved = true;
                    dc.SubmitChanges();
                }
                // Reloads with null, which selects the empty node when employees are shown.
                LoadDepartments(null);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanelDepartments_RefreshClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DepartmentElement department = SelectedDepartment;
                EmploeeElement employee = SelectedEmployee;
                // In the employee-picking modes, the selected employee is kept in m_SelectedId for
                // the selection change that follows the reload; in the other modes no employee is
                // kept.
                m_SelectedId = PicksEmployee && employee != null ? employee.Id : 0;
                LoadDepartments(department != null ? department.Id : null);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void treeDepartments_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Outside a dialog a double-click edits the department. In a picker it chooses the
            // department, except in the modes that pick employees.
            if (!IsDialogMode)
                editPanelDepartments_EditClick(sender, e);
            else if (!PicksEmployee && IsReadySave)
                WELVOLORWindow.ApplyWindow(this);
        }

        #endregion

        #region Employees

        private void editPanelEmployees_AddClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DepartmentElement department = SelectedDepartment;
                // The selected node's id, or null for the empty node, is passed to the employee
                // card; on OK the list reloads without a selection.
                if (Dictionary_MinDepEmployee.ShowDialog(0, false, department != null ? department.Id : null))
                    LoadEmployees(0);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void editPanelEmployees_EditClick(object sender, RoutedEventArgs e)
        {
            try
            {
                EmploeeElement employee = SelectedEmployee;
                // Reloads the current department and reselects the edited employee.
                if (employee != null && Dictionary_MinDepEmployee.ShowDialog(employee.Id))
                    LoadEmployees(employee.Id);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Removal marks the employee IsRemoved; the row stays.
        /// </summary>
        private void editPanelEmployees_RemoveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                EmploeeElement employee = SelectedEmployee;
                if (employee == null)
                    return;
                if (WELVOLORMessageBox.Show(this, "Вы уверены, что хотите удалить: " + employee.DisplayName, MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                long id = employee.Id;
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    T_MINISTRY_EMPLOYEE entity = dc.T_MINISTRY_EMPLOYEEs.Where(x => x.ID == id).FirstOrDefault();
                    if (entity == null)
                        return;
                    entity.IsRemoved = true;
                    dc.SubmitChanges();
                }
                // Reloads the current department; the removed employee drops out because removed
                // rows are filtered in LoadEmployees.
                LoadEmployees(0);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void listEmployees_ElementDoubleClick(object sender, MouseButtonEventArgs e, object item)
        {
            // In a picker a double-click applies only if IsReadySave holds. In ALL_STRUCTURE that
            // checks the department, so the department is picked with this employee selected in
            // it.
            if (IsDialogMode)
            {
                if (IsReadySave)
                    WELVOLORWindow.ApplyWindow(this);
            }
            else
                editPanelEmployees_EditClick(sender, e);
        }

        #endregion

        #region IPSKWindow

        /// <summary>
        /// Nothing is saved here: ShowDialog reads the choice through ContentObject after the
        /// window closes.
        /// </summary>
        public void Apply()
        {
        }

        public bool IsReadySave
        {
            get
            {
                // Employee modes need a selected employee, whatever the tree shows.
                if (PicksEmployee)
                    return SelectedEmployee != null;
                DepartmentElement department = SelectedDepartment;
                // The empty node (which has no Id) and disabled nodes can never be chosen.
                if (department == null || department.Id == null || !department.IsEnabled)
                    return false;
                // ORGANIZATIONS also requires an organisation; the other department modes accept
                // any enabled department.
                return m_ViewMode != DEPARTMENT_VIEWMODE.ORGANIZATIONS || department.IsOrganization;
            }
        }

        /// <summary>
        /// The employee selected in the employee modes, otherwise the department; 0 when none is.
        /// </summary>
        public long ContentObject
        {
            get
            {
                if (PicksEmployee)
                    return SelectedEmployee != null ? SelectedEmployee.Id : 0;
                DepartmentElement department = SelectedDepartment;
                return department != null && department.Id.HasValue ? department.Id.Value : 0;
            }
            set
            {
                // Only stored here; it is used when the control next becomes visible and cleared
                // after the first tree selection.
                m_SelectedId = value;
            }
        }

        #endregion
    }
}
