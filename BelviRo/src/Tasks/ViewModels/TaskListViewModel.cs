/*
 * Backs a task screen with three lists: outgoing tasks the current employee created, incoming
 * copies addressed to that employee, and an archive of finished items of both kinds. Each list has
 * its own refresh method, which maps LoginCtrl.m_LoggedInUser to an employee, builds the rows in
 * one query, replaces the list property and then reselects the earlier row by id so the selection
 * survives reloads. The selection setters re-query the commands whose availability depends on the
 * selected task and its state. The commands open dialogs or run actions on objects loaded through
 * the two task services, then refresh the affected list. Changing either archive date reloads the
 * archive, and Refreshing starts or stops a ten-second timer that reloads the outgoing and
 * incoming lists.
 */
using BelviRo.Tasks.Services;
using TelraDor;
using BelleLor;
using static BelleLor.WELVOLORSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace BelviRo.Tasks.ViewModels
{
    /// <summary>
    /// Exposes the lists, selections, commands and archive date range that the task screen binds
    /// to. All database reads go through the three refresh methods.
    /// </summary>
    public class TaskListViewModel : ViewModelBase<TaskListViewModel>
    {
        #region Fields and Properties
        private readonly IViewManager _viewManager;
        /// <summary>
        /// Both services are created once in the constructor. Each command asks them for a freshly
        /// loaded task object by id rather than keeping one.
        /// </summary>
        private readonly OutgoingTaskService _outgoingService;
        private readonly IngoingTaskService _ingoingService;

        /// <summary>
        /// Starts as an empty list, so the header count reads 0 before the first refresh.
        /// </summary>
        private IEnumerable<OutgoingTaskListElement> _OutgoingTaskList = new List<OutgoingTaskListElement>();
        public IEnumerable<OutgoingTaskListElement> OutgoingTaskList
        {
            get { return _OutgoingTaskList; }
            private set
            {
                _OutgoingTaskList = value;
                OnPropertyChanged(x => x.OutgoingTaskList);
                // OutgoingTaskHeader is derived from this list's count, so it must be signalled
                // whenever the list is replaced.
                OnPropertyChanged(x => x.OutgoingTaskHeader);
            }
        }

        private IEnumerable<IngoingTaskListElement> _IngoingTaskList = new List<IngoingTaskListElement>();
        public IEnumerable<IngoingTaskListElement> IngoingTaskList
        {
            get { return _IngoingTaskList; }
            private set
            {
                _IngoingTaskList = value;
                OnPropertyChanged(x => x.IngoingTaskList);
                // Same pairing as the outgoing list: the incoming header's count changes together
                // with the list.
                OnPropertyChanged(x => x.IngoingTaskHeader);
            }
        }

        /// <summary>
        /// ArchiveTaskListRefresh casts this value to IList to clear it and append to it in place,
        /// so it must hold a List. Both this initializer and the final ToList in that method keep
        /// that true.
        /// </summary>
        private IEnumerable<ArchiveTaskListElement> _ArchiveTaskList = new List<ArchiveTaskListElement>();
        public IEnumerable<ArchiveTaskListElement> ArchiveTaskList
        {
            get { return _ArchiveTaskList; }
            private set
            {
                _ArchiveTaskList = value;
                // Signalled only when the whole list is replaced. The in-place Clear and Add calls
                // in ArchiveTaskListRefresh bypass this setter.
                OnPropertyChanged(x => x.ArchiveTaskList);
            }
        }

        /// <summary>
        /// The Refreshing timer reads this index to decide which lists to reload. The setter
        /// signals even when the value is unchanged.
        /// </summary>
        private int _SelectedListIndex = 0;
        public int SelectedListIndex
        {
            get { return _SelectedListIndex; }
            set
            {
                _SelectedListIndex = value;
                OnPropertyChanged(x => x.SelectedListIndex);
            }
        }

        private OutgoingTaskListElement _OutgoingTaskSelected;
        public OutgoingTaskListElement OutgoingTaskSelected
        {
            get { return _OutgoingTaskSelected; }
            set
            {
                // Nothing is signalled when a value equal by != is assigned again.
                if (_OutgoingTaskSelected != value)
                {
                    _OutgoingTaskSelected = value;
                    OnPropertyChanged(x => x.OutgoingTaskSelected);
                    // Each of these five commands' CanExecute checks that OutgoingTaskSelected is
                    // not null, and four of them also check its StateId. They must all be
                    // re-queried when the selection changes, and a null selection disables all
                    // five.
                    ChangeOutgoingTaskCommand.OnCanExecuteChanged(this);
                    CancelOutgoingTaskCommand.OnCanExecuteChanged(this);
                    SendOutgoingTaskCommand.OnCanExecuteChanged(this);
                    RemoveOutgoingTaskCommand.OnCanExecuteChanged(this);
                    ArchiveTaskCommand.OnCanExecuteChanged(this);
                }
            }
        }

        /// <summary>
        /// Created once in the constructor. Only AddOutgoingTaskCommand and
        /// RefreshIngoingTaskCommand have no CanExecute condition.
        /// </summary>
        public CommandHandler AddOutgoingTaskCommand { get; private set; }
        public CommandHandler CancelOutgoingTaskCommand { get; private set; }
        public CommandHandler ChangeOutgoingTaskCommand { get; private set; }
        public CommandHandler SendOutgoingTaskCommand { get; private set; }
        public CommandHandler RemoveOutgoingTaskCommand { get; private set; }
        public CommandHandler ChangeIngoingTaskCommand { get; private set; }
        public CommandHandler ArchiveTaskCommand { get; private set; }
        public CommandHandler ViewArchiveTaskCommand { get; private set; }
        public CommandHandler RemoveArchiveTaskCommand { get; private set; }

        private IngoingTaskListElement _IngoingTaskSelected;
        public IngoingTaskListElement IngoingTaskSelected
        {
            get { return _IngoingTaskSelected; }
            set
            {
                if (_IngoingTaskSelected != value)
                {
                    _IngoingTaskSelected = value;
                    OnPropertyChanged(x => x.IngoingTaskSelected);
                    // Only ChangeIngoingTaskCommand depends on the incoming selection.
                    ChangeIngoingTaskCommand.OnCanExecuteChanged(this);
                }
            }
        }

        /// <summary>
        /// Defaults to midnight one calendar month before today. The end date defaults to today's
        /// midnight, and ArchiveTaskListRefresh later widens the end to the last millisecond of its
        /// day.
        /// </summary>
        private DateTime _ArchiveStartDate = DateTime.Now.Date.AddMonths(-1);
        public DateTime ArchiveStartDate
        {
            get { return _ArchiveStartDate; }
            set
            {
                _ArchiveStartDate = value;
                OnPropertyChanged(x => x.ArchiveStartDate);
                // Setting either bound reloads the archive at once, passing the current
                // selection's id and direction so the same row is reselected if it is still in
                // range. When start is later than end, the range filter matches no rows and the
                // archive comes back empty.
                ArchiveTaskListRefresh(ArchiveTaskSelected?.Id, ArchiveTaskSelected?.Direction);
            }
        }

        private DateTime _ArchiveEndDate = DateTime.Now.Date;
        public DateTime ArchiveEndDate
        {
            get { return _ArchiveEndDate; }
            set
            {
                _ArchiveEndDate = value;
                OnPropertyChanged(x => x.ArchiveEndDate);
                ArchiveTaskListRefresh(ArchiveTaskSelected?.Id, ArchiveTaskSelected?.Direction);
            }
        }

        private ArchiveTaskListElement _ArchiveTaskSelected;
        public ArchiveTaskListElement ArchiveTaskSelected
        {
            get { return _ArchiveTaskSelected; }
            set
            {
                // Unlike the other two selection setters, this one signals even when the same
                // value is assigned.
                _ArchiveTaskSelected = value;
                OnPropertyChanged(x => x.ArchiveTaskSelected);
                // Both archive commands only require a non-null selection.
                ViewArchiveTaskCommand.OnCanExecuteChanged(this);
                RemoveArchiveTaskCommand.OnCanExecuteChanged(this);
            }
        }

        public string OutgoingTaskHeader
        {
            // Count() walks the list each time the header is read. For example, three rows give
            // "Исходящие (3)".
            get { return $"Исходящие ({OutgoingTaskList.Count()})"; }
        }

        public string IngoingTaskHeader
        {
            get { return $"Входящие ({IngoingTaskList.Count()})"; }
        }

        public string ArchiveTaskHeader
        {
            // Constant with no count, which is why the archive list setter does not signal it.
            get { return $"Архив"; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The commands are built here before any selection can be set, so the selection setters
        /// can always call OnCanExecuteChanged on them.
        /// </summary>
        public TaskListViewModel(IViewManager viewManager)
        {
            _viewManager = viewManager;
            _outgoingService = new OutgoingTaskService(_viewManager);
            _ingoingService = new IngoingTaskService(_viewManager);

            AddOutgoingTaskCommand = new CommandHandler(AddOutgoingTask_Execute);
            ChangeOutgoingTaskCommand = new CommandHandler(ChangeOutgoingTask_Execute, ChangeOutgoingTask_CanExecute);
            CancelOutgoingTaskCommand = new CommandHandler(CancelOutgoingTask_Execute, CancelOutgoingTask_CanExecute);
            SendOutgoingTaskCommand = new CommandHandler(SendOutgoingTask_Execute, SendOutgoingTask_CanExecute);
            RemoveOutgoingTaskCommand = new CommandHandler(RemoveOutgoingTask_Execute, RemoveOutgoingTask_CanExecute);
            ChangeIngoingTaskCommand = new CommandHandler(ChangeIngoingTask_Execute, ChangeIngoingTask_CanExecute);
            // Archiving is offered only for a selected outgoing task that is Solved or Canceled.
            ArchiveTaskCommand = new CommandHandler(() => { ArchiveTask_Execute(); }, () =>
            {
                return OutgoingTaskSelected != null 
                    && (OutgoingTaskSelected.StateId == TaskOutgoingState.Solved 
                    || OutgoingTaskSelected.StateId == TaskOutgoingState.Canceled);
            });
            ViewArchiveTaskCommand = new CommandHandler(() => { ViewArchiveTask_Execute(); }, () => ArchiveTaskSelected != null);
            RemoveArchiveTaskCommand = new CommandHandler(o => { RemoveArchiveTask_Execute(o); }, RemoveArchiveTask_CanExecute);
            // Reloads incoming tasks while keeping the current selection's id.
            RefreshIngoingTaskCommand = new CommandHandler(() => { IngoingTaskListRefresh(IngoingTaskSelected?.Id); });

            // The same rule is attached to both date properties so each carries it. Its condition
            // is start later than end, so equal dates do not meet it.
            AddValidationRule(x => x.ArchiveStartDate)
                .Condition(x => x.ArchiveStartDate > x.ArchiveEndDate)
                .Message("Дата начала выборки архива должна быть меньше даты окончания");
            AddValidationRule(x => x.ArchiveEndDate)
                .Condition(x => x.ArchiveStartDate > x.ArchiveEndDate)
                .Message("Дата начала выборки архива должна быть меньше даты окончания");

        }
        #endregion

        #region Interface ViewModelBase<TaskListViewModel>
        public override string Title
        {
            get { return "Задачи"; }
            // The setter discards assignments, so the title stays "Задачи".
            set { }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates the timer on first use; later calls only start it (state true) or stop it (state
        /// false). The lock keeps concurrent callers from each creating a timer.
        /// </summary>
        internal void Refreshing(bool state)
        {
            try
            {
                lock (_TimerLock)
                {
                    if (_Timer == null)
                    {
                        _Timer = new DispatcherTimer();
                        _Timer.Interval = TimeSpan.FromSeconds(10);
                        // Every ten seconds the tick reloads lists, each with its current
                        // selection's id. With SelectedListIndex 0 only the incoming list is
                        // reloaded, with 1 only the outgoing list, and with any other value, such
                        // as 2, both. The timer never reloads the archive.
                        _Timer.Tick += new EventHandler((s, e) =>
                        {
                            if (SelectedListIndex != 0) OutgoingTaskListRefresh(OutgoingTaskSelected?.Id);
                            if (SelectedListIndex != 1) IngoingTaskListRefresh(IngoingTaskSelected?.Id);
                        });
                    }

                    if (state) _Timer.Start(); else _Timer.Stop();
                }
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Reloads the current employee's active outgoing tasks and reselects selectedId, or the
        /// current selection when no id is given.
        /// </summary>
        public void OutgoingTaskListRefresh(long? selectedId = null)
        {
            L.Debug(string.Empty);
            L.Debug("Enter method");
            try
            {
                long currentUserId = LoginCtrl.m_LoggedInUser.ID;
                // Capturing the id before the list is replaced is what lets the selection survive
                // the reload.
                if (!selectedId.HasValue) selectedId = OutgoingTaskSelected?.Id;
                using (VeltatecDataContext context = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                {
                    // "Today" comes from the database clock, truncated to midnight, so lateness is
                    // judged by the server date.
                    DateTime dtNow = context.GetSystemDate().Date;
                    // Tasks belong to a ministry employee, not to the user, so the employee whose
                    // users include the logged-in ID is looked up first.
                    long? currentEmploeeId = context.T_MINISTRY_EMPLOYEEs.Where(x => x.T_USERs.Select(u => u.ID).Contains(currentUserId)).Select(x => x.ID).FirstOrDefault();
                    // Without an employee the method returns early and leaves the list and the
                    // selection as they were.
                    if (!currentEmploeeId.HasValue) return;

                    // Keeps only tasks that are not archived, not removed and owned by the
                    // employee. A task is late when its due date is before today and it is neither
                    // Solved nor Canceled. A task due yesterday and NotSolved is late; one due
                    // today, or with no due date, is not. The recipient count and names both skip
                    // removed copies. Ordering by IsViewed puts tasks with no ViewDate first,
                    // because false sorts before true.
                    var query = context.T_TASK_OUTGOINGs
                        .Where(x => x.ArchiveDateTime == null)
                        .Where(x => !x.IsRemoved)
                        .Where(x => x.T_MINISTRY_EMPLOYEE.ID == currentEmploeeId.Value)
                        .Select(x => new OutgoingTaskListElement(x.Id)
                        {
                            CaseNumber = x.T_ACT.NUMBER,
                            CreationDate = x.CreationDate,
                            DueDate = x.DueDate,
                            Priority = x.T_TASK_OUTGOING_PRIORITY.Name,
                            State = x.T_TASK_OUTGOING_STATE.Name,
                            StateId = (TaskOutgoingState)x.T_TASK_OUTGOING_STATE.Id,
                            Title = x.Title,
                            RecipientCount = x.T_TASK_INGOINGs.Where(r => !r.IsRemoved).Count(),
                            Recipients = x.T_TASK_INGOINGs.Where(r => !r.IsRemoved).Select(i => VeltatecDataContext.GetPersonShortName(i.T_MINISTRY_EMPLOYEE.SURNAME, i.T_MINISTRY_EMPLOYEE.NAME, i.T_MINISTRY_EMPLOYEE.PATRONYMIC)).ToList(),
                            IsDelay = x.DueDate != null && x.DueDate < dtNow 
                                && x.StateId != (long)TaskOutgoingState.Solved 
                                && x.StateId != (long)TaskOutgoingState.Canceled,
                            IsViewed = x.ViewDate != null
                        })
                        .OrderBy(x => x.IsViewed);

                    // The query runs here, and assigning through the setter also refreshes the
                    // header.
                    OutgoingTaskList = query.ToList();
                    // If the id is no longer in the list, FirstOrDefault sets the selection to
                    // null, which disables the selection-dependent commands.
                    if (selectedId.HasValue) OutgoingTaskSelected = OutgoingTaskList.Where(x => x.Id == selectedId.Value).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to L.Exception and rethrown, so callers still see the
                // failure.
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Mirrors OutgoingTaskListRefresh for incoming copies addressed to the current employee.
        /// Due date, priority, title and lateness come from the parent outgoing task, not from the
        /// copy's own state.
        /// </summary>
        public void IngoingTaskListRefresh(long? selectedId = null)
        {
            L.Debug("");
            L.Debug("Enter method: selectedId={0}", selectedId);
            try
            {
                long currentUserId = LoginCtrl.m_LoggedInUser.ID;
                if (!selectedId.HasValue) selectedId = IngoingTaskSelected?.Id;
                using (VeltatecDataContext context = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                {
                    DateTime dtNow = context.GetSystemDate().Date;
                    long? currentEmploeeId = context.T_MINISTRY_EMPLOYEEs.Where(x => x.T_USERs.Select(u => u.ID).Contains(currentUserId)).Select(x => x.ID).FirstOrDefault();
                    if (!currentEmploeeId.HasValue) return;

                    // An incoming copy is shown only while its parent outgoing task is sent (not
                    // solved, partly solved or solved). A draft or canceled parent hides it.
                    long[] states = new long[] { (long)TaskOutgoingState.NotSolved,
                                                     (long)TaskOutgoingState.SolvedPartially,
                                                     (long)TaskOutgoingState.Solved };

                    // Among those, only the copies the current employee has not removed and that
                    // are still in work or returned as not solved on their own side appear. Finished copies go
                    // to the archive list instead.
                    var query = context.T_TASK_INGOINGs.Where(x => !x.IsRemoved)
                        .Where(x => x.T_MINISTRY_EMPLOYEE.ID == currentEmploeeId)
                        .Where(x => states.Contains(x.T_TASK_OUTGOING.StateId))
                        .Where(x => x.StateId == (long)TaskIngoingState.NotSolved
                            || x.StateId == (long)TaskIngoingState.Work)
                        .Select(x => new IngoingTaskListElement(x.Id)
                        {
                            CaseNumber = x.T_TASK_OUTGOING.T_ACT.NUMBER,
                            Sender = VeltatecDataContext.GetPersonFullName(x.T_TASK_OUTGOING.T_MINISTRY_EMPLOYEE.SURNAME, x.T_TASK_OUTGOING.T_MINISTRY_EMPLOYEE.NAME, x.T_TASK_OUTGOING.T_MINISTRY_EMPLOYEE.PATRONYMIC),
                            CreationDate = x.CreationDate,
                            DueDate = x.T_TASK_OUTGOING.DueDate,
                            Priority = x.T_TASK_OUTGOING.T_TASK_OUTGOING_PRIORITY.Name,
                            State = x.T_TASK_INGOING_STATE.Name,
                            StateId = (TaskIngoingState)x.T_TASK_INGOING_STATE.Id,
                            Title = x.T_TASK_OUTGOING.Title,
                            OutGoingTaskId = x.T_TASK_OUTGOING.Id,
                            IsDelay = x.T_TASK_OUTGOING.DueDate != null && x.T_TASK_OUTGOING.DueDate < dtNow 
                                && x.T_TASK_OUTGOING.StateId != (long)TaskOutgoingState.Solved 
                                && x.T_TASK_OUTGOING.StateId != (long)TaskOutgoingState.Canceled,
                            IsViewed = x.ViewDate != null
                        })
                        .OrderBy(x => x.IsViewed);

                    // Replacing the list also updates the incoming header count.
                    IngoingTaskList = query.ToList();
                    // Same reselection rule as the outgoing list: an id that has gone clears the
                    // selection.
                    if (selectedId.HasValue) IngoingTaskSelected = IngoingTaskList.Where(x => x.Id == selectedId.Value).FirstOrDefault();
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
                L.Debug("");
            }
        }

        /// <summary>
        /// Rebuilds the archive from two queries, finished incoming copies and archived outgoing
        /// tasks, both limited to CreationDate within the date range. It then sorts all rows newest
        /// first. Ids of the two kinds can coincide, so a row is identified by id plus direction.
        /// </summary>
        public void ArchiveTaskListRefresh(long? selectedId = null, ArchiveTaskListElement.TaskDirection? direction = null)
        {
            L.Debug("");
            L.Debug("Enter method: selectedId={0}", selectedId);
            try
            {
                long currentUserId = LoginCtrl.m_LoggedInUser.ID;
                // With no id given, both id and direction come from the current selection. With an
                // id but no direction, no row is reselected, because neither direction check below
                // matches null.
                if (!selectedId.HasValue) { selectedId = ArchiveTaskSelected?.Id; direction = ArchiveTaskSelected?.Direction; }
                using (VeltatecDataContext context = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                {
                    long? currentEmploeeId = context.T_MINISTRY_EMPLOYEEs.Where(x => x.T_USERs.Select(u => u.ID).Contains(currentUserId)).Select(x => x.ID).FirstOrDefault();
                    // Returning here happens before the Clear below, so the old archive rows stay
                    // in place.
                    if (!currentEmploeeId.HasValue) return;
                    (ArchiveTaskList as IList<ArchiveTaskListElement>).Clear();

                    // Ingoing Tasks
                    _ArchiveEndDate = _ArchiveEndDate.Date.AddDays(1).AddMilliseconds(-1);
                    // Before this query the end bound is moved to the last millisecond of its day,
                    // so copies created at any time on the end date are included. Writing the
                    // field directly skips the setter and so starts no second refresh, and
                    // truncating with Date first keeps repeated calls from drifting. Only Canceled
                    // or Solved copies the employee has not removed are taken. Number is built
                    // from the parent outgoing task's id.
                    List<ArchiveTaskListElement> list = context.T_TASK_INGOINGs.Where(x => !x.IsRemoved)
                        .Where(x => x.T_MINISTRY_EMPLOYEE.ID == currentEmploeeId)
                        .Where(x => x.StateId == (long)TaskIngoingState.Canceled
                            || x.StateId == (long)TaskIngoingState.Solved)
                        .Where(x => x.CreationDate >= _ArchiveStartDate && x.CreationDate <= _ArchiveEndDate)
                        .Select(x => new ArchiveTaskListElement(x.Id)
                        {
                            CaseNumber = x.T_TASK_OUTGOING.T_ACT.NUMBER,
                            Sender = VeltatecDataContext.GetPersonFullName(x.T_TASK_OUTGOING.T_MINISTRY_EMPLOYEE.SURNAME, x.T_TASK_OUTGOING.T_MINISTRY_EMPLOYEE.NAME, x.T_TASK_OUTGOING.T_MINISTRY_EMPLOYEE.PATRONYMIC),
                            CreationDate = x.CreationDate,
                            Priority = x.T_TASK_OUTGOING.T_TASK_OUTGOING_PRIORITY.Name,
                            State = x.T_TASK_INGOING_STATE.Name,
                            Title = x.T_TASK_OUTGOING.Title,
                            Direction = ArchiveTaskListElement.TaskDirection.Ingoing,
                            Number = TaskListElement.GetNumberDisplayName(x.T_TASK_OUTGOING.Id),
                            ArchiveDateTime = x.T_TASK_OUTGOING.ArchiveDateTime
                        })
                        .ToList();
                    // Rows are appended to the existing list in place; nothing is signalled until
                    // the final assignment.
                    list.ForEach(x => { (ArchiveTaskList as IList<ArchiveTaskListElement>).Add(x); });
                    // Each half reselects right after it is added, matching both id and direction.
                    if (selectedId.HasValue && direction == ArchiveTaskListElement.TaskDirection.Ingoing) ArchiveTaskSelected = ArchiveTaskList.Where(x => x.Id == selectedId.Value && x.Direction == ArchiveTaskListElement.TaskDirection.Ingoing).FirstOrDefault();

                    // Outgoing Tasks
                    list = context.T_TASK_OUTGOINGs.Where(x => x.ArchiveDateTime != null)
                        .Where(x => !x.IsRemoved)
                        .Where(x => x.T_MINISTRY_EMPLOYEE.ID == currentEmploeeId.Value)
                        .Where(x => x.CreationDate >= _ArchiveStartDate && x.CreationDate <= _ArchiveEndDate)
                        .Select(x => new ArchiveTaskListElement(x.Id)
                        {
                            CaseNumber = x.T_ACT.NUMBER,
                            CreationDate = x.CreationDate,
                            Priority = x.T_TASK_OUTGOING_PRIORITY.Name,
                            State = x.T_TASK_OUTGOING_STATE.Name,
                            Title = x.Title,
                            Sender = VeltatecDataContext.GetPersonFullName(x.T_MINISTRY_EMPLOYEE.SURNAME, x.T_MINISTRY_EMPLOYEE.NAME, x.T_MINISTRY_EMPLOYEE.PATRONYMIC),
                            Direction = ArchiveTaskListElement.TaskDirection.Outgoing,
                            Number = TaskListElement.GetNumberDisplayName(x.Id),
                            ArchiveDateTime = x.ArchiveDateTime
                        })
                        .ToList();
                    list.ForEach(x => { (ArchiveTaskList as IList<ArchiveTaskListElement>).Add(x); });
                    if (selectedId.HasValue && direction == ArchiveTaskListElement.TaskDirection.Outgoing) ArchiveTaskSelected = ArchiveTaskList.Where(x => x.Id == selectedId.Value && x.Direction == ArchiveTaskListElement.TaskDirection.Outgoing).FirstOrDefault();

                    // Sorting builds a new list of the same element objects, so a selection made
                    // above still points at a row in it. This assignment is the one that signals
                    // the list.
                    ArchiveTaskList = ArchiveTaskList.OrderByDescending(x => x.CreationDate).ToList();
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
                L.Debug("");
            }
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Created lazily by Refreshing and reused for the view model's lifetime.
        /// </summary>
        private DispatcherTimer _Timer = null;
        /// <summary>
        /// Guards creation, start and stop of _Timer.
        /// </summary>
        private object _TimerLock = new object();

        internal static ViewSettings GetOutgoingSettings()
        {
            // Window size for outgoing task dialogs, also used when viewing an archived outgoing
            // task. A new object is returned on each call.
            return new ViewSettings() { Height = 620, Width = 960, MinWidth = 800, MinHeight = 600 };
        }

        internal static ViewSettings GetIngoingSettings()
        {
            // Compared with outgoing dialogs: default height 590 instead of 620 and minimum height
            // 500 instead of 600, with the same widths.
            return new ViewSettings() { Height = 590, Width = 960, MinWidth = 800, MinHeight = 500 };
        }

        private void AddOutgoingTask_Execute(object prm)
        {
            // The dialog's long? result becomes the id to select, so a newly created task ends up
            // selected. If it is null, the refresh falls back to the current selection.
            long? result = _viewManager.ShowDialog(_outgoingService.CreateNew(), GetOutgoingSettings());
            OutgoingTaskListRefresh(result);
        }

        private void ChangeOutgoingTask_Execute(object prm)
        {
            // Loads the selected task by id into a new object from the service; the refresh then
            // reselects whichever id the dialog returns.
            long? result = _viewManager.ShowDialog(_outgoingService.Load(OutgoingTaskSelected.Id), GetOutgoingSettings());
            OutgoingTaskListRefresh(result);
        }

        private void ChangeIngoingTask_Execute()
        {
            // Same flow as editing an outgoing task, using the incoming service and incoming
            // dialog size.
            long? result = _viewManager.ShowDialog(_ingoingService.Load(IngoingTaskSelected.Id), GetIngoingSettings());
            IngoingTaskListRefresh(result);
        }

        private bool ChangeOutgoingTask_CanExecute(object prm)
        {
            return OutgoingTaskSelected != null;
        }
        private bool CancelOutgoingTask_CanExecute(object prm)
        {
            // Cancel is offered for any selected task that has left NotSend and is not already
            // Canceled, so Solved tasks qualify too.
            return OutgoingTaskSelected != null
                && OutgoingTaskSelected.StateId != TaskOutgoingState.NotSend
                && OutgoingTaskSelected.StateId != TaskOutgoingState.Canceled;
        }

        private void CancelOutgoingTask_Execute(object prm)
        {
            try
            {
                // Runs the loaded task's own cancel command with a null parameter instead of
                // changing state here, then reloads so the list shows the new state.
                _outgoingService.Load(OutgoingTaskSelected.Id).CancelTaskCommand.Execute(null);
                OutgoingTaskListRefresh();
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        private bool SendOutgoingTask_CanExecute()
        {
            // Sending is possible only from NotSend.
            return OutgoingTaskSelected != null && OutgoingTaskSelected.StateId == TaskOutgoingState.NotSend;
        }

        private void SendOutgoingTask_Execute()
        {
            try
            {
                _outgoingService.Load(OutgoingTaskSelected.Id).SendTaskCommand.Execute(null);
                OutgoingTaskListRefresh();
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        private bool RemoveOutgoingTask_CanExecute(object prm)
        {
            // Removal is limited to tasks never sent or already Canceled.
            return OutgoingTaskSelected != null
                && (OutgoingTaskSelected.StateId == TaskOutgoingState.NotSend
                    || OutgoingTaskSelected.StateId == TaskOutgoingState.Canceled);
        }
        private void RemoveOutgoingTask_Execute(object prm)
        {
            bool? result = _viewManager.ShowQuestion(this, "Выбранная задача будет удалена. Продолжить?");
            if (result.Value)
            {
                _outgoingService.Remove(OutgoingTaskSelected.Id);
            }
            // The list is reloaded after the prompt whatever the answer.
            OutgoingTaskListRefresh();
        }


        private void ViewArchiveTask_Execute()
        {
            try
            {
                // Picks the service and dialog size by direction. The dialog result is ignored and
                // the archive is not reloaded afterwards.
                switch (ArchiveTaskSelected.Direction)
                {
                    case ArchiveTaskListElement.TaskDirection.Ingoing:
                        _viewManager.ShowDialog(_ingoingService.Load(ArchiveTaskSelected.Id), GetIngoingSettings());
                        break;
                    case ArchiveTaskListElement.TaskDirection.Outgoing:
                        _viewManager.ShowDialog(_outgoingService.Load(ArchiveTaskSelected.Id), GetOutgoingSettings());
                        break;
                }
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        private void RemoveArchiveTask_Execute(object prm)
        {
            bool? result = _viewManager.ShowQuestion(this, "Выбранная задача будет удалена. Продолжить?");
            if (result.Value)
            {
                try
                {
                    // Direction picks the service, since the id alone does not tell which kind of
                    // task the row is.
                    switch (ArchiveTaskSelected.Direction)
                    {
                        case ArchiveTaskListElement.TaskDirection.Ingoing:
                            _ingoingService.Remove(ArchiveTaskSelected.Id);
                            break;
                        case ArchiveTaskListElement.TaskDirection.Outgoing:
                            _outgoingService.Remove(ArchiveTaskSelected.Id);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    _viewManager.ShowException(this, ex);
                }
            }
            // Reloading after the prompt, whatever the answer or outcome, drops removed rows and
            // keeps the selection if it still exists.
            ArchiveTaskListRefresh();
        }
        private bool RemoveArchiveTask_CanExecute(object prm)
        {
            return ArchiveTaskSelected != null;
        }

        private void ArchiveTask_Execute()
        {
            try
            {
                // Runs the loaded task's own archive command and reloads only the outgoing list,
                // whose query keeps only rows with a null ArchiveDateTime. The archive list waits
                // for its next refresh.
                _outgoingService.Load(OutgoingTaskSelected.Id).ArchiveTaskCommand.Execute(null);
                OutgoingTaskListRefresh();
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        private bool ChangeIngoingTask_CanExecute()
        {
            return IngoingTaskSelected != null;
        }

        /// <summary>
        /// Declared here but assigned in the constructor, with no CanExecute condition.
        /// </summary>
        public CommandHandler RefreshIngoingTaskCommand { get; private set; }
        #endregion
    }

}
