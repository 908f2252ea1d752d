/*
 * Shows one calendar day as a list of appointments built from court session chronology entries and
 * from ingoing and outgoing tasks, and opens an editor for whichever entry the user selects. Draw
 * disables the control, shows the waiting indicator and hands the date to a BackgroundWorker.
 * worker_DoWork queries the database into a List<Appointment>, and worker_RunWorkerCompleted puts
 * that list into dayViewCalendar and re-enables the control. Selecting an element fills the m_
 * fields, which the button and double-click handlers then read to choose an editor. After an
 * editor closes, the day is usually redrawn from calendarMount's selected date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autofac;
using TelraDor;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для CalendarDayCtrl.xaml
    /// </summary>
    public partial class CalendarDayCtrl : UserControl, IPSKWindow
    {
        #region main

        public CalendarDayCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selection state written by dayViewCalendar_SelectedElementChanged and read by the edit
        /// handlers. Zero means nothing is selected: EditChronology, EditInstance and EditAct each
        /// return without doing anything when the id they guard on is zero.
        /// </summary>
        private InstanceType m_InstanceType = 0;
        private long m_InstanceID = 0;
        private long m_ActID = 0;
        private long m_ChronologyID = 0;
        /// <summary>
        /// Set only when the selected chronology has no instance but does have a crime case.
        /// buttonActEdit_Click uses it only when m_ActID is not positive, to open the criminal case
        /// dialog instead of the act editor.
        /// </summary>
        private long m_CrimeCaseId = 0;

        /// <summary>
        /// Non-null when the last selected element was a task. The edit button and double-click
        /// then open the task editor instead of the chronology editor. It is cleared when a
        /// chronology is selected and after every reload.
        /// </summary>
        private CalendarTaskElement m_selectedTask = null;

        /// <summary>
        /// Hosts a new instance in a 900 by 700 WELVOLORWindow with its apply and cancel buttons
        /// collapsed, and returns that window's ShowDialog result.
        /// </summary>
        public static bool? ShowDialog(DateTime? dateTime)
        {
            var calendar = new CalendarDayCtrl();
            var dialogWindow = new WELVOLORWindow() { Width = 900, Height = 700 };
            dialogWindow.buttonApply.Visibility = Visibility.Collapsed;
            dialogWindow.buttonCancel.Visibility = Visibility.Collapsed;
            dialogWindow.ContentGrid.Child = calendar;
            // The date is set only after the control is placed in ContentGrid. Draw sets the title
            // through Window.GetWindow(this), which needs a hosting window, so any draw triggered
            // from here needs the control to be hosted first.
            calendar.calendarMount.SelectedDate = dateTime;            
            return dialogWindow.ShowDialog();
        }

        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Starts an asynchronous reload of the given day. A null date returns at once and leaves
        /// the current appointments as they are. The control stays disabled, with the waiting
        /// indicator shown, until worker_RunWorkerCompleted runs, so the user cannot change the
        /// selection or start another load from this control while the worker is busy.
        /// </summary>
        public void Draw(DateTime? dateTime)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method");
            try
            {
                if (!dateTime.HasValue) return;
                this.calendarMount.SelectedDate = dateTime;
             
                // dayViewCalendar receives the date here on the UI thread; the worker only
                // supplies the appointments for it.
                this.dayViewCalendar.SelectedDateTime = dateTime.Value;

                // The title depends on the hosting window. If there is none, the exception is
                // caught below and shown through WELVOLORMessageBox.
                Window.GetWindow(this).Title = dateTime.HasValue ? dateTime.Value.ToString("dd MMMM yyyy") : "Дата неизвестна";

                waitingControl.WaitingProcess = true;
                waitingControl.Visibility = Visibility.Visible;
                this.IsEnabled = false;

                // A new BackgroundWorker is created for each call. The date travels as the worker
                // argument, so worker_DoWork never reads UI controls from its own thread.
                var worker = new BackgroundWorker();
                worker.DoWork += worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync(dateTime);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");

                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Runs on the UI thread after worker_DoWork. A successful result replaces
        /// dayViewCalendar.Appointments. An error rethrown by DoWork arrives in e.Error and is
        /// shown. A null result, which comes from DoWork returning early, leaves the old
        /// appointments in place. In all three cases the act, instance, chronology and task
        /// selection is reset afterwards.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method: param1={0}");
            try
            {
                if (e.Error == null && !e.Cancelled && e.Result != null)
                {
                    // DoWork always stores a List<Appointment>, so this cast yields the list.
                    this.dayViewCalendar.Appointments = e.Result as List<Appointment>;
                }
                else if (e.Error != null)
                {
                    WELVOLORMessageBox.ShowException(e.Error);
                }
                this.m_InstanceType = 0;
                this.m_InstanceID = 0;
                this.m_ActID = 0;
                this.m_ChronologyID = 0;
                this.m_selectedTask = null;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");

                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                // This runs even if applying the result throws, so the control is not left
                // disabled behind the waiting indicator.
                waitingControl.WaitingProcess = false;
                waitingControl.Visibility = Visibility.Collapsed;
                this.IsEnabled = true;

                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Runs on a worker thread with its own data context. It builds appointments in three
        /// passes: court session chronologies for the day, then ingoing tasks, then outgoing tasks,
        /// each from a query supplied by CalendarCtrl. Exceptions are rethrown so that
        /// BackgroundWorker delivers them to worker_RunWorkerCompleted as e.Error.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method");
            try
            {
                System.Nullable<System.DateTime> dateTime = (System.Nullable<System.DateTime>)e.Argument;

                if (!dateTime.HasValue) return;

                using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // The CalendarCtrl query is narrowed again to the exact calendar day by
                    // comparing date parts only. It is then projected to an anonymous shape, so
                    // only the needed columns are loaded when ToList runs it.
                    var courtChronologyQuerable = CalendarCtrl.GetCourtSessionSelectQuery(dateTime.Value, dc, false);
                    // Claimants holds the short name of the first act person of claimant type
                    // only, not a list of all claimants.
                    var courtChronologyList = courtChronologyQuerable.Where(x => dateTime.Value.Date == x.DT_DATE.Value.Date).Select(x => new
                    {
                        DT_DATE = x.DT_DATE,
                        ID = x.ID,
                        Instance = x.T_INSTANCE == null ? null : new
                        {
                            NUMBER = x.T_INSTANCE.T_ACT.NUMBER,
                            TITLE = x.T_INSTANCE.T_COURT.TITLE,
                            NameHeadPerson = x.T_INSTANCE.T_ACT.T_ACTPERSON_ACTs.FirstOrDefault(c => c.ACT_PERSON_TYPE == (long)PersonType.Claimant).T_ACT_PERSON.SHORT_NAME,
                            Claimants = x.T_INSTANCE.T_ACT.T_ACTPERSON_ACTs.FirstOrDefault(c => c.ACT_PERSON_TYPE == (long)PersonType.Claimant).T_ACT_PERSON.SHORT_NAME,
                            T_COURT_SESSION_RESULT = x.T_COURT_SESSION_RESULT.NAME,
                            SURNAME = x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.SURNAME,
                            DEMAND = x.T_INSTANCE.T_ACT.DEMAND
                        },
                        CrimeCase = x.T_CRIME_CASE == null ? null : new
                        {
                            MainTab_ActName = x.T_CRIME_CASE.MainTab_ActName,
                            Name = x.T_CRIME_CASE.T_JUDGE.Name,
                            SURNAME = x.T_CRIME_CASE.T_MINISTRY_EMPLOYEE.SURNAME,
                            TITLE = x.T_CRIME_CASE.T_JUDGE.T_COURT.TITLE
                        }
                    }).ToList();

                    var appoinments = new List<Appointment>();
                    var smallSpace = "";
                    // Builds the text for each chronology. For an instance it joins number, court
                    // title, claimant, employee surname and demand, with placeholder text for a
                    // blank number, court or surname. For a crime case it joins act name, judge
                    // and surname, with their own placeholders. A judge name J with court title C
                    // gives "J (C)", and a blank title gives just "J". An entry with neither an
                    // instance nor a crime case gets empty text.
                    appoinments.AddRange(courtChronologyList.Select(x => new Appointment()
                    {
                        SelectedDateTime = x.DT_DATE.Value,
                        Element = new CalendarChronolgyElement()
                        {
                            ChronologyID = x.ID,

                            Text = x.Instance != null
                                ? (string.IsNullOrWhiteSpace(x.Instance.NUMBER) ? "б/н" : x.Instance.NUMBER)
                                    + smallSpace + (string.IsNullOrWhiteSpace(x.Instance.TITLE) ? "Суд не назначен" : x.Instance.TITLE)
                                    + smallSpace + x.Instance.Claimants
                                    + smallSpace + (string.IsNullOrWhiteSpace(x.Instance.SURNAME) ? "без.исп." : x.Instance.SURNAME)
                                    + smallSpace + x.Instance.DEMAND
                                : x.CrimeCase != null
                                    ? (string.IsNullOrWhiteSpace(x.CrimeCase.MainTab_ActName) ? "б/н" : x.CrimeCase.MainTab_ActName)
                                    + smallSpace + (string.IsNullOrWhiteSpace(x.CrimeCase.Name) ? "Судья не назначен" : (x.CrimeCase.Name + (string.IsNullOrWhiteSpace(x.CrimeCase.TITLE) ? "" : " (" + x.CrimeCase.TITLE + ")")))
                                    + smallSpace + (string.IsNullOrWhiteSpace(x.CrimeCase.SURNAME) ? "без исп." : x.CrimeCase.SURNAME)
                                    : ""
                        }
                    }).ToList());

                    // For ingoing tasks, TaskId is the ingoing row's own Id. OutgoingTaskId, the
                    // title, the description and the due date come from the linked T_TASK_OUTGOING
                    // row. dayViewCalendar_SelectedElementChanged later looks the task up by
                    // OutgoingTaskId.
                    var ingoingTasksQuerable = CalendarCtrl.GetIngoingTaskSelectQuery(dateTime.Value, dc, false, true);

                    appoinments.AddRange(ingoingTasksQuerable.Select(x => new Appointment()
                        {
                            SelectedDateTime = x.T_TASK_OUTGOING.DueDate.Value,
                            Element = new CalendarTaskElement()
                            {
                                Direction = CalendarTaskElement.TaskDirection.Ingoing,
                                TaskId = x.Id,
                                Text = string.Format("Входящая задача: [#{0}] {1}", x.T_TASK_OUTGOING.Id, x.T_TASK_OUTGOING.Title),
                                ToolTip = string.Format("Входящая задача: [#{0}] {1}{2}{3}", x.T_TASK_OUTGOING.Id, x.T_TASK_OUTGOING.Title, Environment.NewLine, x.T_TASK_OUTGOING.Description),
                                OutgoingTaskId = x.T_TASK_OUTGOING.Id
                            }
                        }));

                    // Outgoing tasks use their own Id for both TaskId and OutgoingTaskId, so the
                    // selection handler reaches the same table for either direction.
                    var outgoingTasksQuerable = CalendarCtrl.GetOutgoingTaskSelectQuery(dateTime.Value, dc, false, true);

                    appoinments.AddRange(outgoingTasksQuerable.Select(x => new Appointment()
                        {
                            SelectedDateTime = x.DueDate.Value,
                            Element = new CalendarTaskElement()
                            {
                                Direction = CalendarTaskElement.TaskDirection.Outgoing,
                                TaskId = x.Id,
                                Text = string.Format("Исходящая задача: [#{0}] {1}", x.Id, x.Title),
                                ToolTip = string.Format("Исходящая задача: [#{0}] {1}{2}{3}", x.Id, x.Title, Environment.NewLine, x.Description),
                                OutgoingTaskId = x.Id
                            }
                        }));
                    // Result is set only after all three passes have loaded. An exception in any
                    // query leaves it unset, and the previous appointments stay in view.
                    e.Result = appoinments;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");

                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }    


        private IQueryable<T_COURT_SESSION_CHRONOLOGY> GetSelectQuery(
            DateTime? dateTime, VeltatecDataContext dc)
        {
            var authUser = dc.T_USERs.Where(x => x.ID == BelleLor.AccessControl.LoggedInUserId).First();

            var executorIds = new List<long>();
            executorIds.Add(authUser.EmploeeId.Value);

            var employeeAccess = dc.T_EMPLOEE_CASE_ACCESSes.Where(x => x.EmploeeId == authUser.ID).DefaultIfEmpty();

            //День
            var chronologies = dc.T_COURT_SESSION_CHRONOLOGies.
                Where(i => dateTime.Value.Date == i.DT_DATE.Value.Date && !i.IsRemoved);

            var employee = (from ea in employeeAccess
                            from dep in dc.T_MINISTRY_DEPARTMENTs.Where(x => x.ID == ea.AccessDepartmentId).DefaultIfEmpty()
                            from em in dc.T_MINISTRY_EMPLOYEEs.Where(x => x.MINISTRY_DEPARTMENT != null && x.MINISTRY_DEPARTMENT == ea.AccessDepartmentId).DefaultIfEmpty()
                            select new { ID1 = ea.AccessEmploeeId, ID2 = (long?)em.ID }).ToList()
                            .Select(x =>  x.ID1.HasValue ? x.ID1.Value : x.ID2.HasValue ? x.ID2.Value : -1)
                            .Where(x => x > 0).ToList();
            executorIds.AddRange(employee);

            chronologies = chronologies
                .Where(x =>
                    (
                        x.T_INSTANCE != null
                        && (x.T_INSTANCE.StateID == null || x.T_INSTANCE.StateID != 2)
                        && x.T_INSTANCE.T_ACT.ACT_STATE != 3
                        && x.T_INSTANCE.T_ACT.ACT_STATE != 4
                    )
                    || (
                        x.T_INSTANCE == null
                        && x.T_CRIME_CASE != null
                        && x.T_CRIME_CASE.IsRemoved != true
                    )
                );

            //Уголовной дело
            chronologies = chronologies.Where(x =>
                (
                    x.T_INSTANCE != null
                    && x.T_INSTANCE.T_ACT.MajorEmloee != null
                    && executorIds.Contains(x.T_INSTANCE.T_ACT.MajorEmloee.Value)
                )
                || (
                    x.T_INSTANCE.T_ACT.PreviousMajorEmploee != null
                    && executorIds.Contains(x.T_INSTANCE.T_ACT.PreviousMajorEmploee.Value)
                )
                || x.T_INSTANCE.T_ACT.T_MINEMPLOYEE_ACTs.Select(y => y.MINISTRY_EMPLOYEE.Value).Any(y => executorIds.Contains(y))
                || (
                    x.T_INSTANCE == null
                    && x.T_CRIME_CASE != null
                    && executorIds.Contains(x.T_CRIME_CASE.T_MINISTRY_EMPLOYEE.ID)
                ));
            
            return chronologies;
        }

        #endregion

        #region IPSKWindow Members

        /// <summary>
        /// Has no body; this control holds no changes of its own to apply.
        /// </summary>
        public void Apply()
        {            
        }

        /// <summary>
        /// The getter always returns 0. The setter calls the parameterless Draw, which reloads
        /// the selected day.
        /// </summary>
        public long ContentObject
        {
            get
            {
                return 0;
            }
            set
            {
                this.Draw(); ;
            }
        }

        /// <summary>
        /// Always reports ready, since the control keeps no pending input to check.
        /// </summary>
        public bool IsReadySave
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Parameterless overload used by the ContentObject setter. It reloads whatever date
        /// calendarMount holds and does nothing when no date is selected.
        /// </summary>
        private void Draw()
        {
            this.Draw(this.calendarMount.SelectedDate);
        }

        #endregion

        /// <summary>
        /// Every change of the month calendar's selection reloads the day view for the new date.
        /// </summary>
        private void calendarMount_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Draw(this.calendarMount.SelectedDate);
        }

        /// <summary>
        /// Records what an edit action should open. A chronology element clears the task selection
        /// and is re-read from the database, ignoring removed rows, which leaves the other fields
        /// as they were. A task element is kept in m_selectedTask, and its outgoing task row
        /// supplies the act and instance ids, with zero where the task has none. Any other object,
        /// including null, changes nothing.
        /// </summary>
        private void dayViewCalendar_SelectedElementChanged(object obj)
        {
            if (obj != null && obj is CalendarChronolgyElement)
            {
                var appointmentElement = obj as CalendarChronolgyElement;
                m_selectedTask = null;
                using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var chronology = dc.T_COURT_SESSION_CHRONOLOGies.Where(i => appointmentElement.ChronologyID == i.ID && !i.IsRemoved).FirstOrDefault();
                    if (chronology != null)
                    {
                        m_CrimeCaseId = 0;
                        m_InstanceType = 0;
                        m_InstanceID = 0;
                        m_ActID = 0;
                        if (chronology.T_INSTANCE != null)
                        {
                            m_InstanceType = (InstanceType)chronology.INSTANCE_TYPE.Value;
                            m_InstanceID = chronology.INSTANCE.Value;
                            m_ActID = chronology.T_INSTANCE.ACT;
                        }
                        else if (chronology.T_CRIME_CASE != null)
                        {
                            m_CrimeCaseId = chronology.T_CRIME_CASE.Id;
                        }
                        // m_ChronologyID is set in both branches, so the chronology editor can
                        // open for a crime-case entry as well as an instance entry.
                        m_ChronologyID = chronology.ID;
                    }
                }
            }
            else if (obj != null && obj is CalendarTaskElement)
            {
                var taskElement = obj as CalendarTaskElement;

                m_selectedTask = taskElement;

                using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    var taskOutgoing = dc.T_TASK_OUTGOINGs.Where(x => x.Id == taskElement.OutgoingTaskId).Single();

                    m_ActID = taskOutgoing.CaseId.HasValue ? taskOutgoing.CaseId.Value : 0;
                    m_InstanceID = taskOutgoing.InstanceId.HasValue ? taskOutgoing.InstanceId.Value : 0;
                    // When the task has no instance, the type is cast from 0, the same value used
                    // when nothing is selected.
                    m_InstanceType = (InstanceType)(taskOutgoing.InstanceId.HasValue ? taskOutgoing.T_INSTANCE.INSTANCE_TYPE : 0);
                }
            }
        }

        

        /// <summary>
        /// Opens the case editor for the act and then reloads the day however the dialog closed.
        /// The chronology text shown for instances includes the act number, the demand and people
        /// taken from the act.
        /// </summary>
        private void EditAct(long actID)
        {  
            if (actID==0) return;
            
            CaseEditor.ShowDialog(actID, false, null,false);
            this.Draw(new DateTime?(this.calendarMount.SelectedDate.Value));
        }

        /// <summary>
        /// Reloads only when the chronology dialog returns true; any other result leaves the day as
        /// it is.
        /// </summary>
        private void EditChronology(long chronologyID, InstanceType instanceType, long instanceID)
        {
            if (chronologyID == 0) return;

            if (SessionChronologyAddDel.ShowDialog(chronologyID, instanceType, instanceID) == true)
            {
                this.Draw(new DateTime?(this.calendarMount.SelectedDate.Value));
            }
        }

        /// <summary>
        /// Guards on the act id, not the instance id, and picks the editor from the instance type.
        /// A type outside the six listed cases opens nothing, but the day is still reloaded
        /// afterwards.
        /// </summary>
        private void EditInstance(long instanceID, InstanceType instanceType, long actID)
        {
            if (actID == 0) return;

            switch (instanceType)
            {
                case InstanceType.FirstInstance:
                    FirstInstanceEditor.ShowDialog(instanceID, actID);
                    break;
                case InstanceType.Appeal:
                    AppealEditor.ShowDialog(instanceID, actID);
                    break;
                case InstanceType.Cassation:
                    CassationEditor.ShowDialog(instanceID, actID);
                    break;
                case InstanceType.WatchSubject:
                    WatchSubjectEditor.ShowDialog(instanceID, actID);
                    break;
                case InstanceType.WatchSupCourt:
                    WatchSupCourtEditor.ShowDialog(instanceID, actID);
                    break;
                case InstanceType.Execution:
                    ExecutionEditor.ShowDialog(instanceID, actID);
                    break;
            }
            this.Draw(new DateTime?(this.calendarMount.SelectedDate.Value));
        }

        /// <summary>
        /// A selected task opens the task editor; otherwise the chronology editor opens for the
        /// recorded ids. Errors are shown to the user rather than passed on.
        /// </summary>
        private void buttonChronologyEdit_Click(object sender, RoutedEventArgs e)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method:");
            try
            {
                if (this.m_selectedTask==null)
                    this.EditChronology(m_ChronologyID, m_InstanceType, m_InstanceID);
                else
                    this.EditTask(this.m_selectedTask);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally 
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Opens the instance editor for the recorded selection; with no act id, EditInstance does
        /// nothing.
        /// </summary>
        private void buttoninstanceEdit_Click(object sender, RoutedEventArgs e)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method:");
            try
            {
                this.EditInstance(m_InstanceID, m_InstanceType, m_ActID);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Act ids take priority. Only when no positive act id is recorded does a positive crime
        /// case id open the criminal case. The window manager and repository are resolved through
        /// the Autofac container, and the case is loaded before the Caliburn.Micro dialog is shown.
        /// Unlike the other editors, this path does not reload the day afterwards.
        /// </summary>
        private void buttonActEdit_Click(object sender, RoutedEventArgs e)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method:");
            try
            {
                if (this.m_ActID > 0)
                {
                    this.EditAct(m_ActID);
                }
                else if (this.m_CrimeCaseId > 0)
                {
                    JudBootstrapper.Container.Resolve<Caliburn.Micro.IWindowManager>()
                        .ShowDialog(new ViewModels.DialogWindowViewModel(
                            JudBootstrapper.Container.Resolve<Criminal.Services.CriminalRepository>()
                            .GetCase(m_CrimeCaseId)));
                }
                
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Uses the same dispatch as buttonChronologyEdit_Click and acts on whatever the last
        /// selection recorded in the m_ fields.
        /// </summary>
        private void dayViewCalendar_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method:");
            try
            {
                if (this.m_selectedTask == null)
                    this.EditChronology(m_ChronologyID, m_InstanceType, m_InstanceID);
                else
                    this.EditTask(this.m_selectedTask);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Opens the task in the shared ViewManager with the service and list settings that match
        /// its direction: IngoingTaskService or OutgoingTaskService, both loading by TaskId. The
        /// day is reloaded only when ShowDialog returns a value. A null result, or a direction
        /// matching neither case, leaves the day as it is. Errors, including the null-argument
        /// check, are caught here and shown rather than passed to the caller.
        /// </summary>
        private void EditTask(CalendarTaskElement taskElement)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method: taskElement={0}", taskElement);
            try
            {
                if (taskElement == null)
                {
                    L.Error("taskElement is null");
                    throw new ArgumentNullException("taskElement");
                }
                var taskManager = BelviRo.ViewManager.Default;
                long? dlgRes = null;
                switch (taskElement.Direction)
                {
                    case CalendarTaskElement.TaskDirection.Ingoing:

                        var ingoingSvc = new Tasks.Services.IngoingTaskService(taskManager);
                        dlgRes = taskManager.ShowDialog(ingoingSvc.Load(taskElement.TaskId), Tasks.ViewModels.TaskListViewModel.GetIngoingSettings());
                        break;
                    case CalendarTaskElement.TaskDirection.Outgoing:
                        var outgoingSvc = new Tasks.Services.OutgoingTaskService(taskManager);
                        dlgRes = taskManager.ShowDialog(outgoingSvc.Load(taskElement.TaskId), Tasks.ViewModels.TaskListViewModel.GetOutgoingSettings());
                        break;
                    default:
                        break;
                }
                if (dlgRes.HasValue)
                {
                    this.Draw(this.calendarMount.SelectedDate.Value);
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Creates a new outgoing task whose due date is preset to the day being viewed. The day is
        /// redrawn only when the dialog returns a non-null result.
        /// </summary>
        private void buttonCreateTask_Click(object sender, RoutedEventArgs e)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method");
            try
            {
                var svc = new BelviRo.Tasks.Services.OutgoingTaskService(BelviRo.ViewManager.Default);
                var taskVM = svc.CreateNew();
                taskVM.DueDate = this.calendarMount.SelectedDate.Value;
                if (BelviRo.ViewManager.Default.ShowDialog(taskVM, BelviRo.Tasks.ViewModels.TaskListViewModel.GetOutgoingSettings()).HasValue)
                {
                    this.Draw(this.calendarMount.SelectedDate.Value);
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }        
    }
}
