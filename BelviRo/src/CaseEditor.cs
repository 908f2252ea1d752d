/*
 * Edits one court case in a WPF card and keeps a single LINQ to SQL data context for the card's
 * whole life. ShowDialog builds the window and sets the new-case fields; assigning ContentObject
 * then loads the case, or builds a new one, and Draw fills the lookups, parties, instances, files
 * and properties from that context. Changes to the case and its parties wait in the context until
 * Apply. Apply inserts a new case, submits, and then stores properties and reloads files under the
 * id the database assigned. Instances are edited in their own cards, so their list is read again
 * from the database after each change. Rights are applied on the dispatcher each time the control
 * becomes visible or the access cache changes.
 */
namespace BelviRo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data.Linq;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using TelraDor;
    using BelleLor;

    /// <summary>
    /// The case card: the case's own fields, its parties, its instances (each opened in its own
    /// card), related cases, bankruptcy, files and properties. One data context serves the card,
    /// so every edit reaches the database in Apply.
    /// </summary>
    public partial class CaseEditor : UserControl
    {
        /// <summary>
        /// Names of the party kinds, keyed by the ACT_PERSON_TYPE stored for each party.
        /// </summary>
        static readonly Dictionary<long, string> m_PersonTypeNames = new Dictionary<long, string>
        {
            { (long)PersonType.Claimant, "Истец / заявитель" },
            { (long)PersonType.Defendant, "Ответчик / должник" },
            { (long)PersonType.ThirdParty, "Третье лицо" },
            { (long)PersonType.Interested, "Заинтересованное лицо" }
        };

        /// <summary>
        /// The case shown by the card, assigned only by the ContentObject setter; the handlers and
        /// the getter read it without a null check, so the setter must run first.
        /// </summary>
        T_ACT m_Act;
        /// <summary>
        /// Lookups, parties and instances are all read through this one context, so they are the
        /// same tracked objects the case refers to, and one SubmitChanges in Apply covers them.
        /// </summary>
        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
        /// <summary>
        /// True until Apply inserts the case. ContentObject also sets it when no case has the given
        /// id, and Draw reads it to skip loading files that cannot exist yet.
        /// </summary>
        bool m_IsNew;
        bool m_IsBankruptcy;
        /// <summary>
        /// Read only by NewCase, so it has an effect only when a new case is built.
        /// </summary>
        NewCasePrametersStruct? m_NewCaseParameters;
        long? m_ClaimId;

        public CaseEditor()
        {
            InitializeComponent();

            // DrawPersons and DrawInstances clear and refill these collections rather than
            // replacing them.
            listCases.ElementCollection = new ObservableCollection<object>();
            listCases.SetSourceItemType(typeof(ElementAct), new List<WELVOLORColumn>
            {
                new WELVOLORColumn<ElementAct>(x => x.ActNumber, "Номер дела", 120, numericSort: true),
                new WELVOLORColumn<ElementAct>(x => x.NameHeadPerson, "Истцы", 160),
                new WELVOLORColumn<ElementAct>(x => x.Defendants, "Ответчики", 160),
                new WELVOLORColumn<ElementAct>(x => x.NameCourt, "Суд", 160),
                new WELVOLORColumn<ElementAct>(x => x.ActStatus, "Стадия дела", 120)
            });

            listPersons.ElementCollection = new ObservableCollection<object>();
            listPersons.SetSourceItemType(typeof(PersonElement), new List<WELVOLORColumn>
            {
                new WELVOLORColumn<PersonElement>(x => x.Name, "Наименование", 300),
                new WELVOLORColumn<PersonElement>(x => x.TypeName, "Процессуальное положение", 200)
            });

            listInstances.ElementCollection = new ObservableCollection<object>();
            listInstances.SetSourceItemType(typeof(ElementInstance), new List<WELVOLORColumn>
            {
                new WELVOLORColumn<ElementInstance>(x => x.Name, "Инстанция", 200),
                new WELVOLORColumn<ElementInstance>(x => x.CourtName, "Суд", 250),
                new WELVOLORColumn<ElementInstance>(x => x.Number, "Номер дела", 150)
            });

            comboPersonType.ItemsSource = m_PersonTypeNames;
            // Selecting the first entry means the add-party button has a party kind from the
            // start.
            comboPersonType.SelectedIndex = 0;

            exportToWord.ExportWholeCase += exportToWord_ExportWholeCase;
            exportToWord.ExportWholeClaim += exportToWord_ExportWholeClaim;
            // The lambda reads m_Act when the event fires, so a template gets the case as it is
            // then, including a case stored after the card opened.
            exportToWord.ExportByTemplate += template => ReportGenerator.OpenTemplateDocument(template, m_Act);
        }

        /// <summary>
        /// Opens the card of a case, or of a new case when isNew is set or no case has the id.
        /// A new case takes over newCaseParameters, is marked as a bankruptcy with isBankruptcy and
        /// is tied to the claim claimId. readOnly shows the card with only a Close button. Returns
        /// the case's id once it is stored, otherwise null.
        /// </summary>
        public static long? ShowDialog(long actId, bool isNew = false, Window owner = null, bool readOnly = false, bool isBankruptcy = false,
            NewCasePrametersStruct? newCaseParameters = null, long? claimId = null)
        {
            CaseEditor editor = new CaseEditor();
            editor.m_IsNew = isNew;
            editor.m_IsBankruptcy = isBankruptcy;
            editor.m_NewCaseParameters = newCaseParameters;
            editor.m_ClaimId = claimId;

            WELVOLORWindow wnd = new WELVOLORWindow(owner, readOnly ? (bool?)false : null);
            wnd.Title = isNew ? "Новое дело" : "Редактирование карточки дела";
            wnd.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/Images/card_medium.png"));
            wnd.Width = 800;
            wnd.MinWidth = 700;
            wnd.Height = 650;
            wnd.MinHeight = 600;
            wnd.ContentGrid.Child = editor;

            // A task on the case needs the case stored, so the button asks for a save first.
            if (AccessControl.HasRight(AccessControl.Right.TasksCreateOutgoingTask, false))
            {
                Button taskButton = CreateTaskButton("Создать задачу по делу.");
                taskButton.Click += (s, e) =>
                {
                    // An unsaved case still has ID 0, and a task can only refer to a stored case.
                    if (editor.m_Act.ID <= 0)
                    {
                        WELVOLORMessageBox.Show("Сначала необходимо сохранить дело. Для сохранения дела нажмите кнопку 'Применить'", "Добавление задачи",
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    var service = new Tasks.Services.OutgoingTaskService(ViewManager.Default);
                    var vm = service.CreateNew();
                    // The task is tied to the case through its stored id, not through this card's
                    // data context.
                    vm.Case = service.GetCase(editor.m_Act.ID);
                    ViewManager.Default.ShowDialog(vm, Tasks.ViewModels.TaskListViewModel.GetOutgoingSettings());
                };
                wnd.BorderAdditional.Child = taskButton;
            }

            // Loads the case, so the fields above must be set before.
            editor.ContentObject = actId;
            wnd.ShowDialog();
            // For example, a new case closed without Apply keeps ID 0 and yields null, while an
            // existing case yields its id even if nothing was saved.
            return editor.m_Act != null && editor.m_Act.ID > 0 ? (long?)editor.m_Act.ID : null;
        }

        #region IPSKWindow, IPSKVerifyWindow Members

        public void Apply()
        {
            // Clearing the flag after the insert keeps a second Apply from inserting the same case
            // again.
            if (m_IsNew)
            {
                m_DataContext.T_ACTs.InsertOnSubmit(m_Act);
                m_IsNew = false;
            }
            // The case's file collection is handed over before SubmitChanges, so whatever Save
            // adds to it is submitted together with the case.
            fileEditor.Save(m_Act.T_FILEs);

            // A new case gets its ID here, which the properties and the file list are stored
            // under.
            m_DataContext.SubmitChanges();

            propertyValuesCtrl.Save(m_Act.ID, PropertyObjectType.Case);
            fileEditor.ObjectId = m_Act.ID;
            fileEditor.Load();
            // The instances are redrawn because a new case now has an id under which they can be
            // read.
            DrawInstances();
        }

        public bool IsReadySave
        {
            // The card counts as ready only when both the form's validator and the property
            // control accept their fields.
            get { return Validator.IsValid(this) && propertyValuesCtrl.IsAllValid; }
        }

        /// <summary>
        /// The setter takes the case id and loads the card; the getter returns the case's id.
        /// </summary>
        public long ContentObject
        {
            get { return m_Act.ID; }
            set
            {
                try
                {
                    // When the card was opened as new, the query is skipped even if an id was
                    // passed.
                    m_Act = m_IsNew ? null : m_DataContext.T_ACTs.FirstOrDefault(x => x.ID == value);
                    if (m_Act == null)
                    {
                        m_IsNew = true;
                        // An id that matches no case also produces a blank new case instead of an
                        // error.
                        m_Act = NewCase();
                    }
                    Draw();
                }
                catch (Exception ex)
                {
                    // A failure while loading is logged and shown to the user, and the card stays
                    // open with whatever m_Act holds at that point.
                    L.Exception(ex, "General exception");
                    WELVOLORMessageBox.ShowException(ex);
                }
            }
        }

        public bool Verify()
        {
            // EnsureSaved calls this before Apply, so an invalid card is never saved from there.
            if (!IsReadySave)
            {
                WELVOLORMessageBox.Show("Чтобы сохранить карточку, необходимо заполнить обязательные поля, выделенные красной рамкой", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            return true;
        }

        #endregion

        #region Static helpers

        /// <summary>
        /// Shows a card's window with buttons for editing when the user has one of editRights, and
        /// only with Close otherwise; a user with none of readOnlyRights either gets the card
        /// disabled. Only the control the window shows decides this, so controls inside a card
        /// leave it to the card.
        /// </summary>
        public static void ApplyCaseRightsOnWelvolorWindow(FrameworkElement element, IEnumerable<AccessControl.Right> editRights, IEnumerable<AccessControl.Right> readOnlyRights)
        {
            WELVOLORWindow window = Window.GetWindow(element) as WELVOLORWindow;
            // Controls nested inside another card's window fail this check and return without
            // changing anything.
            if (window == null || window.ContentGrid.Child != element) return;

            bool canEdit = AccessControl.HasAnyRight(editRights.ToArray());
            window.CanApply = canEdit;
            // A user who can edit always keeps the card enabled, whatever readOnlyRights hold.
            element.IsEnabled = canEdit || AccessControl.HasAnyRight(readOnlyRights.ToArray());
        }

        public static void ApplyCaseRightsOnWelvolorWindow(FrameworkElement element, AccessControl.Right editRight, AccessControl.Right readOnlyRight)
        {
            // Wraps each single right in a one-element array for the overload above.
            ApplyCaseRightsOnWelvolorWindow(element, new[] { editRight }, new[] { readOnlyRight });
        }

        /// <summary>
        /// The button for a card's window that creates a task; the caller handles its Click.
        /// </summary>
        public static Button CreateTaskButton(string toolTip)
        {
            return new Button
            {
                Content = "Создать задачу",
                ToolTip = toolTip,
                MinWidth = 75,
                Margin = new Thickness(3),
                Padding = new Thickness(6, 0, 6, 0)
            };
        }

        /// <summary>
        /// The instance of the case with the latest court session, 0 when it has none.
        /// </summary>
        public static long GetLastInstance(long actId)
        {
            // A separate short-lived context reads what is stored and does not see the card's
            // pending changes.
            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                // Only the first row the procedure returns is used.
                return dc.PR_GET_MAX_CHRONOLOGY(actId).Select(x => x.InstanceID).FirstOrDefault();
            }
        }

        #endregion

        /// <summary>
        /// A new active case, with what it takes over from the case it is created from.
        /// </summary>
        T_ACT NewCase()
        {
            // A new case starts active and carries the claim it was opened from, which may be
            // null.
            T_ACT act = new T_ACT
            {
                ACT_STATE = (int)CaseState.Active,
                ActCreated = true,
                CreateDateTime = m_DataContext.GetSystemDate(),
                ClaimId = m_ClaimId
            };
            // The flag is only ever set to true here; otherwise it keeps its default.
            if (m_IsBankruptcy) act.IsBankruptcy = true;

            if (m_NewCaseParameters.HasValue)
            {
                NewCasePrametersStruct parameters = m_NewCaseParameters.Value;
                act.MAJOR_EXECUTOR = parameters.MajorExecutorId;
                act.OrganizationId = parameters.OrganizationId;
                // A null list of executors or co-executors is treated as empty, so no employee
                // links are added for it.
                foreach (long id in parameters.ExecutorsIds ?? new List<long>())
                    act.T_MINEMPLOYEE_ACTs.Add(new T_MINEMPLOYEE_ACT { MINISTRY_EMPLOYEE = id, MINEMPLOYEE_TYPE = (int)EmployeeType.Executor });
                foreach (long id in parameters.CoExecutorsIds ?? new List<long>())
                    act.T_MINEMPLOYEE_ACTs.Add(new T_MINEMPLOYEE_ACT { MINISTRY_EMPLOYEE = id, MINEMPLOYEE_TYPE = (int)EmployeeType.CoExecutor });
                // Null defendant ids are dropped before the query.
                var defendantIds = (parameters.DefendantsIds ?? new List<long?>()).Where(x => x != null).ToList();
                // The parties are loaded through this context, so the new links attach to tracked
                // rows. Ids with no row are skipped, and repeated ids give one link each: {5,
                // null, 5} becomes {5, 5}, the query returns party 5 once, and one link is added.
                foreach (T_ACT_PERSON person in m_DataContext.T_ACT_PERSONs.Where(x => defendantIds.Contains(x.ID)).ToList())
                    act.T_ACTPERSON_ACTs.Add(new T_ACTPERSON_ACT { T_ACT_PERSON = person, ACT_PERSON_TYPE = (long)PersonType.Defendant });
            }
            return act;
        }

        void Draw()
        {
            // The combo lists come from the same context as the case, so the case's references are
            // the very objects the combos hold.
            comboDisput.ItemsSource = m_DataContext.T_DISPUTs.OrderBy(x => x.NAME).ToList();
            comboActStatus.ItemsSource = m_DataContext.T_ACT_STATUS.OrderBy(x => x.NAME).ToList();
            comboActState.ItemsSource = m_DataContext.T_ACT_STATEs.OrderBy(x => x.ID).ToList();
            comboBankruptcyState.ItemsSource = m_DataContext.T_BANCRUPTCY_CASE_STATEs.OrderBy(x => x.NAME).ToList();

            // The XAML bindings read the case through this DataContext.
            DataContext = m_Act;
            // The lead employee's name is written by hand here and again in
            // buttonSelectEmployee_Click.
            textEmployee.Text = m_Act.T_MINISTRY_EMPLOYEE == null ? null : m_Act.T_MINISTRY_EMPLOYEE.DisplayName;

            DrawPersons();
            DrawInstances();
            LoadCases();

            fileEditor.ObjectId = m_Act.ID;
            // A new case has no stored files, so nothing is loaded for it, but its properties are
            // still loaded with ID 0.
            if (!m_IsNew) fileEditor.Load();
            propertyValuesCtrl.Load(m_Act.ID, PropertyObjectType.Case);
        }

        void DrawPersons()
        {
            listPersons.ElementCollection.Clear();
            // Links marked IsIgnored are hidden, and the rest are grouped by the numeric order of
            // ACT_PERSON_TYPE.
            foreach (T_ACTPERSON_ACT link in m_Act.T_ACTPERSON_ACTs.Where(x => !x.IsIgnored).OrderBy(x => x.ACT_PERSON_TYPE))
            {
                string typeName;
                // A null type is read as 0. A type missing from the dictionary leaves typeName
                // null, so that row shows no position.
                m_PersonTypeNames.TryGetValue(link.ACT_PERSON_TYPE ?? 0, out typeName);
                listPersons.ElementCollection.Add(new PersonElement
                {
                    Link = link,
                    Name = link.T_ACT_PERSON == null ? null : link.T_ACT_PERSON.SHORT_NAME,
                    TypeName = typeName
                });
            }
        }

        /// <summary>
        /// The instances not deleted, read again from the database, since the instance cards
        /// store them through their own data contexts.
        /// </summary>
        List<T_INSTANCE> LoadInstances()
        {
            // An unsaved case cannot have stored instances, so no query is made.
            if (m_Act.ID <= 0) return new List<T_INSTANCE>();

            List<T_INSTANCE> instances = m_DataContext.T_INSTANCEs.Where(x => x.ACT == m_Act.ID).ToList();
            // KeepChanges overwrites the cached values with what the instance cards stored, but
            // keeps changes still pending in this context, such as a Deleted mark set by
            // buttonRemoveInstance_Click.
            m_DataContext.Refresh(RefreshMode.KeepChanges, instances);
            // Filtering after the refresh also hides instances whose removal is still pending, and
            // the list is ordered by instance type and then by creation id.
            return instances
                .Where(x => x.StateID != (long)InstanceState.Deleted)
                .OrderBy(x => x.INSTANCE_TYPE).ThenBy(x => x.ID)
                .ToList();
        }

        void DrawInstances()
        {
            listInstances.ElementCollection.Clear();
            List<T_INSTANCE> instances = LoadInstances();
            // Returning early also skips the stored procedure call for a case without instances.
            if (instances.Count == 0) return;

            // One lookup serves every row, so each row gets the same LastInstanceId.
            long lastInstanceId = GetLastInstance(m_Act.ID);
            foreach (T_INSTANCE instance in instances)
            {
                listInstances.ElementCollection.Add(new ElementInstance
                {
                    ID = instance.ID,
                    InstanceType = (InstanceType)instance.INSTANCE_TYPE,
                    Name = Common.GetNameInstance((InstanceType)instance.INSTANCE_TYPE),
                    Number = StageNumber(instance),
                    CourtName = instance.T_COURT == null ? null : instance.T_COURT.TITLE,
                    ActId = m_Act.ID,
                    ActState = (CaseState)(m_Act.ACT_STATE ?? 0),
                    LastInstanceId = lastInstanceId
                });
            }
        }

        /// <summary>
        /// The case number the instance's own card holds.
        /// </summary>
        static string StageNumber(T_INSTANCE instance)
        {
            // The number is taken from the first row of the child table that matches the instance
            // type, and an unknown type gives null.
            switch ((InstanceType)instance.INSTANCE_TYPE)
            {
                case InstanceType.FirstInstance: return instance.T_FIRST_INSTANCEs.Select(x => x.NUMBER).FirstOrDefault();
                case InstanceType.Appeal: return instance.T_APPEALs.Select(x => x.NUMBER).FirstOrDefault();
                case InstanceType.Cassation: return instance.T_CASSATIONs.Select(x => x.NUMBER).FirstOrDefault();
                case InstanceType.WatchSubject: return instance.T_WATCH_SUBJECTs.Select(x => x.NUMBER).FirstOrDefault();
                case InstanceType.WatchSupCourt: return instance.T_WATCH_SUP_COURT_RFs.Select(x => x.NUMBER).FirstOrDefault();
                case InstanceType.Execution: return instance.T_EXECUTIONs.Select(x => x.NUMBER).FirstOrDefault();
                default: return null;
            }
        }

        /// <summary>
        /// Instances, sessions and notices need the case stored; a new case is saved first when
        /// the user agrees and the card is valid.
        /// </summary>
        bool EnsureSaved()
        {
            // A stored case needs no prompt.
            if (m_Act.ID > 0) return true;

            if (WELVOLORMessageBox.Show("Карточка не сохранена. Для продолжения необходимо сохранить карточку. Сохранить и продолжить?",
                "Сохранение", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return false;
            // If the user answers No or the card is invalid, nothing is saved and the caller
            // stops.
            if (!Verify()) return false;

            Apply();
            // Success is judged by the id Apply produced, not by Apply returning.
            return m_Act.ID > 0;
        }

        /// <summary>
        /// Opens the card of the selected instance; files added there also show in the case's
        /// file list.
        /// </summary>
        void EditInstance()
        {
            ElementInstance instance = listInstances.ListView.SelectedItem as ElementInstance;
            if (instance == null) return;

            // For a type with no card nothing opens, but the list and the files are still reloaded
            // below.
            switch (instance.InstanceType)
            {
                case InstanceType.FirstInstance: FirstInstanceEditor.ShowDialog(instance.ID, m_Act.ID); break;
                case InstanceType.Appeal: AppealEditor.ShowDialog(instance.ID, m_Act.ID); break;
                case InstanceType.Cassation: CassationEditor.ShowDialog(instance.ID, m_Act.ID); break;
                case InstanceType.WatchSubject: WatchSubjectEditor.ShowDialog(instance.ID, m_Act.ID); break;
                case InstanceType.WatchSupCourt: WatchSupCourtEditor.ShowDialog(instance.ID, m_Act.ID); break;
                case InstanceType.Execution: ExecutionEditor.ShowDialog(instance.ID, m_Act.ID); break;
            }
            DrawInstances();
            fileEditor.Load(false);
        }

        #region Event Handlers (main part)

        private void buttonSelectEmployee_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null lead employee is passed to the picker as 0.
                long employeeId = m_Act.MajorEmloee ?? 0;
                if (!Dictionary_MinDepartment_List.ShowDialog(ref employeeId, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES).Ok)
                    return;

                // The chosen id is looked up in this context. If no employee matches, the case
                // stays unchanged.
                T_MINISTRY_EMPLOYEE employee = m_DataContext.T_MINISTRY_EMPLOYEEs.FirstOrDefault(x => x.ID == employeeId);
                if (employee == null) return;
                // Setting the association is enough; the stored reference follows on
                // SubmitChanges.
                m_Act.T_MINISTRY_EMPLOYEE = employee;
                textEmployee.Text = employee.DisplayName;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonAddPerson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                long personId = 0;
                List<CasePersonElement> selected;
                if (!Dictionary_ActPers_List.ShowDialog(ref personId, out selected, Dictionary_ActPers_List.ActPersonViewMode.Full).Ok)
                    return;

                // The selected party kind applies to every person added in this pass.
                long type = (long)comboPersonType.SelectedValue;
                // A multiple selection takes precedence, and only when it is empty or null is the
                // single personId used; for example, no selection and personId 7 gives {7}.
                List<long> ids = selected == null || selected.Count == 0 ? new List<long> { personId } : selected.Select(x => x.Id).ToList();
                foreach (T_ACT_PERSON person in m_DataContext.T_ACT_PERSONs.Where(x => ids.Contains(x.ID)).ToList())
                {
                    // A person takes each position in the case once.
                    if (m_Act.T_ACTPERSON_ACTs.Any(x => x.T_ACT_PERSON == person && x.ACT_PERSON_TYPE == type)) continue;
                    m_Act.T_ACTPERSON_ACTs.Add(new T_ACTPERSON_ACT { T_ACT_PERSON = person, ACT_PERSON_TYPE = type });
                }
                DrawPersons();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonRemovePerson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PersonElement person = listPersons.ListView.SelectedItem as PersonElement;
                if (person == null) return;
                if (WELVOLORMessageBox.Show("Вы уверены, что хотите убрать участника из дела?", "Внимание!", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                // The link is taken out of the case's collection so it disappears from the list at
                // once.
                m_Act.T_ACTPERSON_ACTs.Remove(person.Link);
                // ID 0 means the link was never stored, so detaching it is enough. A stored link
                // is also queued for deletion rather than only detached.
                if (person.Link.ID != 0)
                    m_DataContext.T_ACTPERSON_ACTs.DeleteOnSubmit(person.Link);
                DrawPersons();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonAddInstance_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The instance chooser needs the case's stored id.
                if (!EnsureSaved()) return;

                CardSelectWindow window = new CardSelectWindow { ActId = m_Act.ID, Owner = Window.GetWindow(this) };
                // The list is redrawn only when the chooser reports that an instance was created.
                if (window.ShowDialog() == true)
                    DrawInstances();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonEditInstance_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditInstance();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void listInstances_ElementDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e, object item)
        {
            try
            {
                EditInstance();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// The instance is marked deleted; the mark is stored with the card.
        /// </summary>
        private void buttonRemoveInstance_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ElementInstance element = listInstances.ListView.SelectedItem as ElementInstance;
                if (element == null) return;
                if (WELVOLORMessageBox.Show("Вы уверены, что хотите удалить инстанцию?", "Запрос на удаление", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                // Single throws if the row is gone, and the catch below then shows the error. The
                // mark is only pending until Apply; LoadInstances keeps it hidden in the meantime.
                m_DataContext.T_INSTANCEs.Single(x => x.ID == element.ID).StateID = (long)InstanceState.Deleted;
                listInstances.ElementCollection.Remove(element);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonCreateNotice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!EnsureSaved()) return;
                // The notice is offered for the next day: the context's system date, truncated to
                // midnight, plus one day.
                CreateNoticeCtrl.ShowDialog(m_DataContext, m_Act, m_DataContext.GetSystemDate().Date.AddDays(1));
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void exportToWord_ExportWholeCase(bool exportInstances)
        {
            try
            {
                // The document is built from the stored case, so an unsaved case is refused.
                if (m_Act.ID <= 0)
                {
                    WELVOLORMessageBox.Show("Сначала необходимо сохранить карточку дела нажав кнопку 'Применить'", "Вывод в MS Word", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // Instances are read fresh only when they are to be exported; otherwise an empty
                // list is passed.
                DocGenerator.GenerateCaseDocument(m_Act, exportInstances ? LoadInstances() : new List<T_INSTANCE>());
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void exportToWord_ExportWholeClaim()
        {
            try
            {
                // The claim is reached through the case's association, so a case without a claim
                // is refused.
                if (m_Act.T_CLAIM == null)
                {
                    WELVOLORMessageBox.Show("К делу не привязана претензия", "Вывод в MS Word", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                DocGenerator.GenerateClaimDocument(m_Act.T_CLAIM);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // The rights are applied later on the dispatcher, so this try only covers queuing.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // keepRights let the user edit; hideRights, with ViewCases, keep the card
                    // enabled for viewing.
                    var keepRights = new List<AccessControl.Right>();
                    var hideRights = new List<AccessControl.Right> { AccessControl.Right.ViewCases };

                    // A case led by the user, or not stored yet, may be edited with the own-cases
                    // right too, as on the instance cards.
                    if (m_Act != null && ((m_Act.T_MINISTRY_EMPLOYEE != null && m_Act.T_MINISTRY_EMPLOYEE.ID == LoginCtrl.m_LoggedInUser.EmploeeId) || m_Act.ID <= 0))
                    {
                        keepRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                        keepRights.Add(AccessControl.Right.ViewAndModifyCases);
                    }
                    else
                    {
                        keepRights.Add(AccessControl.Right.ViewAndModifyCases);
                        hideRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                    }

                    // Every control in the tree is handled against the edit rights first; the
                    // view-only buttons are opened up again right after.
                    AccessControl.ApplyAnyRightOnVisualTree(this, keepRights.ToArray());
                    // Viewing instances, related cases, documents and the export stay open to
                    // users who may only view.
                    foreach (UIElement element in new UIElement[] { buttonEditInstance, buttonViewCase, exportToWord, fileEditor.ButtonViewDoc })
                        AccessControl.ApplyAnyRightOnEnable(element, AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases);
                    // This is set last, so the employee box stays read-only whatever the tree pass
                    // did; the lead changes only through the select button.
                    textEmployee.IsReadOnly = true;

                    // For example, on a case led by someone else, a user holding only the
                    // own-cases right gets canEdit false but an enabled card, which is then shown
                    // with only Close.
                    ApplyCaseRightsOnWelvolorWindow(this, keepRights, hideRights);
                }));
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                // The exception is rethrown after logging, unlike the handlers that only show it.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                RefreshRights();
                // The handler is attached while visible and detached when hidden, so a hidden card
                // does not reapply rights and the static event does not keep holding it.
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

        #endregion

        /// <summary>
        /// A party of the case in the parties list.
        /// </summary>
        public class PersonElement
        {
            public string Name { get; set; }
            public string TypeName { get; set; }
            /// <summary>
            /// The association row behind the list entry, which buttonRemovePerson_Click detaches
            /// and, if stored, deletes.
            /// </summary>
            public T_ACTPERSON_ACT Link;
        }
    }
}
