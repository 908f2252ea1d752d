/*
 * Tracks the logged-in employee's tasks for a message panel, in four groups: unsent outgoing
 * tasks, overdue tasks, ingoing tasks nearing their due date, and unread notices. StartMonitoring
 * polls RefreshTaskCount every ten seconds on a background thread to update the badge totals and
 * the alarm level. RefreshLists loads the full groups on another thread and passes the results to
 * the dispatcher, which fills the bound collections. Totals and lists are built from the same
 * static query methods, though the unsent list shows only three rows. Each row is a
 * TaskInfoElement whose click command opens the task dialog, marks a notice read and recounts; the
 * four expander flags keep at most one group open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using BelviRo.Tasks.Services;
namespace BelviRo.Tasks.ViewModels
{
    public class TaskInfoViewModel : ViewModelBase<TaskInfoViewModel>
    {
        IViewManager _viewManager;
        /// <summary>
        /// Must be the dispatcher that owns the bound collections, because RefreshListsCallback
        /// makes every list change through it.
        /// </summary>
        Dispatcher _dispatcher;
        IngoingTaskService _inService;
        OutgoingTaskService _outService;
        NoticeService _noticeService;

        /// <summary>
        /// The three services share the view manager and are handed to every TaskInfoElement built
        /// in RefreshListsCallback.
        /// </summary>
        public TaskInfoViewModel(IViewManager viewManager, Dispatcher dispatcher)
        {
            _viewManager = viewManager;
            _dispatcher = dispatcher;
            _inService = new IngoingTaskService(_viewManager);
            _outService = new OutgoingTaskService(_viewManager);
            _noticeService = new NoticeService(_viewManager);
        }

        /// <summary>
        /// One row in any of the four groups; TaskDirection chooses the service, and TaskId is the
        /// key that service loads.
        /// </summary>
        public class TaskInfoElement
        {
            IViewManager _viewManager;
            TaskInfoViewModel _model;
            IngoingTaskService _inService;
            OutgoingTaskService _outService;
            public TaskInfoElement(IViewManager viewManager, TaskInfoViewModel model, IngoingTaskService inService, OutgoingTaskService outService, NoticeService noticeService)
            {
                // The command is built before the fields below are assigned, but its lambda reads
                // them only when it runs, after the constructor has finished. noticeService is
                // captured from the parameter rather than kept in a field.
                NoticeClickCommand = new BelleLor.CommandHandler(() =>
                {
                    switch (TaskDirection)
                    {
                        case TaskInfoViewModel.TaskInfoElement.Direction.Outgoing:
                            {
                                // For outgoing rows TaskId is the T_TASK_OUTGOING id.
                                _viewManager.ShowDialog(_outService.Load(TaskId),TaskListViewModel.GetOutgoingSettings());
                            }
                            break;
                        case TaskInfoViewModel.TaskInfoElement.Direction.Ingoing:
                            {
                                // For ingoing rows TaskId is the T_TASK_INGOING row id, not the
                                // outgoing id shown in the title.
                                _viewManager.ShowDialog(_inService.Load(TaskId),TaskListViewModel.GetIngoingSettings());
                            }
                            break;
                    }
                    // A notice opened here counts as read.
                    if (NoticeId.HasValue) noticeService.SetAccessDate(NoticeId.Value);
                    // Recounts at once rather than waiting up to ten seconds for the monitoring
                    // loop, so the badge drops the notice just marked read; the lists themselves
                    // are not reloaded here.
                    _model.RefreshTaskCount();
                }, () =>
                {
                    // The command can always execute.
                    return true;
                });
                _viewManager = viewManager;
                _model = model;
                _inService = inService;
                _outService = outService;
            }

            long _TaskId;
            public long TaskId
            {
                get { return _TaskId; }
                set { _TaskId = value; }
            }
            public enum Direction { Outgoing, Ingoing }
            Direction _Direction;
            public Direction TaskDirection
            {
                get { return _Direction; }
                set { _Direction = value; }
            }
            /// <summary>
            /// Returns null for any value other than the two enum members.
            /// </summary>
            public string TaskDirectionName
            {
                get
                {
                    switch (TaskDirection)
                    {
                        case Direction.Outgoing:
                            return "Исходящая задача";
                        case Direction.Ingoing:
                            return "Входящая задача";
                        default:
                            return null;
                    }
                }
            }
            DateTime _dateTime;
            public DateTime DateTime
            {
                get { return _dateTime; }
                set { _dateTime = value; }
            }
            string _title;
            public string Title
            {
                get { return _title; }
                set { _title = value; }
            }
            string _description;
            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }
            /// <summary>
            /// Set from the task's ViewDate; notice rows never set it, so they stay false and count
            /// as unviewed in ExpandedHeaderNotice.
            /// </summary>
            public bool IsViewed
            {
                get;
                set;
            }
            public override string ToString()
            {
                return Title;
            }
            public BelleLor.CommandHandler NoticeClickCommand
            {
                get;
                private set;
            }
            /// <summary>
            /// Set only on notice rows; the click command uses it to record the access date.
            /// </summary>
            public long? NoticeId
            {
                get;
                set;
            }
        }
        private readonly ObservableCollection<TaskInfoElement> _NotSendList = new ObservableCollection<TaskInfoElement>();
        public ObservableCollection<TaskInfoElement> NotSendList
        {
            get
            {
                return _NotSendList;
            }
        }
        /// <summary>
        /// True when the group is empty; collection changes do not raise it, so
        /// RefreshListsCallback raises it after refilling.
        /// </summary>
        public bool NotSendMessage
        {
            get
            {
                return NotSendList.Count == 0;
            }
        }
        private readonly ObservableCollection<TaskInfoElement> _OutstandingList = new ObservableCollection<TaskInfoElement>();
        public ObservableCollection<TaskInfoElement> OutstandingList
        {
            get
            {
                return _OutstandingList;
            }
        }
        public bool OutstandingMessage
        {
            get
            {
                return OutstandingList.Count == 0;
            }
        }
        private readonly ObservableCollection<TaskInfoElement> _TimedList = new ObservableCollection<TaskInfoElement>();
        public ObservableCollection<TaskInfoElement> TimedList
        {
            get
            {
                return _TimedList;
            }
        }
        public bool TimedMessage
        {
            get
            {
                return TimedList.Count == 0;
            }
        }
        private readonly ObservableCollection<TaskInfoElement> _NoticeList = new ObservableCollection<TaskInfoElement>();
        public ObservableCollection<TaskInfoElement> NoticeList
        {
            get
            {
                return _NoticeList;
            }
        }
        public bool NoticeMessage
        {
            get
            {
                return NoticeList.Count == 0;
            }
        }
        /// <summary>
        /// The panel title is fixed, and assignments to it are ignored.
        /// </summary>
        public override string Title
        {
            get
            {
                return "Панель сообщений";
            }
            set
            {

            }
        }
        int _TotalCount;
        public int TotalCount
        {
            get
            {
                return _TotalCount;
            }
            // Caps the badge at two digits, so 150 is stored as 99.
            set
            {
                if (value >= 100)
                    value = 99;
                _TotalCount = value;
                OnPropertyChanged(x => x.TotalCount);
                // Any value of zero or less hides the badge, and 1 or more shows it.
                CountVisibility = value > 0 ? Visibility.Visible : Visibility.Hidden;
            }
        }

        int _TotalNotViewCount;
        /// <summary>
        /// Unlike TotalCount, this value is not capped.
        /// </summary>
        public int TotalNotViewCount
        {
            get
            {
                return _TotalNotViewCount;
            }
            set
            {
                _TotalNotViewCount = value;
                OnPropertyChanged(x => x.TotalNotViewCount);
            }
        }

        /// <summary>
        /// Stays hidden until the first count sets TotalCount.
        /// </summary>
        Visibility _CountVisibility = Visibility.Hidden;
        public Visibility CountVisibility
        {
            get
            {
                return _CountVisibility;
            }
            set
            {
                _CountVisibility = value;
                OnPropertyChanged(x => x.CountVisibility);
            }
        }
        public enum InfoLevel { Normal, Alarmed }
        InfoLevel _InfoLevel;
        /// <summary>
        /// RefreshTaskCount sets this to Alarmed whenever at least one item is unviewed.
        /// </summary>
        public InfoLevel Level
        {
            get { return _InfoLevel; }
            set { _InfoLevel = value; OnPropertyChanged(x => x.Level); }
        }
        System.Threading.Thread _thread;
        public void StartMonitoring()
        {
            // Only one monitoring loop may run; a second call throws instead of starting another
            // thread.
            if (_thread != null) throw new InvalidOperationException("Monitoring already started");
            _thread = new System.Threading.Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        RefreshTaskCount();
                    }
                    catch (Exception ex)
                    {
                        BelleLor.L.Exception(ex);
                    }
                    finally
                    {
                        // Sleeping in finally makes both a successful pass and a failed one wait
                        // ten seconds, so a query that keeps failing cannot loop without a pause.
                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(10));
                    }
                }
            });
            // A background thread, so this endless loop does not keep the process alive at exit.
            _thread.IsBackground = true;
            _thread.Start();
        }
        internal void RefreshTaskCount()
        {
            // With no logged-in user, nothing is updated and the previous totals remain.
            if (LoginCtrl.m_LoggedInUser != null)
            {
                using (var dc = new TelraDor.VeltatecDataContext(BelleLor.DbSettingsCtrl.ConnectionString))
                {
                    // Takes the first employee whose users include the logged-in user's ID;
                    // FirstOrDefault yields 0 when none matches. Unlike RefreshListsCallback, the
                    // code still runs the queries with 0.
                    var emploeeId = dc.T_MINISTRY_EMPLOYEEs.Where(x => x.T_USERs.Select(u => u.ID).Contains(LoginCtrl.m_LoggedInUser.ID)).Select(x => x.ID).FirstOrDefault();
                    // The server's date with the time cut off, so dtNow is midnight of the current
                    // day.
                    var dtNow = dc.GetSystemDate().Date;
                    var dtPeriod = dtNow.AddDays(Properties.Settings.Default.TaskInfoTimedPeriodDays);
                    // Each row is reduced to its Id and whether ViewDate is set, so only the
                    // unviewed rows are counted below.
                    var notSend = NotSendQuery(dc,emploeeId).Select(x => new bo<long, bool>(x.Id, x.ViewDate != null)).ToList();
                    var outstandingOut = OutstangingOutgoingQuery(dc, emploeeId, dtNow).Select(x => new bo<long, bool>(x.Id, x.ViewDate != null)).ToList();
                    var outstandingIn = OutstandingIngoingQuery(dc, emploeeId, dtNow).Select(x => new bo<long, bool>(x.Id, x.ViewDate != null)).ToList();
                    var timed = TimedQuery(dc, emploeeId, dtPeriod, dtNow).Select(x => new bo<long, bool>(x.Id, x.ViewDate != null)).ToList();
                    // The notice query selects only unread notices, so every notice is counted
                    // both as unviewed and in the total.
                    var officeCount = NoticeQuery(dc, emploeeId).Count();
                    // Example: 2 unsent (1 viewed), 3 overdue outgoing (none viewed), 1 overdue
                    // ingoing (viewed), 2 timed (1 viewed) and 4 notices give 1+3+0+1+4 = 9.
                    TotalNotViewCount = notSend.Where(x => !x.IsViewed).Count() + outstandingOut.Where(x => !x.IsViewed).Count() + outstandingIn.Where(x => !x.IsViewed).Count() + timed.Where(x => !x.IsViewed).Count() + officeCount;
                    Level = TotalNotViewCount > 0 ? InfoLevel.Alarmed : InfoLevel.Normal;
                    // Counts every matching row, so unsent tasks are counted in full even though
                    // the list shows at most three. With the numbers above, 2+3+1+2+4 = 12.
                    TotalCount = notSend.Concat(outstandingOut).Concat(outstandingIn).Concat(timed).Count() + officeCount;
                }
            }
        }
        /// <summary>
        /// Each call starts a new background thread; nothing stops two loads from overlapping.
        /// </summary>
        public void RefreshLists()
        {
            var thread = new System.Threading.Thread(RefreshListsCallback);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Opens the overdue group whenever all four groups are closed, so the panel never shows
        /// everything collapsed.
        /// </summary>
        private void CheckAllExpanded()
        {
            if (!IsExpandedNotice &&
                !IsExpandedNotSend &&
                !IsExpandedOutstanding &&
                !IsExpandedTimed)
            {
                IsExpandedOutstanding = true;
            }
        }
        bool _IsExpandedOutstanding;
        public bool IsExpandedOutstanding
        {
            get { return _IsExpandedOutstanding; }
            // The field is set before the other flags are cleared, so when their setters call
            // CheckAllExpanded they see this group open and do not reopen the overdue group.
            // Setting this flag to false while no other group is open turns it straight back to
            // true.
            set { _IsExpandedOutstanding = value; OnPropertyChanged(x => x.IsExpandedOutstanding); if (value) { IsExpandedTimed = false; IsExpandedNotice = false; IsExpandedNotSend = false; } CheckAllExpanded(); }
        }
        bool _IsExpandedTimed;
        public bool IsExpandedTimed
        {
            get { return _IsExpandedTimed; }
            // Same pattern as IsExpandedOutstanding: opening this group closes the other three,
            // and closing it when it is the only open group opens the overdue group.
            set { _IsExpandedTimed = value; OnPropertyChanged(x => x.IsExpandedTimed); if (value) { IsExpandedOutstanding = false; IsExpandedNotice = false; IsExpandedNotSend = false; } CheckAllExpanded(); }
        }
        bool _IsExpandedNotice;
        public bool IsExpandedNotice
        {
            get { return _IsExpandedNotice; }
            set { _IsExpandedNotice = value; OnPropertyChanged(x => x.IsExpandedNotice); if (value) { IsExpandedOutstanding = false; IsExpandedTimed = false; IsExpandedNotSend = false; } CheckAllExpanded(); }
        }
        bool _IsExpandedNotSend;
        public bool IsExpandedNotSend
        {
            get { return _IsExpandedNotSend; }
            set { _IsExpandedNotSend = value; OnPropertyChanged(x => x.IsExpandedNotSend); if (value) { IsExpandedOutstanding = false; IsExpandedTimed = false; IsExpandedNotice = false; } CheckAllExpanded(); }
        }
        public string ExpandedHeaderOutstanding
        {
            get
            {
                // Shows unviewed count over total, for example "(2/5)" for five overdue rows of
                // which two are unviewed. Nothing raises it except RefreshListsCallback.
                return string.Format("Просроченные ({0}/{1})", OutstandingList.Where(x => !x.IsViewed).Count(), OutstandingList.Count);
            }
        }
        public string ExpandedHeaderTimed
        {
            get
            {
                return string.Format("Истекает срок выполнения ({0}/{1})", TimedList.Where(x => !x.IsViewed).Count(), TimedList.Count);
            }
        }
        public string ExpandedHeaderNotice
        {
            get
            {
                // Notice rows never set IsViewed, so both numbers here are equal.
                return string.Format("Новые сообщения ({0}/{1})", NoticeList.Where(x => !x.IsViewed).Count(), NoticeList.Count);
            }
        }
        public string ExpandedHeaderNotSend
        {
            get
            {
                return string.Format("Неотправленные ({0}/{1})", NotSendList.Where(x => !x.IsViewed).Count(), NotSendList.Count);
            }
        }
        void RefreshListsCallback()
        {
            try
            {
                // The clear is posted before the queries run. Same-priority dispatcher operations
                // run in the order they were posted, so it runs before the fill posted below, and
                // the lists stay empty while loading.
                _dispatcher.BeginInvoke(new Action(() =>
                {
                    NotSendList.Clear();
                    OutstandingList.Clear();
                    TimedList.Clear();
                    NoticeList.Clear();
                }));
                using (var dc = new TelraDor.VeltatecDataContext(BelleLor.DbSettingsCtrl.ConnectionString))
                {
                    var emploeeId = dc.T_MINISTRY_EMPLOYEEs.Where(x => x.T_USERs.Select(u => u.ID).Contains(LoginCtrl.m_LoggedInUser.ID)).Select(x => x.ID).FirstOrDefault();
                    // When no employee matches, the method returns after the clear, so the lists
                    // stay empty and the empty-group properties are not raised again.
                    if (emploeeId == 0) return;
                    var dtNow = dc.GetSystemDate().Date;
                    var dtPeriod = dtNow.AddDays(Properties.Settings.Default.TaskInfoTimedPeriodDays);
                    // Only the three oldest unsent tasks by creation date are shown, then unviewed
                    // ones are placed first.
                    var notSend = NotSendQuery(dc, emploeeId)
                        .OrderBy(x => x.CreationDate).Take(3).Select(x => new TaskInfoElement(_viewManager, this, _inService, _outService, _noticeService)
                        {
                            Title = string.Format("[#{0}] {1}", x.Id, x.Title),
                            Description = "Задача не отправлена",
                            TaskDirection = TaskInfoElement.Direction.Outgoing,
                            TaskId = x.Id,
                            IsViewed = x.ViewDate != null
                        })
                        .OrderBy(x => x.IsViewed)
                        .ToList();
                    // Ordered by due date, with unviewed rows placed first.
                    var outstandingOut = OutstangingOutgoingQuery(dc, emploeeId, dtNow)
                        .OrderBy(x => x.DueDate)
                        .Select(x => new TaskInfoElement(_viewManager, this, _inService, _outService, _noticeService)
                        {
                            Title = string.Format("[#{0}] {1}", x.Id, x.Title),
                            Description = "Задача просрочена",
                            TaskDirection = TaskInfoElement.Direction.Outgoing,
                            TaskId = x.Id,
                            IsViewed = x.ViewDate != null
                        })
                        .OrderBy(x => x.IsViewed)
                        .ToList();
                    // Ordered by the parent outgoing task's due date. The title shows the outgoing
                    // id, while TaskId holds the ingoing row id that the click command loads.
                    var outstandingIn = OutstandingIngoingQuery(dc, emploeeId, dtNow)
                        .OrderBy(x => x.T_TASK_OUTGOING.DueDate)
                        .Select(x => new TaskInfoElement(_viewManager, this, _inService, _outService, _noticeService)
                        {
                            Title = string.Format("[#{0}] {1}", x.T_TASK_OUTGOING.Id, x.T_TASK_OUTGOING.Title),
                            Description = "Задача просрочена",
                            TaskDirection = TaskInfoElement.Direction.Ingoing,
                            TaskId = x.Id,
                            IsViewed = x.ViewDate != null
                        })
                        .OrderBy(x => x.IsViewed)
                        .ToList();
                    var timed = TimedQuery(dc, emploeeId, dtPeriod, dtNow)
                        .OrderBy(x => x.T_TASK_OUTGOING.DueDate)
                        .Select(x => new TaskInfoElement(_viewManager, this, _inService, _outService, _noticeService)
                        {
                            Title = string.Format("[#{0}] {1}", x.T_TASK_OUTGOING.Id, x.T_TASK_OUTGOING.Title),
                            Description = string.Format("До окончания срока осталось: {0} д.", (x.T_TASK_OUTGOING.DueDate.Value.Date - dtNow.Date).TotalDays),
                            TaskDirection = TaskInfoElement.Direction.Ingoing,
                            TaskId = x.Id,
                            IsViewed = x.ViewDate != null
                        })
                        .OrderBy(x => x.IsViewed)
                        .ToList();
                    // Notices are listed newest first and are not sorted by IsViewed.
                    var notice = NoticeQuery(dc, emploeeId)
                        .OrderByDescending(x => x.CreationDateTime)
                        .Select(x => new TaskInfoElement(_viewManager, this, _inService, _outService, _noticeService)
                        {
                            Title = string.Format("[#{0}] {1}", x.T_TASK_OUTGOING == null ? x.T_TASK_INGOING.T_TASK_OUTGOING.Id : x.T_TASK_OUTGOING.Id, x.Title),
                            Description = x.Description,
                            TaskDirection = x.TaskOutgoingId == null ? TaskInfoElement.Direction.Ingoing : TaskInfoElement.Direction.Outgoing,
                            TaskId = x.TaskOutgoingId == null ? x.TaskIngoingId.Value : x.TaskOutgoingId.Value,
                            NoticeId = x.Id
                        }).ToList();
                    _dispatcher.BeginInvoke(new Action(() =>
                    {
                        foreach (var snd in notSend)
                        {
                            NotSendList.Add(snd);
                        }
                        foreach (var outo in outstandingOut)
                        {
                            OutstandingList.Add(outo);
                        }
                        foreach (var outi in outstandingIn)
                        {
                            OutstandingList.Add(outi);
                        }
                        foreach (var to in timed)
                        {
                            TimedList.Add(to);
                        }
                        foreach (var noti in notice)
                        {
                            NoticeList.Add(noti);
                        }
                        // Overdue outgoing and ingoing rows were added in two batches.
                        // Enumerable.OrderBy is stable, so this puts unviewed rows first and each
                        // batch keeps its due-date order. ObservableCollection has no sort, so the
                        // collection is cleared and refilled.
                        var list = OutstandingList.OrderBy(x => x.IsViewed).ToList();
                        OutstandingList.Clear();
                        list.ForEach(x => OutstandingList.Add(x));
                        // These are computed properties with no change notice of their own, so
                        // they are raised after the collections are refilled.
                        OnPropertyChanged(x => x.NotSendMessage);
                        OnPropertyChanged(x => x.OutstandingMessage);
                        OnPropertyChanged(x => x.TimedMessage);
                        OnPropertyChanged(x => x.NoticeMessage);
                        OnPropertyChanged(x => x.ExpandedHeaderOutstanding);
                        OnPropertyChanged(x => x.ExpandedHeaderTimed);
                        OnPropertyChanged(x => x.ExpandedHeaderNotice);
                        OnPropertyChanged(x => x.ExpandedHeaderNotSend);
                        // Opens the first non-empty group in this priority order: overdue, timed,
                        // notices, unsent.
                        if (OutstandingList.Count > 0)
                        {
                            IsExpandedOutstanding = true;
                        }
                        else if (TimedList.Count > 0)
                        {
                            IsExpandedTimed = true;
                        }
                        else if (NoticeList.Count > 0)
                        {
                            IsExpandedNotice = true;
                        }
                        else if (NotSendList.Count > 0)
                        {
                            IsExpandedNotSend = true;
                        }
                        else
                        {
                            // All groups are empty, so only the rule that keeps one group open is
                            // applied.
                            CheckAllExpanded();
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                // Logs failures from the queries and from building rows; exceptions inside the
                // posted dispatcher actions happen later on the dispatcher's thread and are not
                // caught here.
                BelleLor.L.Exception(ex);
            }
        }

        /// <summary>
        /// Unread notices for the employee, whose ingoing task, if any, is not removed and whose
        /// outgoing task is not archived.
        /// </summary>
        static System.Linq.IQueryable<TelraDor.T_TASK_NOTICE> NoticeQuery(TelraDor.VeltatecDataContext dc, long emploeeId)
        {
            return dc.T_TASK_NOTICEs.Where(x => x.AccessDate == null && x.EmploeeId == emploeeId && (x.TaskIngoingId == null || !x.T_TASK_INGOING.IsRemoved) && !x.T_TASK_OUTGOING.ArchiveDateTime.HasValue);
        }

        /// <summary>
        /// Ingoing tasks whose parent task is still open and due strictly between today's midnight
        /// and dtPeriod. Example: with a period of 3 days and today D, a task due D+1 at 14:00 is
        /// included, but one due at D+3 00:00 is not. A due date of exactly D 00:00 matches neither
        /// this query nor the overdue one.
        /// </summary>
        static System.Linq.IQueryable<TelraDor.T_TASK_INGOING> TimedQuery(TelraDor.VeltatecDataContext dc,long emploeeId,DateTime dtPeriod,DateTime dtNow, List<long> ids=null)
        {
            var result = dc.T_TASK_INGOINGs.Where(x => x.IsRemoved != true &&
                                x.T_TASK_OUTGOING.DueDate != null &&
                                x.T_TASK_OUTGOING.ArchiveDateTime == null &&
                                x.T_TASK_OUTGOING.DueDate > dtNow &&
                                x.T_TASK_OUTGOING.StateId != (long)TaskOutgoingState.Solved &&
                               x.T_TASK_OUTGOING.StateId != (long)TaskOutgoingState.Canceled &&
                                x.T_TASK_OUTGOING.DueDate < dtPeriod &&
                                emploeeId == x.T_MINISTRY_EMPLOYEE.ID
                            );
            // When ids is given, rows whose outgoing task id is in that list are left out.
            if (ids != null)
                result = result.Where(x => !ids.Contains(x.T_TASK_OUTGOING.Id));
            return result;
        }
        /// <summary>
        /// Ingoing tasks whose parent task is neither solved nor canceled and is due before today's
        /// midnight. Unlike TimedQuery, it does not check ArchiveDateTime.
        /// </summary>
        static System.Linq.IQueryable<TelraDor.T_TASK_INGOING> OutstandingIngoingQuery(TelraDor.VeltatecDataContext dc, long emploeeId, DateTime dtNow, List<long> ids=null)
        {
            var result = dc.T_TASK_INGOINGs.Where(x => x.IsRemoved != true &&
                                x.T_TASK_OUTGOING.DueDate != null &&
                                x.T_TASK_OUTGOING.StateId != (long)TaskOutgoingState.Solved &&
                                x.T_TASK_OUTGOING.StateId != (long)TaskOutgoingState.Canceled &&
                                x.T_TASK_OUTGOING.DueDate < dtNow &&
                                emploeeId == x.T_MINISTRY_EMPLOYEE.ID
                                );
            if (ids != null)
                result = result.Where(x => !ids.Contains(x.T_TASK_OUTGOING.Id));
            return result;
        }
        /// <summary>
        /// The employee's own outgoing tasks that are neither solved nor canceled and are due
        /// before today's midnight.
        /// </summary>
        static System.Linq.IQueryable<TelraDor.T_TASK_OUTGOING> OutstangingOutgoingQuery(TelraDor.VeltatecDataContext dc, long emploeeId, DateTime dtNow)
        {
            var result = dc.T_TASK_OUTGOINGs.Where(x => x.IsRemoved != true &&
                                    x.DueDate != null &&
                                    x.DueDate < dtNow &&
                                    x.StateId != (long)TaskOutgoingState.Solved &&
                                    x.StateId != (long)TaskOutgoingState.Canceled &&
                              emploeeId == x.T_MINISTRY_EMPLOYEE.ID);
            return result;
        }

        /// <summary>
        /// The employee's outgoing tasks that are still INACTIVE and not removed.
        /// </summary>
        static System.Linq.IQueryable<TelraDor.T_TASK_OUTGOING> NotSendQuery(TelraDor.VeltatecDataContext dc, long emploeeId)
        {
            var result=dc.T_TASK_OUTGOINGs.Where(x => x.StateId == (long)BelleLor.Enums.TaskState.INACTIVE && x.IsRemoved != true && emploeeId == x.T_MINISTRY_EMPLOYEE.ID);
            return result;
        }
    }
}
