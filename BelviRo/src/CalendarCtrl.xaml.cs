/*
 * Shows the signed-in user's court sessions and tasks either as a month grid (monthViewCalendar)
 * or as a date-grouped list (listChronology). Draw and DrawList each start a BackgroundWorker
 * whose DoWork opens its own data context and builds rows from the static query builders. The
 * completion handler then puts those rows into the matching control on the UI thread.
 * GetStartEndDates sets the date window: the grid asks for a window padded by a week before the
 * month and 13 days after it, while the list asks for the bare month. Redraws are triggered by
 * visibility changes, the calendar's NeedRefresh and DisplayDateChanged events, and by closing a
 * detail dialog with a positive result. Both loading paths share waitingControl and the control's
 * Cursor, so whichever load finishes first hides the busy indicator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Autofac;
using Caliburn.Micro;
using BelleLor;
using BelviRo.ViewModels;
using BelviRo.Criminal;
using BelviRo.Criminal.Services;
using BelviRo.Criminal.ViewModels;
using TelraDor;

namespace BelviRo
{

    /// <summary>Элемент хронологии по открытым заседаниям</summary>
    public partial class CalendarCtrl : System.Windows.Controls.UserControl
    {

        /// <summary>Режим "Список" GridView/ListView</summary>
        public static readonly DependencyProperty IsListModeProperty = DependencyProperty.Register("IsListMode", typeof(bool), typeof(CalendarCtrl), new PropertyMetadata(false
            , (o, e) => (o as CalendarCtrl).IsListModeChangedEventRaise()));

        /// <summary>
        /// CLR wrapper for IsListModeProperty; a change of the effective value goes through the
        /// metadata callback and raises IsListModeChanged.
        /// </summary>
        public bool IsListMode
        {
            get { return (bool)GetValue(IsListModeProperty); }
            set { SetValue(IsListModeProperty, value); }
        }

        /// <summary>Событие изменения свойства IsListMode</summary>
        public static readonly RoutedEvent IsListModeChangedEvent = EventManager.RegisterRoutedEvent(
          "IsListModeChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CalendarCtrl));
        /// <summary>
        /// Wraps the routed event; because its strategy is Direct, only handlers attached to this
        /// control receive it, and it never bubbles to parents.
        /// </summary>
        public event RoutedEventHandler IsListModeChanged
        {
            add { this.AddHandler(IsListModeChangedEvent, value); }
            remove { this.RemoveHandler(IsListModeChangedEvent, value); }
        }
        /// <summary>
        /// Called from the property-changed callback of IsListModeProperty with this control as the
        /// source, so listeners can read the new IsListMode from it.
        /// </summary>
        private void IsListModeChangedEventRaise()
        {
            this.RaiseEvent(new RoutedEventArgs(IsListModeChangedEvent, this));
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        public CalendarCtrl()
        {
            InitializeComponent();
            // The grid reloads through Draw whenever the calendar control asks for a refresh,
            // passing the date it wants shown.
            monthViewCalendar.NeedRefresh += monthViewCalendar_NeedRefresh;

            //инициализация списка видов
            listChronology.ElementCollection = new ObservableCollection<object>();
            // Each column binds a ChronologyElement property through an expression, with its
            // header text and width; the claim sum column is formatted as currency in Russian
            // culture.
            listChronology.SetSourceItemType(typeof(ChronologyElement),
              new List<WELVOLORColumn>
              {
                  new WELVOLORColumn<ChronologyElement>(x => x.DateTime, "Дата и время", 120, new DateToLongDateTime(), true),
                  new WELVOLORColumn<ChronologyElement>(x => x.ActNumber, "Номер дела", 160),
                  new WELVOLORColumn<ChronologyElement>(x => x.NameHeadPerson, "Истцы", 180, null, true),
                  new WELVOLORColumn<ChronologyElement>(x => x.Defendants, "Ответчики", 180, null, true),
                  new WELVOLORColumn<ChronologyElement>(x => x.Result, "Запись", 180),
                  new WELVOLORColumn<ChronologyElement>(x => x.InstanceName, "Инстанция", 100),
                  new WELVOLORColumn<ChronologyElement>(x => x.CourtName, "Суд", 200),
                  new WELVOLORColumn<ChronologyElement>(x => x.Executor, "Исполнитель", 100),
                  new WELVOLORColumn<ChronologyElement>(x => x.SumDispute, "Цена иска", 200, isSum: true,
                      stringFormat: "C", culture: new CultureInfo("Ru-ru") ),
              });
            ((ListCollectionView)CollectionViewSource.GetDefaultView(listChronology.ElementCollection)).GroupDescriptions.Clear();
            ((ListCollectionView)CollectionViewSource.GetDefaultView(listChronology.ElementCollection)).GroupDescriptions.Add(new PropertyGroupDescription("DayName"));

        }



        #region Calendar
        void monthViewCalendar_NeedRefresh(DateTime dateTime)
        {
            Draw(dateTime);
        }

        /// <summary>
        /// Redraws the calendar for the month of the given date
        /// </summary>
        public void Draw(DateTime dt)
        {
            // Only failures while starting the load are caught here; exceptions thrown inside
            // workerCalendar_DoWork arrive later in workerCalendar_RunWorkerCompleted as e.Error.
            try
            {
                // A new worker is made for each call, and both handlers are attached before
                // RunWorkerAsync so the completion is not missed.
                var worker = new BackgroundWorker();
                worker.RunWorkerCompleted += workerCalendar_RunWorkerCompleted;
                worker.DoWork += workerCalendar_DoWork;
                // Old appointments are removed at once so another month's entries are not shown
                // while loading; the grid stays disabled until the completion handler's finally
                // block enables it again.
                monthViewCalendar.Appointments.Clear();
                monthViewCalendar.IsEnabled = false;
                this.waitingControl.Visibility = Visibility.Visible;
                this.waitingControl.WaitingProcess = true;
                Cursor = System.Windows.Input.Cursors.Wait;
                // The requested date travels to the worker as e.Argument; a worker started from
                // the UI thread raises RunWorkerCompleted back on that thread.
                worker.RunWorkerAsync(dt);
            }
            catch (Exception exc)
            {
                WELVOLORMessageBox.Show(exc.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }



        /// <summary>
        /// Runs on a pool thread, so it touches no UI element. It fills a fresh collection with
        /// court sessions first, then outgoing tasks, then incoming tasks, and hands that
        /// collection back through e.Result.
        /// </summary>
        void workerCalendar_DoWork(object sender, DoWorkEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                var dt = (DateTime)e.Argument;
                var resultCollection = new ObservableCollection<CustomCalendar.Appointment>();
                using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // onlyMonth is false, so sessions in the padded window are included and the
                    // neighbouring weeks shown in the grid also get entries.
                    IQueryable<T_COURT_SESSION_CHRONOLOGY> q = GetCourtSessionSelectQuery(dt, dc, false);
                    string smallSpace = "";
                    //РАссмотрение уголовных и заседаний сущ.
                    var q1 = q.Select(x => new
                    {
                        DT_DATE = x.DT_DATE,
                        Instance = x.T_INSTANCE == null ? null : new
                        {
                            NUMBER = x.T_INSTANCE.T_ACT.NUMBER,
                            TITLE = x.T_INSTANCE.T_COURT.TITLE,
                            NameHeadPerson = x.T_INSTANCE.T_ACT.T_ACTPERSON_ACTs.Where(p => p.ACT_PERSON_TYPE == 1).FirstOrDefault().T_ACT_PERSON.SHORT_NAME,
                            Claimants = x.T_INSTANCE.T_ACT.T_ACTPERSON_ACTs.Where(p => p.ACT_PERSON_TYPE == 1).FirstOrDefault().T_ACT_PERSON.SHORT_NAME,
                            SURNAME = x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.SURNAME,
                            T_COURT_SESSION_RESULT = x.T_COURT_SESSION_RESULT.NAME,
                            DEMAND = x.T_INSTANCE.T_ACT.DEMAND,
                        },
                        CrimeCase = x.T_CRIME_CASE == null ? null : new
                        {
                            MainTab_ActName = x.T_CRIME_CASE.MainTab_ActName,
                            SURNAME = x.T_CRIME_CASE.T_MINISTRY_EMPLOYEE.SURNAME,
                            TITLE = x.T_CRIME_CASE.T_JUDGE.T_COURT.TITLE,
                            Name = x.T_CRIME_CASE.T_JUDGE.Name

                        }
                    });

                    // Null or empty gives an empty string, 10 characters or fewer stay as they
                    // are, and longer text keeps its first 10 characters plus a bar, e.g.
                    // "ABCDEFGHIJKL" (12 chars) becomes "ABCDEFGHIJ|".
                    Func<string, string> cutString = x => string.IsNullOrEmpty(x) ? string.Empty : x.Length <= 10 ? x : (x.Length > 10 ? x.Remove(10) + "|" : x);
                    // Builds an abbreviation from the upper-cased first letter of each
                    // space-separated word and skips empty pieces from repeated spaces, e.g.
                    // "hearing  adjourned" gives "HA"; blank input gives an empty string.
                    Func<string, string> shortenString = x =>
                    {
                        if (string.IsNullOrWhiteSpace(x)) return string.Empty;
                        string[] arr = x.Split(' ');
                        string res = string.Empty;
                        foreach (var s in arr)
                        {
                            if (s.Length > 0) res += s[0].ToString().ToUpper();
                        }
                        return res;
                    };
                    // ToList runs the database query first, so this projection executes in memory,
                    // where cutString and shortenString are ordinary calls. Civil sessions show
                    // number, claimant, executor and result initials; criminal ones get the "Уг.:"
                    // prefix; a session with neither gets empty text.
                    var q2 = q1.ToList().Select(x => new CustomCalendar.Appointment()
                    {
                        Date = x.DT_DATE.Value,
                        Text = x.Instance != null
                            ? cutString(string.IsNullOrWhiteSpace(x.Instance.NUMBER) ? "б/н" : x.Instance.NUMBER) + smallSpace + cutString(x.Instance.Claimants)
                              + smallSpace + cutString(string.IsNullOrWhiteSpace(x.Instance.SURNAME) ? "без.исп." : x.Instance.SURNAME)
                              + smallSpace + shortenString(x.Instance.T_COURT_SESSION_RESULT)
                            : (x.CrimeCase != null ? "Уг.:" + (string.IsNullOrWhiteSpace(x.CrimeCase.MainTab_ActName) ? "б/н" : cutString(x.CrimeCase.MainTab_ActName))
                              + smallSpace + (string.IsNullOrWhiteSpace(x.CrimeCase.SURNAME) ? "без.исп." : x.CrimeCase.SURNAME) : ""),
                        ToolTip = x.Instance != null
                            ? (string.IsNullOrWhiteSpace(x.Instance.NUMBER) ? "б/н" : x.Instance.NUMBER) + smallSpace + (string.IsNullOrWhiteSpace(x.Instance.TITLE) ? "Суд не назначен" : x.Instance.TITLE) +
                              smallSpace + x.Instance.Claimants +
                              smallSpace + (string.IsNullOrWhiteSpace(x.Instance.SURNAME) ? "без.исп." : x.Instance.SURNAME) +
                              smallSpace + x.Instance.DEMAND
                            : (x.CrimeCase != null ? (string.IsNullOrWhiteSpace(x.CrimeCase.MainTab_ActName) ? "б/н" : x.CrimeCase.MainTab_ActName)
                              + smallSpace + (string.IsNullOrWhiteSpace(x.CrimeCase.Name) ? "Судья не назначен" : x.CrimeCase.Name + (string.IsNullOrWhiteSpace(x.CrimeCase.TITLE) ? "" : " (" + x.CrimeCase.TITLE + ")"))
                              + smallSpace + (string.IsNullOrWhiteSpace(x.CrimeCase.SURNAME) ? "без исп." : x.CrimeCase.SURNAME) : "")

                    });
                    // Session appointments come first in the collection, ahead of all task
                    // entries.
                    foreach (var t in q2)
                        resultCollection.Add(t);

                    //Добавляем в календарь входящие и исходящие задачи
                    var qTO = GetOutgoingTaskSelectQuery(dt, dc);
                    // This projection has no local delegates, so it is part of the task query
                    // itself. The tooltip's format arguments put the state ({4}) before the
                    // description ({3}), and a task whose ViewDate is still null is shown in bold.
                    foreach (var t in qTO.Select(x => new CustomCalendar.Appointment
                    {
                        Date = x.DueDate.Value,
                        Text = string.Format("#{0}|ИСХ|{1}", x.Id, x.Title),
                        ToolTip = string.Format("Исходящая задача: [#{0}] {1}{2}Состояние: {4}{2}{3}", x.Id, x.Title, Environment.NewLine, x.Description, x.T_TASK_OUTGOING_STATE.Name) ,
                        FontWeight = x.ViewDate==null ?  FontWeights.Bold : FontWeights.Normal //Выделяем исходящие задачи жирным шрифтом, если их не просмотрели
                    }))
                        resultCollection.Add(t);

                    var qTI = GetIngoingTaskSelectQuery(dt, dc);
                    // Incoming entries take their date, id, title and description from the linked
                    // outgoing task, but take their state name and bold/normal viewed flag from
                    // the incoming record itself.
                    foreach (var t in qTI.Select(x => new CustomCalendar.Appointment
                    {
                        Date = x.T_TASK_OUTGOING.DueDate.Value,
                        Text = string.Format("#{0}|ВХ|{1}", x.T_TASK_OUTGOING.Id, x.T_TASK_OUTGOING.Title),
                        ToolTip = string.Format("Входящая задача: [#{0}] {1}{2}Состояние: {4}{2}{3}", x.T_TASK_OUTGOING.Id, x.T_TASK_OUTGOING.Title, Environment.NewLine, x.T_TASK_OUTGOING.Description, x.T_TASK_INGOING_STATE.Name) ,
                        FontWeight = x.ViewDate == null ? FontWeights.Bold : FontWeights.Normal //Выделяем входящие задачи жирным шрифтом, если их не просмотрели
                    }))
                        resultCollection.Add(t);

                    // Result is set only when all three queries succeed, so a failure leaves the
                    // completion handler with e.Error instead.
                    e.Result = resultCollection;

                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                // Rethrowing lets BackgroundWorker report the exception in e.Error after it has
                // been logged.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }

        }

        void workerCalendar_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Error is checked before Result because reading Result of a failed worker throws.
                // On error or cancellation the grid keeps the empty collection left by Draw, so
                // nothing from a failed load is shown.
                if (!e.Cancelled && e.Error == null && e.Result != null) monthViewCalendar.Appointments = (ObservableCollection<CustomCalendar.Appointment>)e.Result;
                this.waitingControl.Visibility = Visibility.Collapsed;
                this.waitingControl.WaitingProcess = false;
                Cursor = System.Windows.Input.Cursors.Arrow;
            }
            catch (Exception exc)
            {
                // Repeats the indicator and cursor reset so that the busy state does not stay on
                // when assigning the appointments fails.
                this.waitingControl.Visibility = Visibility.Collapsed;
                this.waitingControl.WaitingProcess = false;
                Cursor = System.Windows.Input.Cursors.Arrow;
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                // Runs on every path, so the grid disabled in Draw is always enabled again.
                monthViewCalendar.IsEnabled = true;
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        #endregion

        /// <summary>Создать запрос по получению входящих задач</summary >
        /// <param name="dt">Дата на которую строим запрос</param>
        /// <param name="dc">Контекст данных для проведения запроса</param>
        /// <param name="onlyMonth">True - перебираются только данные за текущий месяц</param>
        /// <param name="dayInDay">True - перебираются только данные для конкретного дня</param>
        internal static IQueryable<T_TASK_INGOING> GetIngoingTaskSelectQuery(DateTime dt, VeltatecDataContext dc, bool onlyMonth = false, bool dayInDay = false)
        {
            DateTime dtStart, dtEnd;
            // dayInDay overrides onlyMonth: the window becomes one calendar day, e.g. a dt of the
            // 15th at 14:30 gives the 15th from 00:00:00.000 to 23:59:59.999.
            if (!dayInDay) GetStartEndDates(dt, onlyMonth, out dtStart, out dtEnd);
            else
            {
                dtStart = dt.Date;
                dtEnd = dt.Date.AddDays(1).AddMilliseconds(-1);
            }

            //текущий пользователь
            var authUser = dc.T_USERs.Where(x => x.ID == AccessControl.LoggedInUserId).First();

            // The query is deferred, so the caller must enumerate it while dc is still open. Only
            // the user lookup above runs right away, and First throws if no user row matches the
            // logged-in id. Rows pass when neither side is removed, the incoming state is 0 or 2,
            // the outgoing state is not 0 or 4, the recipient is the user's employee, the outgoing
            // task is not archived, and its due date lies inside the window.
            return dc.T_TASK_INGOINGs.Where(x =>
                !x.IsRemoved && !x.T_TASK_OUTGOING.IsRemoved //Задача не удалена
                && (x.StateId == 0 || x.StateId == 2) //Входящая в состоянии отправлена или просмотрена
                && (x.T_TASK_OUTGOING.StateId != 0 && x.T_TASK_OUTGOING.StateId != 4) //Исходящая не в состоянии неозначенное или удалена
                                                                                      //При получении орточета получатель команды устанавливается
                                                                                      //наподобии возвращения задачи отправителю
                                                                                      //отсюда выбираются все состояния задачи и организуется
                                                                                      //показ как входящих так и исходящих для получателя
                && x.RecipientId == authUser.EmploeeId
                && x.T_TASK_OUTGOING.ArchiveDateTime == null //Исходящая не архивированная
                && x.T_TASK_OUTGOING.DueDate != null
                && x.T_TASK_OUTGOING.DueDate >= dtStart
                && x.T_TASK_OUTGOING.DueDate <= dtEnd
                );

        }

        /// <summary>Создать запрос по получению исходящих задач</summary >
        /// <param name="dt">Дата на которую строим запрос</param>
        /// <param name="dc">Контекст данных для проведения запроса</param>
        /// <param name="onlyMonth">True - перебираются только данные за текущий месяц</param>
        /// <param name="dayInDay">True - перебираются только данные для конкретного дня</param>
        internal static IQueryable<T_TASK_OUTGOING> GetOutgoingTaskSelectQuery(DateTime dt, VeltatecDataContext dc, bool onlyMonth = false, bool dayInDay = false)
        {
            DateTime dtStart, dtEnd;
            // Same window rules as GetIngoingTaskSelectQuery: a whole day when dayInDay is set,
            // otherwise the month window, padded unless onlyMonth is set.
            if (!dayInDay) GetStartEndDates(dt, onlyMonth, out dtStart, out dtEnd);
            else
            {
                dtStart = dt.Date;
                dtEnd = dt.Date.AddDays(1).AddMilliseconds(-1);
            }

            //текущий пользователь
            var authUser = dc.T_USERs.Where(x => x.ID == AccessControl.LoggedInUserId).First();

            // Keeps tasks the current employee sent that are not removed, have a state above 0,
            // are not archived, and have a due date inside the window; like the incoming query it
            // is deferred.
            return dc.T_TASK_OUTGOINGs.Where(x =>
                !x.IsRemoved //Задача не удалена
                && x.SenderId == authUser.EmploeeId //Отправлена текущим пользователем
                && x.StateId > 0
                && x.ArchiveDateTime == null //Исходящая не архивированная
                && x.DueDate != null
                && x.DueDate >= dtStart
                && x.DueDate <= dtEnd
                );

        }

        /// <summary>Создать запрос для получения всех заседаний (дел в работе и гражданских)</summary>
        /// <param name="dt">Дата на которую строим запрос</param>
        /// <param name="dataContext">Контекст данных для проведения запроса</param>
        /// <param name="onlyMonth">True - перебираются только данные за текущий месяц</param>
        public static IQueryable<T_COURT_SESSION_CHRONOLOGY> GetCourtSessionSelectQuery(DateTime dt, VeltatecDataContext dataContext, bool onlyMonth = false)
        {
            DateTime dtStart, dtEnd;
            // Unlike the task queries there is no single-day option, so the window is always built
            // from the month of dt.
            GetStartEndDates(dt, onlyMonth, out dtStart, out dtEnd);

            //текущий пользователь
            var authUser = dataContext.T_USERs.Where(x => x.ID == AccessControl.LoggedInUserId).First();

            //Добавляем в лист id текущего пользователя
            var executorIds = new List<long>();
            // The user's own employee id is always included; Value throws if the user row has no
            // employee link.
            executorIds.Add(authUser.EmploeeId.Value);

            //Дочитываем доступ сотрудника к отделам
            var dep = dataContext.T_EMPLOEE_CASE_ACCESSes.Where(x => x.EmploeeId == authUser.T_MINISTRY_EMPLOYEE.ID).DefaultIfEmpty()
                .SelectMany(employeeAccess => dataContext.T_MINISTRY_DEPARTMENTs.Where(x => x.ID == employeeAccess.AccessDepartmentId)
                .DefaultIfEmpty(), (employeeAccess, dep) => new { employeeAccess, dep });
            //дочитываем исполнителей для вышеприведенных отделов
            var em = dep.SelectMany(x => dataContext.T_MINISTRY_EMPLOYEEs.Where(y => y.MINISTRY_DEPARTMENT != null && y.MINISTRY_DEPARTMENT == x.employeeAccess.AccessDepartmentId).DefaultIfEmpty(),
                (x, em) => new { ID1 = (long?)x.employeeAccess.AccessEmploeeId, ID2 = (long?)em.ID }).ToList();
            // Each joined row gives the access record's employee id, or else an employee of the
            // accessible department, or else -1; the filter drops the -1, so a user with no access
            // rows adds no ids. Duplicates may stay in the list, which Contains tolerates.
            executorIds.AddRange(em.Select(x => x.ID1.HasValue ? x.ID1.Value : x.ID2.HasValue ? x.ID2.Value : -1).Where(x => x > 0));

            // Both ends of the window are inclusive, and sessions flagged as removed are left out.
            var q1 = dataContext.T_COURT_SESSION_CHRONOLOGies.Where(i => dtStart <= i.DT_DATE.Value &&
                i.DT_DATE <= dtEnd && !i.IsRemoved);

            // A session is kept when its instance state is null or not 2 and either the act's
            // state is neither 3 nor 4 or the session has a crime case that is not flagged
            // removed.
            q1 = q1.Where(x => (x.T_INSTANCE.StateID == null || x.T_INSTANCE.StateID != 2)
                                  && ((x.T_INSTANCE.T_ACT.ACT_STATE != 3 && x.T_INSTANCE.T_ACT.ACT_STATE != 4) //Дело не выиграно и не проиграно
                                      || (x.T_CRIME_CASE != null && x.T_CRIME_CASE.IsRemoved != true))); //Уголовное дело не удалено

            // A session is visible when any id in executorIds matches the act's major employee,
            // the previous major employee, any employee linked to the act, or the crime case
            // executor; executorIds is a local list, so Contains becomes an IN list in SQL.
            q1 = q1.Where(x => (x.T_INSTANCE != null && x.T_INSTANCE.T_ACT.MajorEmloee != null && executorIds.Contains(x.T_INSTANCE.T_ACT.MajorEmloee.Value))
                                  || (x.T_INSTANCE != null && x.T_INSTANCE.T_ACT.PreviousMajorEmploee != null && executorIds.Contains(x.T_INSTANCE.T_ACT.PreviousMajorEmploee.Value))
                                  || (x.T_INSTANCE != null && x.T_INSTANCE.T_ACT.T_MINEMPLOYEE_ACTs.Select(y => y.MINISTRY_EMPLOYEE.Value).Any(y => executorIds.Contains(y)))
                                  || (x.T_CRIME_CASE != null && x.T_CRIME_CASE.MainTab_Executer != null && executorIds.Contains(x.T_CRIME_CASE.MainTab_Executer.Value)));
            // Returned unexecuted; callers enumerate it inside their own using block for the
            // context.
            return q1;
        }

        /// <summary>
        /// For the 15th of a 30-day month, the unpadded window runs from the 1st at 00:00 to the
        /// 30th at 23:59:59.999. The padded window starts 7 days before the 1st and ends on the
        /// 13th of the next month at 23:59:59.999.
        /// </summary>
        static void GetStartEndDates(DateTime dt, bool onlyMonth, out DateTime dtStart, out DateTime dtEnd)
        {
            //формируем даты начала и конца для выбора текущего месяца
            dtStart = new DateTime(dt.Year, dt.Month, 1);

            //Если надо вытаскивать заседания не только на месяц,
            //а с захватом ближайших недель раньше и позже месяца
            if (!onlyMonth) dtStart = dtStart.AddDays(-7);

            // The end is the last day's next midnight minus 1 ms, so <= comparisons include every
            // moment of the last day.
            dtEnd = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month)).AddDays(1).AddMilliseconds(-1);

            //Если надо вытаскивать заседания не только на месяц,
            //а с захватом ближайших недель раньше и позже месяца
            if (!onlyMonth) dtEnd = dtEnd.AddDays(13);

        }

        /// <summary>Event for the CalendarCtrl IsVisibleChanged event
        /// При появлении элемента перерисовывает календарь
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                //Если окно в режиме дизайнера - то выходим
                if (DesignerProperties.GetIsInDesignMode(this))
                {
                    return;
                }

                // NewValue true means the control has just become visible; it reloads the month
                // currently displayed, and hiding the control does nothing.
                if ((bool)e.NewValue)
                {
                    Draw(monthViewCalendar.DisplayDate);
                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }

        }

        private void monthViewCalendar_DisplayDateChanged(object sender, System.Windows.Controls.CalendarDateChangedEventArgs e)
        {
            // The month grid is redrawn by NeedRefresh, which the calendar raises for the same
            // change. The list is reloaded only while it is shown, because when hidden it is
            // cleared and reloads on becoming visible.
            if (buttonList.IsChecked.Value) {
                // AddedDate carries the new display date, so the list follows the month the user
                // navigated to.
                DrawList(e.AddedDate.Value);
            }
        }

        private void monthViewCalendar_DisplayModeChanged(object sender, System.Windows.Controls.CalendarModeChangedEventArgs e)
        {

        }

        /// <summary>
        /// A double click on a day opens that day's view; the month is redrawn when it closes,
        /// since hearings and tasks may have been edited there.
        /// </summary>
        private void monthViewCalendar_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Without a selected day there is nothing to open, so no dialog is shown and no
                // redraw happens.
                if (monthViewCalendar.SelectedDate == null) return;
                CalendarDayCtrl.ShowDialog(monthViewCalendar.SelectedDate);
                Draw(monthViewCalendar.DisplayDate);
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
        }

        #region ListView
        /// <summary>
        /// ListView is visible or not
        /// </summary>
        private void listChronology_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // The rows are cleared on every visibility change; when the list is being hidden
                // the method stops here, leaving it empty.
                listChronology.ElementCollection.Clear();
                if (!listChronology.IsVisible) return;
                DrawList(monthViewCalendar.DisplayDate);
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }


        /// <summary>
        /// Generate the list of Chronology for current month
        /// </summary>
        private void DrawList(DateTime dt)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // The list is emptied and disabled before loading; worker_RunWorkerCompleted
                // enables it again in its finally block.
                listChronology.ElementCollection.Clear();
                listChronology.IsEnabled = false;
                var worker = new BackgroundWorker();
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.DoWork += worker_DoWork;
                this.waitingControl.Visibility = Visibility.Visible;
                this.waitingControl.WaitingProcess = true;
                Cursor = System.Windows.Input.Cursors.Wait;
                // Shares waitingControl and the cursor with Draw, so running both loads at once
                // shows one indicator that the first completion hides.
                worker.RunWorkerAsync(dt);
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // When DoWork failed, reading e.Result throws, so control goes straight to the
                // catch below, which hides the indicator and shows the error.
                var lst = e.Result as List<ChronologyElement>;
                // Clearing again here means the completed load replaces the rows instead of
                // appending to rows added since DrawList started.
                listChronology.ElementCollection.Clear();
                if (!e.Cancelled && e.Error == null && e.Result != null)
                {
                    foreach (var t in lst)
                        listChronology.ElementCollection.Add(t);
                }
                this.waitingControl.Visibility = Visibility.Collapsed;
                this.waitingControl.WaitingProcess = false;
                Cursor = System.Windows.Input.Cursors.Arrow;
            }
            catch (Exception exc)
            {
                this.waitingControl.Visibility = Visibility.Collapsed;
                this.waitingControl.WaitingProcess = false;
                Cursor = System.Windows.Input.Cursors.Arrow;
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                // Runs on every path, so the list disabled in DrawList is always enabled again.
                listChronology.IsEnabled = true;
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Worker is trying to get all Chronology for current month
        /// Acquiring is done using IQuerable<T_COURT_SESSION_CHRONOLOGY>
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {

                var dt = (DateTime)e.Argument;
                using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // onlyMonth is true, so the list covers exactly the displayed calendar month,
                    // unlike the grid's padded window.
                    IQueryable<T_COURT_SESSION_CHRONOLOGY> q = GetCourtSessionSelectQuery(dt, dc, true);
                    // Ordered by session date and fully projected in the query; ToList runs it
                    // while the context is still open. Executor joins surname, name and patronymic
                    // with spaces, and the claimant and defendant fields each take only the first
                    // matching person's short name.
                    e.Result = q.OrderBy(x => x.DT_DATE).Select(x => new ChronologyElement()
                    {
                        ID = x.ID,
                        DateTime = x.DT_DATE,
                        Comment = x.Comment,
                        Result = x.T_COURT_SESSION_RESULT.NAME,
                        InstanceType = (long?)x.INSTANCE_TYPE.Value,
                        InstanceId = (long?)x.INSTANCE.Value,
                        InstanceName = x.T_INSTANCE_TYPE.NAME,
                        CourtName = x.T_INSTANCE.T_COURT.TITLE,
                        ActNumber = x.T_INSTANCE.T_ACT.NUMBER,
                        Executor = x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.SURNAME + " "
                                    + x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.NAME + " "
                                    + x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.PATRONYMIC,
                        NameHeadPerson = x.T_INSTANCE.T_ACT.T_ACTPERSON_ACTs.Where(p => p.ACT_PERSON_TYPE == (long)PersonType.Claimant).Select(p => p.T_ACT_PERSON.SHORT_NAME).FirstOrDefault(),
                        Defendants = x.T_INSTANCE.T_ACT.T_ACTPERSON_ACTs.Where(p => p.ACT_PERSON_TYPE == (long)PersonType.Defendant).Select(p => p.T_ACT_PERSON.SHORT_NAME).FirstOrDefault(),
                        CrimeCaseId = x.CriminalCaseId,
                        SumDispute = x.T_INSTANCE.T_ACT.PRICE
                    }).ToList();

                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                // Rethrowing lets the exception reach worker_RunWorkerCompleted through e.Error
                // after it has been logged.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        #endregion




        /// <summary>
        /// Listview double click event
        /// </summary>
        private void listChronology_ElementDoubleClick(object arg1, MouseButtonEventArgs arg2, object arg3)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // The row comes from the list's current selection rather than from the event
                // arguments; with nothing selected, or a non-ChronologyElement selected, the
                // method does nothing.
                var curItem = listChronology.ListView.SelectedItem as ChronologyElement;
                if (curItem == null) return;
                // Rows with an instance open the session editor, rows with only a crime case open
                // the criminal case dialog, and rows with neither are ignored.
                if (curItem.InstanceId != null)
                {
                    var dlgRes = SessionChronologyAddDel.ShowDialog(curItem.ID, (InstanceType)curItem.InstanceType.Value, curItem.InstanceId.Value);
                    // The list reloads only when the dialog reports a true result.
                    if (dlgRes.Value) DrawList(monthViewCalendar.DisplayDate);
                }
                else if (curItem.CrimeCaseId != null)
                {
                    // The window manager and the repository come from the Autofac container held
                    // by JudBootstrapper.
                    var wm = JudBootstrapper.Container.Resolve<IWindowManager>();
                    var crimeRepo = JudBootstrapper.Container.Resolve<CriminalRepository>();

                    CriminalEditorViewModel crimeCase = crimeRepo.GetCase(curItem.CrimeCaseId.Value);
                    // GetValueOrDefault treats a null dialog result as false, so closing the
                    // dialog without a result does not reload the list.
                    var dlgRes = wm.ShowDialog(new DialogWindowViewModel(crimeCase), null, null);
                    if(dlgRes.GetValueOrDefault()){
                        DrawList(monthViewCalendar.DisplayDate);
                    }
                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
