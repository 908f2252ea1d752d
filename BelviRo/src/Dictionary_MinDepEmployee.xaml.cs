/*
 * Edits one ministry employee in a dialog. The control loads the employee, or creates a new one,
 * through one long-lived LINQ to SQL context. The user can pick a department and a position, tick
 * the departments and employees whose cases this employee may access, limit property visibility
 * and attach a login user. Edits build up on the tracked entity and its collections until Apply
 * submits them and then links or removes the user through a second context. DepartmentId has to be
 * set before ContentObject, which has to be set before Apply; ShowDialog does these in that order.
 */
using BelviRo.Dictionaries;
using BelviRo.ViewModels;
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для Dictionary_MinDepEmployee.xaml
    /// </summary>
    public partial class Dictionary_MinDepEmployee
        : UserControl
        , IPSKWindow
        , IPSKVerifyWindow
    {
        /// <summary>
        /// Backs the properties tab. Apply reads it back to rebuild the employee's property rows.
        /// </summary>
        readonly PropertyAccessViewModel _PropertyAccessViewModel;
        /// <summary>
        /// Tracks every edit made in this control, including case-access rows and user links, until
        /// SubmitChanges in Apply. The tree and list loaders use their own short-lived contexts
        /// only for reading.
        /// </summary>
        VeltatecDataContext m_DataContext = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString);
        /// <summary>
        /// Set by the ContentObject setter. When true, Apply queues m_Object for insertion before
        /// submitting.
        /// </summary>
        bool IsNew = false;

        public Dictionary_MinDepEmployee()
        {
            InitializeComponent();

            // The tree is bound once. LoadTree later refills this same collection in place.
            treeViewDepartment.ItemsSource = m_Departments;

            userEditor.labelEmployee.Visibility = Visibility.Collapsed;
            userEditor.stackEmployee.Visibility = Visibility.Collapsed;
            // The user editor shares this control's context, so the user it edits is tracked
            // alongside the employee.
            userEditor.VeltatecDataContext = m_DataContext;

            _PropertyAccessViewModel = new PropertyAccessViewModel();
            tabProperties.DataContext = _PropertyAccessViewModel;
        }

        /// <summary>
        /// The employee being edited. It is set only by the ContentObject setter, and most methods
        /// assume it is not null.
        /// </summary>
        T_MINISTRY_EMPLOYEE m_Object;

        #region IPSKWindow

        public void Apply()
        {
            if( IsNew )
                m_DataContext.T_MINISTRY_EMPLOYEEs.InsertOnSubmit( m_Object );

            // Remembers the linked user before the association is cleared, so the second context
            // can still tell that a user was detached.
            T_USER oldUser = null;
            if(!checkAllowUser.IsChecked.Value )
            {
                oldUser = m_Object.T_USERs.FirstOrDefault();
                m_Object.T_USERs.Clear();
            }


            m_Object.LimitProperties = this._PropertyAccessViewModel.LimitVisibility;
            // Property rows are replaced wholesale: all existing rows are deleted, then rows are
            // recreated only for ticked properties. If LimitVisibility is off, the employee ends
            // up with none.
            m_DataContext.T_MINEMPLOYEE_PROPERTies.DeleteAllOnSubmit( m_Object.T_MINEMPLOYEE_PROPERTies );
            m_Object.T_MINEMPLOYEE_PROPERTies.Clear();
            if(this._PropertyAccessViewModel.LimitVisibility)
            {
                foreach(PropertyAccessViewModel.Property prop in this._PropertyAccessViewModel.Properties)
                {
                    if(prop.InEditor||prop.InList)
                    {
                        // A property becomes a row only if at least one of its two flags is set.
                        // The row is also added to the employee's collection, which matters for a
                        // new employee whose ID is still 0 at this point.
                        var  minEmpProp = new T_MINEMPLOYEE_PROPERTY() { PROPERTY = prop.Id, MINISTRY_EMPLOYEE=m_Object.ID, InEditor = prop.InEditor, InList = prop.InList };
                        m_Object.T_MINEMPLOYEE_PROPERTies.Add( minEmpProp );
                        m_DataContext.T_MINEMPLOYEE_PROPERTies.InsertOnSubmit( minEmpProp );
                    }
                }
            }

            // After this submit a new employee has its database ID, which the user-linking step
            // below writes into EmploeeId.
            m_DataContext.SubmitChanges();

            using(var dataContext = new VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString) )//так нужно из за проблем при использовании ротаций
            {
                if(checkAllowUser.IsChecked.Value)
                {
                    //Если пользователь еще не привязан к сотруднику, то привязываем его
                    userEditor.Apply();
                    T_USER user = userEditor.DataContext as T_USER;
                    // A user already bound to an employee keeps its binding. Only an unbound user
                    // is reloaded in the second context and pointed at this employee.
                    if(!user.EmploeeId.HasValue)
                    {
                        user = dataContext.T_USERs.Where( x => x.ID == userEditor.ContentObject ).FirstOrDefault();
                        user.EmploeeId = m_Object.ID;
                    }
                }
                else
                {
                    if (oldUser != null)
                    {
                        // Runs only if the employee had a user before unchecking and the editor
                        // still holds a saved user ID (positive). That user is unbound and flagged
                        // removed rather than deleted.
                        if (userEditor.ContentObject > 0)
                        {
                          var user = dataContext.T_USERs.Where(x => x.ID == userEditor.ContentObject).FirstOrDefault();
                          user.EmploeeId = null;
                          user.IsRemoved = true;
                        }
                    }
                }
                dataContext.SubmitChanges();

            }
        }

        public bool IsReadySave
        {
            get
            {
                // The user tab is validated only while a user is allowed, so an unfilled user
                // editor does not block saving an employee without a login.
                return   BelleLor.Validator.IsValid(tabEmployeeData) && 
                        (!checkAllowUser.IsChecked.Value || BelleLor.Validator.IsValid( tabUser ) ) && 
                          BelleLor.Validator.IsValid( tabSubscription );
            }
        }

        #endregion IPSKWindow

        public long ContentObject
        {
            get
            {
                // Returns 0 when nothing is loaded yet.
                return m_Object != null ? m_Object.ID : 0;
            }

            set
            {
                // One query fetches the employee together with its first linked user, if any.
                var objectQuery = m_DataContext.T_MINISTRY_EMPLOYEEs.Where(me => me.ID == value).Select( me => new{ Employee = me, User = me.T_USERs.FirstOrDefault() }  ).FirstOrDefault();
                // No matching row means a new employee. For example, ShowDialog with selectedId 0
                // and departmentId 5 creates an unsaved employee already placed in department 5.
                if(objectQuery == null || objectQuery.Employee == null)
                {
                    m_Object = new T_MINISTRY_EMPLOYEE();
                    IsNew = true;
                    if(DepartmentId.HasValue)
                    {
                        m_Object.T_MINISTRY_DEPARTMENT = m_DataContext.T_MINISTRY_DEPARTMENTs.Where( d => d.ID == DepartmentId.Value ).FirstOrDefault();
                    }
                }
                else
                {
                    m_Object = objectQuery.Employee;
                    IsNew = false;
                }

                // The checkbox is only ever turned on here, never off, so it keeps its XAML
                // default when there is no user.
                if(objectQuery != null && objectQuery.User !=null )
                {
                    userEditor.ContentObject = objectQuery.User.ID;
                    checkAllowUser.IsChecked = true;
                }

                // Binding the entity directly means field edits in the XAML change the tracked
                // object that Apply submits.
                this.DataContext = m_Object;
                RefreshCasesAccess();
                RefreshProperties();
            }
        }

        private void RefreshProperties()
        {
            L.Debug();
            L.Debug( "Enter method:" );
            try
            {
                this._PropertyAccessViewModel.LimitVisibility = m_Object.LimitProperties;
                // The property list is materialized here. The per-employee query below stays
                // deferred and is run against m_DataContext inside the dispatched lambda, once per
                // flag per property.
                var props = m_DataContext.T_PROPERTies.Where( x => x.IsRemoved == false ).OrderBy( x => x.Name ).Select( x=> new{ Name =x.Name, Id = x.Id}).ToList();
                var values = m_DataContext.T_MINEMPLOYEE_PROPERTies.Where( x=> x.MINISTRY_EMPLOYEE == this.m_Object.ID ).Select( x=> new{ propId = x.PROPERTY, InEditor = x.InEditor, InList= x.InList} );
                // The view model is replaced asynchronously on the dispatcher, so Properties is
                // set after the ContentObject setter has returned. A property is marked InList or
                // InEditor if any stored row for it has that flag.
                this.Dispatcher.BeginInvoke( new Action( () => this._PropertyAccessViewModel.Properties = new ObservableCollection<PropertyAccessViewModel.Property>( props.Select(
                    x => new PropertyAccessViewModel.Property( x.Id, x.Name ) { InList = values.Any( v=> v.propId == x.Id && v.InList), InEditor = values.Any( v=> v.propId == x.Id && v.InEditor) } ) ) ) );
            }
            catch (Exception e)
            {
            L.Exception( e, "General exception", "" );
            throw;
            }
            finally
            {
                L.Debug( "Leave method" );
                L.Debug();
    }
}
        private void RefreshRights()
        {
            L.Debug();
            L.Debug( "Enter method:" );
            try
            {
                // The rights are applied on the dispatcher. This also lets the method be triggered
                // from the cache-updated event.
                this.Dispatcher.BeginInvoke( new Action( () =>
                 {
                     AccessControl.ApplyRightOnVisibility( AccessControl.Right.ConfigureOrganzationalStructure, tabEmployeeData );
                     AccessControl.ApplyRightOnVisibility( AccessControl.Right.ConfigureOrganzationalStructure, tabSubscription );
                     AccessControl.ApplyRightOnVisibility( AccessControl.Right.ConfigureAccessControl, tabUser );
                     // A user who may configure access control but not the organisational
                     // structure is switched to the user tab, which is the one governed by the
                     // right they hold.
                     if (AccessControl.HasRight( AccessControl.Right.ConfigureAccessControl, false ) && !AccessControl.HasRight( AccessControl.Right.ConfigureOrganzationalStructure, false ))
                         tabControl.SelectedItem = tabUser;
                 } ) );
            }
            catch (Exception e)
            {
                L.Exception( e, "General exception", "" );
                throw;
            }
            finally
            {
                L.Debug( "Leave method" );
                L.Debug();
            }
        }

        void RefreshCasesAccess()
        {
            LoadTree( m_Object.ID );
        }

        ObservableCollection<DepartmentElement> m_Departments = new ObservableCollection<DepartmentElement>();

        public long? DepartmentId { get; set; }

        /// <summary>
        /// Rebuilds the department tree and ticks the departments this employee already has case
        /// access to. On failure it shows the error and leaves the tree partly filled.
        /// </summary>
        void LoadTree(long emploeeId)
        {
            try
            {
                m_Departments.Clear();

                // The first tree item is the empty department, disabled so that selecting it loads
                // no employee list.
                m_Departments.Add( DepartmentElement.EmptyDepartment );
                m_Departments[ 0 ].IsEnabled = false;

                using (var dataContext = new VeltatecDataContext( BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString ) )
                {
                    List<DepartmentElement> allDepartments = dataContext.T_MINISTRY_DEPARTMENTs.Where( x => x.IsRemoved == false ).OrderBy( x => x.ShortName ).Select( x => new DepartmentElement( x.ID )
                    {
                        Name                = x.NAME,
                        ShortName           = x.ShortName,
                        ParentDepartment    = null != x.ParentDepartment ? new DepartmentElement( x.ParentDepartment.Value ) : null,
                        IsJudicalWork       = x.IsJudicalWork
                    } ).ToList();

                    DepartmentElement.RecursiveLoadDepartments( allDepartments, null, m_Departments, null, null );
                    DepartmentElement.EnableOnlyJudicalWork( allDepartments );

                    //инициализируем notifyAction для всех включеных департаментов, чтоб они определяли изменения
                    //сами, нужно для проследивания accesscase
                    foreach (var element in allDepartments)
                        if(element.IsEnabled)
                            element.NotifyAction = DepartmentPropertyChanged;

                    //инициализируем состояние чекбоксов
                    foreach (var caseAccess in m_Object.T_EMPLOEE_CASE_ACCESSes)
                    {
                        if (!caseAccess.AccessDepartmentId.HasValue)
                            continue;

                        // A record that points to a department not in the loaded list, such as a
                        // removed one, is skipped. If setting IsChecked raises the callback,
                        // DepartmentPropertyChanged finds the existing record and adds nothing.
                        var department = allDepartments.Where( x => x.Id == caseAccess.AccessDepartmentId.Value ).FirstOrDefault();
                        if (department != null)
                            department.IsChecked = true;
                    }

                }
            }
            catch (Exception exc)
            {
                L.Exception( exc, "General exception", "" );
                WELVOLORMessageBox.ShowException( exc );
                return;
            }
        }

        /// <summary>
        /// Keeps the employee's department case-access records in step with one tree checkbox. It
        /// reacts only to IsChecked and makes at most one add or one remove per call.
        /// </summary>
        void DepartmentPropertyChanged(DepartmentElement department, string propName)
        {
            try
            {
                if (propName == "IsChecked")
                {
                    //Для отмеченных департаментов добавляем запись в доступные дела, для неотмеченных - удаляем
                    T_EMPLOEE_CASE_ACCESS caseAccess = m_Object.T_EMPLOEE_CASE_ACCESSes.Where( x => x.AccessDepartmentId != null && x.AccessDepartmentId == department.Id ).FirstOrDefault();
                    if (department.IsChecked && caseAccess == null)
                    {
                        caseAccess = new T_EMPLOEE_CASE_ACCESS()
                        {
                            T_MINISTRY_EMPLOYEE = m_Object,
                            AccessDepartmentId = department.Id
                        };

                        m_Object.T_EMPLOEE_CASE_ACCESSes.Add( caseAccess );
                    }

                    else if (!department.IsChecked && caseAccess != null)
                    {
                        // An Id of 0 means the record was added in this session and never saved,
                        // so it only has to leave the collection. A saved record must also be
                        // queued for deletion.
                        if (caseAccess.Id != 0)
                            m_DataContext.T_EMPLOEE_CASE_ACCESSes.DeleteOnSubmit( caseAccess );

                        m_Object.T_EMPLOEE_CASE_ACCESSes.Remove( caseAccess );
                    }
                }
            }
            catch (Exception exc)
            {
                L.Exception( exc, "General exception", "" );
                WELVOLORMessageBox.ShowException( exc );
                return;
            }
        }
        /// <summary>
        /// Does the same as DepartmentPropertyChanged, but for records keyed by AccessEmploeeId. It
        /// is hooked to the employee list items built in LoadList.
        /// </summary>
        void EmploeePropertyChanged(EmploeeElement emploee, string propName)
        {
            try
            {
                if (propName == "IsChecked")
                {
                    //Для отмеченных сотрудников добавляем запись в доступные дела, для неотмеченных - удаляем
                    var caseAccess = m_Object.T_EMPLOEE_CASE_ACCESSes.Where( x => x.AccessEmploeeId != null && x.AccessEmploeeId == emploee.Id ).FirstOrDefault();
                    if (emploee.IsChecked && caseAccess == null)
                    {
                        caseAccess = new T_EMPLOEE_CASE_ACCESS()
                        {
                            T_MINISTRY_EMPLOYEE = m_Object,
                            AccessEmploeeId = emploee.Id
                        };

                        m_Object.T_EMPLOEE_CASE_ACCESSes.Add( caseAccess );
                    }

                    else if (!emploee.IsChecked && caseAccess != null)
                    {
                        if (caseAccess.Id != 0)
                            m_DataContext.T_EMPLOEE_CASE_ACCESSes.DeleteOnSubmit( caseAccess );

                        m_Object.T_EMPLOEE_CASE_ACCESSes.Remove( caseAccess );
                    }
                }
            }
            catch (Exception exc)
            {
                L.Exception( exc, "General exception", "" );
                WELVOLORMessageBox.ShowException( exc );
                return;
            }
        }

        void LoadList(long? departmentId)
        {
            try
            {
                listEmploees.ItemsSource = null;

                using (var dataContext = new VeltatecDataContext( BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString ) )
                {
                    var employees = dataContext.T_MINISTRY_EMPLOYEEs.Where( x => x.IsRemoved == false ); 

                    // A null departmentId selects employees with no department. Otherwise only
                    // employees of that exact department are selected; subdepartments are not
                    // included.
                    List<EmploeeElement> filtered = employees
                    .Where( x => ( departmentId == null && x.MINISTRY_DEPARTMENT == null ) || ( departmentId != null && departmentId == x.MINISTRY_DEPARTMENT ) )
                    .Select( x => new EmploeeElement( x.ID ) { Name = x.NAME, Surname = x.SURNAME, Patronymic = x.PATRONYMIC, Phone = x.PhoneNumber } ).ToList();

                    // The callback is attached before the checkboxes are initialised. Existing
                    // records are then found by the handler, so no duplicates are created.
                    foreach (var element in filtered)
                        element.NotifyAction = EmploeePropertyChanged;

                    //инициализируем состояние чекбоксов
                    foreach (var caseAccess in m_Object.T_EMPLOEE_CASE_ACCESSes)
                    {
                        if (!caseAccess.AccessEmploeeId.HasValue)
                            continue;

                        var employee = filtered.Where( x => x.Id == caseAccess.AccessEmploeeId.Value ).FirstOrDefault();
                        if (employee != null)
                            employee.IsChecked = true;
                    }

                    // The list is assigned only after it is fully built. If loading fails, the
                    // list stays cleared from the start of this method.
                    listEmploees.ItemsSource = filtered;
                }
            }
            catch (Exception exc)
            {
                L.Exception( exc, "General exception", "" );
                WELVOLORMessageBox.ShowException( exc );
                return;
            }
        }


        private void bDepSelect_Click(object sender, RoutedEventArgs e)
        {
            // -1 is passed when the employee has no department. The department is replaced only if
            // the dialog returns Ok; otherwise the current one is kept.
            long depID = m_Object.T_MINISTRY_DEPARTMENT != null ? m_Object.T_MINISTRY_DEPARTMENT.ID : -1;
            if (Dictionary_MinDepartment_List.ShowDialog(ref depID, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.DEPARTMENTS, null ).Ok)
            {
                var department = m_DataContext.T_MINISTRY_DEPARTMENTs.Where( d => d.ID == depID );
                m_Object.T_MINISTRY_DEPARTMENT = department.FirstOrDefault();
            }
        }

        private void treeViewDepartment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // The list is cleared first, so selecting a disabled node such as the empty
                // department shows no employees.
                listEmploees.ItemsSource = null;

                DepartmentElement element = treeViewDepartment.SelectedItem as DepartmentElement;
                if (null != element && element.IsEnabled)
                    LoadList( element?.Id );
            }
            catch
            (Exception exc)
            {
                L.Exception( exc, "General exception", "" );
                WELVOLORMessageBox.ShowException( exc );
                return;
            }
            finally
            {
                L.Debug( "Leave method" );
                L.Debug();
            }
        }

        /// <summary>
        /// Opens the editor modally and returns true only if the window returns true. A null dialog
        /// result or any exception gives false.
        /// </summary>
        internal static bool ShowDialog(long selectedId, bool firsShowSubscription = false, long? departmentId = null)
        {
            try
            {
                WELVOLORWindow win = new WELVOLORWindow();
                Dictionary_MinDepEmployee ctrl = new Dictionary_MinDepEmployee();
                win.SizeToContent = SizeToContent.WidthAndHeight;

                //и подставляем его в окно
                win.ContentGrid.Child = ctrl;
                // A new employee is placed in this department.
                ctrl.DepartmentId = departmentId;
                // DepartmentId must already be set, because the ContentObject setter reads it when
                // it creates a new employee.
                ctrl.ContentObject = selectedId;

                if (firsShowSubscription)
                    ctrl.tabSubscription.IsSelected = true;

                return win.ShowDialog()??false;
            }
            catch
            (Exception e)
            {
                L.Exception( e, "General exception", "" );
                WELVOLORMessageBox.ShowException( e );
                return false;
            }
        }

        /// <summary>
        /// Because CacheUpdated is static, the handler is attached only while the control is
        /// visible. A hidden control therefore gets no refreshes and is not kept referenced by the
        /// event.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible == true)
            {
                RefreshRights();
                AccessControl.CacheUpdated += AccessControl_CacheUpdated;
            }
            else
            {
                AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
            }
        }

        private void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }

        private void checkAllowUser_Checked(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug( "Enter method:" );
            try
            {
                // 0 means the editor holds no user yet. After -1 is assigned, the editor's
                // DataContext is read as a T_USER and tied to this employee. A user the editor
                // already holds is left as it is.
                if (userEditor.ContentObject == 0)
                {
                    userEditor.ContentObject = -1;
                    T_USER user = userEditor.DataContext as T_USER;
                    user.T_MINISTRY_EMPLOYEE = m_Object;
                }
            }
            catch (Exception exc)
            {
                L.Exception( exc, "General exception", "" );
                WELVOLORMessageBox.ShowException( exc );
                return;
            }
            finally
            {
                L.Debug( "Leave method" );
                L.Debug();
            }
        }


        private void checkAllowUser_Unchecked(object sender, RoutedEventArgs e)
        {
            L.Debug( "Enter method:" );
            try
            {
            }
            catch (Exception exc)
            {
                L.Exception( exc, "General exception", "" );
                WELVOLORMessageBox.ShowException( exc );
                return;
            }

            finally
            {
                L.Debug( "Leave method" );
            }
        }

        /// <summary>
        /// Returns false instead of throwing. The missing-surname exception is caught below, shown
        /// to the user and turned into false. The user editor is checked only when a user is
        /// allowed.
        /// </summary>
        public bool Verify()
        {
            try
            {
                if (string.IsNullOrWhiteSpace( m_Object.SURNAME ))
                {
                    throw new UserVisibleException( "Необходимо указать фамилию сотрудника" );
                }

                bool userValid = true;
                if (checkAllowUser.IsChecked.Value)
                {
                    userValid = userEditor.Verify();
                }

                return userValid;
            }
            catch (Exception e)
            {
                L.Exception( e, "General exception", "" );
                WELVOLORMessageBox.ShowException( e );
                return false;
            }
        }

        private void bPositionSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The current position ID, or 0 when there is none, preselects the list. A result
                // of 0 or below leaves the position unchanged.
                long selected = EnumeratorListCtrl<T_POSITION>.ShowDialog<T_POSITION>( "Должности", m_Object.T_POSITION?.ID ?? 0 );
                if(selected > 0)
                {
                    var position = m_DataContext.T_POSITIONs.Where(x => x.ID == selected).FirstOrDefault();
                    m_Object.T_POSITION = position;
                }
            }
            catch (Exception exc)
            {
                L.Exception( exc, "General exception", "" );
                WELVOLORMessageBox.ShowException( exc );
                return;
            }

        }


        #region XAML commands

        /// <summary>
        /// Toggles the InList column. If any property is ticked, all are cleared; otherwise all are
        /// ticked. For example, with three properties and one ticked, all three become unticked.
        /// </summary>
        private void bInList_Click(object sender, RoutedEventArgs e)
        {
            if(_PropertyAccessViewModel.Properties == null)
                return;
            var isChecked = _PropertyAccessViewModel.Properties.Any( x => x.InList );
            _PropertyAccessViewModel.Properties.ToList().ForEach( x => x.InList = !isChecked );
        }
        /// <summary>
        /// Applies the same toggle rule as bInList_Click to the InEditor column.
        /// </summary>
        private void bInEditor_Click(object sender, RoutedEventArgs e)
        {
            if(_PropertyAccessViewModel.Properties == null)
                return;
            var isChecked = _PropertyAccessViewModel.Properties.Any( x => x.InEditor );
            _PropertyAccessViewModel.Properties.ToList().ForEach( x => x.InEditor = !isChecked );
        }
        #endregion XAML commands
    }
}
