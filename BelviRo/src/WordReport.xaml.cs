/*
 * Builds a weekly court-session report as an MS Word document without blocking the UI. The
 * constructor preselects the current Monday–Sunday range. A button click packs the chosen dates
 * into a GeneratorInfo and starts a BackgroundWorker, then swaps the grid's contents for a waiting
 * control. On the worker thread, the data context fills the report rows for sessions visible to
 * the logged-in employee, and ReportGenerator.GenerateWordDocument writes the document, sending
 * text updates to the waiting control through ProgressChanged. On completion, any error is shown
 * and the grid is restored; the worker and waiting control live in fields shared by these
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TelraDor;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для WordReport.xaml
    /// </summary>
    public partial class WordReport : UserControl
    {
        /// <summary>
        /// A new worker is created on each click; ProgressChanged always reports through whichever
        /// worker this field currently holds.
        /// </summary>
        private BackgroundWorker wordGenarating;
        /// <summary>
        /// Stays null until the first click; it is added to the grid on click, updated by progress
        /// events and removed on completion.
        /// </summary>
        private WaitingControl wc = null;

        public WordReport()
        {
            InitializeComponent();
            var dt = DateTime.Now;
            // DayOfWeek counts Sunday as 0, so on a Wednesday (3) the start is today − 3 + 1 =
            // Monday and the end is today + 7 − 3 = Sunday; on a Sunday the range becomes the
            // following Monday to the next Sunday. dt still carries the current time of day.
            dpFirstStart.SelectedDate = dt.AddDays(-(int)dt.DayOfWeek + 1);
            dpFirstEnd.SelectedDate = dt.AddDays(7 - (int)dt.DayOfWeek);
        }

        private void bGen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var gi = new ReportGenerator.GeneratorInfo();
                // If a picker has no date, .Value throws, the catch below logs it, and no worker
                // is started.
                gi.FirstWeekBegin = dpFirstStart.SelectedDate.Value;
                gi.FirstWeekEnd = dpFirstEnd.SelectedDate.Value;
                wordGenarating = new BackgroundWorker();
                wordGenarating.DoWork += new DoWorkEventHandler(wordGenarating_DoWork);
                wordGenarating.RunWorkerCompleted += new RunWorkerCompletedEventHandler(wordGenarating_RunWorkerCompleted);
                wordGenarating.ProgressChanged += new ProgressChangedEventHandler(wordGenarating_ProgressChanged);
                wordGenarating.WorkerReportsProgress = true;
                // The worker starts before wc is assigned, but progress events from a worker
                // started on the UI thread are posted back to that thread, so they run only after
                // this handler has finished setting wc.
                wordGenarating.RunWorkerAsync(gi);

                wc = new WaitingControl();
                // Every existing child is hidden, but not removed, before the waiting control is
                // added, so only that control stays visible; centring the grid places it in the
                // middle.
                foreach (var uiElement in grid.Children)
                {
                    (uiElement as FrameworkElement).Visibility = Visibility.Hidden;
                }
                grid.VerticalAlignment = VerticalAlignment.Center;
                grid.HorizontalAlignment = HorizontalAlignment.Center;
                
                wc.WaitingText = "Подождите, идет создания документа MS Word.";
                grid.Children.Add(wc);
                wc.WaitingProcess = true;
            }
            catch (Exception ex)
            { L.Exception(ex, "", ""); }
        }

        private void wordGenarating_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; UserState is the message string passed to ReportProgress.
            wc.WaitingText = e.UserState.ToString();
        }

        private void wordGenarating_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The worker's result is read as message text: a non-empty string is shown as an
                // error box. When the worker threw, the exception dialog is shown instead and doc
                // stays empty, so at most one box appears.
                var doc = e.Error == null ? Convert.ToString(e.Result) : "";
                if(e.Error != null)
                    WELVOLORMessageBox.ShowException(e.Error);
                if (doc != "")
                    WELVOLORMessageBox.Show(doc, "Ошибка!", MessageBoxButton.OK, MessageBoxImage.Error);
                // The waiting control is removed before the loop, so only the original children
                // are made visible again and the grid goes back to top-left alignment.
                wc.WaitingProcess = false;                
                grid.Children.Remove(wc);
                foreach (var uiElement in grid.Children)
                {
                    (uiElement as FrameworkElement).Visibility = Visibility.Visible;
                }
                grid.VerticalAlignment = VerticalAlignment.Top;
                grid.HorizontalAlignment = HorizontalAlignment.Left;
            }
            catch (Exception ex)
            { L.Exception(ex, "Exception in wordGenarating_RunWorkerCompleted", ""); }
        }

        private void wordGenarating_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The GeneratorInfo built in bGen_Click, holding the two week dates.
                var info = (ReportGenerator.GeneratorInfo)e.Argument;
                GetInfoForGenerator(info);
                // Lets the generator post text updates, each of which goes through the worker's
                // ReportProgress.
                ReportGenerator.ShowProgress progress = ProgressChanged;
                e.Result = ReportGenerator.GenerateWordDocument(info, progress);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "Exception in wordGenarating_DoWork", "");
                // Rethrowing makes the exception arrive in RunWorkerCompleted as e.Error, where it
                // is shown to the user.
                throw;
            }
        }

        private void GetInfoForGenerator(ReportGenerator.GeneratorInfo info)
        {
            // The context is disposed at the end of this block, so GetInfoElements must run inside
            // it because it queries the context for every row.
            using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                ProgressChanged("Получение информации о судебных процессах из БД...");
                // Both lists are reset; only FirstRows receives elements in this method.
                info.FirstRows = new List<ReportGenerator.GeneratorInfo.Element>();
                info.SecondRows = new List<ReportGenerator.GeneratorInfo.Element>();

                var employeeList = new List<long>();
                // Finds the employee linked to the current user account; without one, a
                // UserVisibleException ends the worker and surfaces through e.Error.
                var emp = (from p in dc.T_USERs
                           where p.ID == LoginCtrl.m_LoggedInUser.ID
                           select p.T_MINISTRY_EMPLOYEE).FirstOrDefault();
                if (emp == null)
                    throw new UserVisibleException("Для получения доступу к отчетам необходимо для учетной записи: \"" + LoginCtrl.m_LoggedInUser.LOGIN + "\" связать сотрудника. Обратитесь к администратору системы.", null, null);
                // The visible employees are the user's own employee, every employee of each
                // department named in an access entry, and each individually granted employee; the
                // Contains checks keep IDs unique.
                employeeList.Add(emp.ID);

                foreach (var accessItem in emp.T_EMPLOEE_CASE_ACCESSes)
                {
                    if (accessItem.T_MINISTRY_DEPARTMENT != null)
                        if (accessItem.T_MINISTRY_DEPARTMENT.T_MINISTRY_EMPLOYEEs.Count != 0)
                            foreach (var employee in accessItem.T_MINISTRY_DEPARTMENT.T_MINISTRY_EMPLOYEEs)
                                if (!employeeList.Contains(employee.ID))
                                    employeeList.Add(employee.ID);
                    if (accessItem.AccessEmploeeId != null && !employeeList.Contains(accessItem.AccessEmploeeId.Value))
                        employeeList.Add(accessItem.AccessEmploeeId.Value);
                }


                // Keeps non-removed sessions of acts that are neither archived nor deleted and
                // whose major employee is in the list. Per instance, only the session whose date
                // equals the latest non-removed date within the chosen range is kept: an instance
                // with sessions on Tuesday and Thursday of that week yields only the Thursday row.
                // Rows are ordered by date ascending.
                List<PR_GET_COURT_CHRONOLOGYResult> q = dc.T_COURT_SESSION_CHRONOLOGies
                    .Where(x => !x.IsRemoved)
                    .Where(x => x.T_INSTANCE.T_ACT.ACT_STATE != (byte)CaseState.Archive && x.T_INSTANCE.T_ACT.ACT_STATE != (byte)CaseState.Deleted)
                    .Where(x => x.DT_DATE == dc.T_COURT_SESSION_CHRONOLOGies
                        .Where(c => !c.IsRemoved && c.INSTANCE == x.INSTANCE && c.DT_DATE >= info.FirstWeekBegin && c.DT_DATE <= info.FirstWeekEnd)
                        .Max(c => c.DT_DATE))
                    .Where(x => employeeList.Contains(x.T_INSTANCE.T_ACT.MajorEmloee.Value))
                    .OrderBy(x => x.DT_DATE)
                    .Select(x => new PR_GET_COURT_CHRONOLOGYResult()
                        {
                            Chr_date = x.DT_DATE,
                            Court_Title = x.T_INSTANCE.T_COURT.TITLE,
                            Act_Number = x.T_INSTANCE.T_ACT.NUMBER,
                            Result = x.T_COURT_SESSION_RESULT.NAME,
                            MajorName = x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.NAME,
                            MajorSurname = x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.SURNAME,
                            MajorPatronymic = x.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.PATRONYMIC,
                            ActDemand = x.T_INSTANCE.T_ACT.T_ACT_ISSUE.Name,
                            InstanceID = x.T_INSTANCE.ID,
                            ActID = x.T_INSTANCE.T_ACT.ID
                        }).ToList<PR_GET_COURT_CHRONOLOGYResult>();

                GetInfoElements(info.FirstRows, q, dc);
            }
        }

        /// <summary>
        /// Turns each chronology row into a report Element, issuing further stored-procedure and
        /// table queries per row on the shared context.
        /// </summary>
        private static void GetInfoElements(List<ReportGenerator.GeneratorInfo.Element> list, List<PR_GET_COURT_CHRONOLOGYResult> q, VeltatecDataContext dc)
        {
            foreach (var item in q)
            {
                string executor = "";
                // The executor stays empty unless a surname is present.
                if (!string.IsNullOrEmpty(item.MajorSurname))
                    executor = VeltatecDataContext.GetPersonShortName(item.MajorSurname, item.MajorName, item.MajorPatronymic);
                // The court title and a line break come first; the case-number text is added only
                // when Act_Number is not the empty string.
                string judge = item.Court_Title + " " + System.Environment.NewLine +
                    (item.Act_Number != "" ? ("№ Дела: " + item.Act_Number) : "");


                string applicant = "";
                var AcrPerson = dc.PR_GET_ACTPERSON_BYACT(item.ActID, 1);
                foreach (PR_GET_ACTPERSON_BYACTResult rec in AcrPerson)
                {
                    // Each person name is followed by a line break, so a non-empty applicant text
                    // ends with one.
                    applicant = string.Format("{0}{1}", applicant, rec.PersLongName + System.Environment.NewLine);
                }

                // A session result R on date D gives "R (D)", with D in the current culture's
                // short date format; Chr_date must have a value here.
                string result = string.Format("{0} ({1})", item.Result, item.Chr_date.Value.ToShortDateString());
                // Later chronology entries for the same instance, each appended on its own line in
                // the same "name (date)" form.
                var cs = dc.PR_GET_CHRONOLOGY_LATER(item.InstanceID, item.Chr_date);
                foreach (var cr in cs)
                {
                    result += System.Environment.NewLine;
                    result += string.Format("{0} ({1})", cr.NAME, cr.DT_DATE.Value.ToShortDateString());
                }

                var instance = dc.T_INSTANCEs.Where(i => i.ID == item.InstanceID).FirstOrDefault();
                var additionalInfo = "";

                // The instance type selects which table supplies the extra outcome; unlisted
                // types, or a missing row, leave nothing to append.
                if (instance != null)
                    switch ((InstanceType)instance.INSTANCE_TYPE)
                    {
                        case InstanceType.FirstInstance:
                            additionalInfo = (from qqq in dc.T_FIRST_INSTANCEs
                                              where qqq.INSTANCE == item.InstanceID
                                              select qqq.T_FIRST_INSTANCE_RESULT.RESULT).FirstOrDefault();
                            break;

                        case InstanceType.Appeal:
                            additionalInfo = (from qqq in dc.T_APPEALs
                                              where qqq.INSTANCE == item.InstanceID
                                              select qqq.T_APPEAL_RESULT.NAME).FirstOrDefault();
                            break;

                        // Cassation rows take their text from T_APPEAL_RESULT, as appeal rows do.
                        case InstanceType.Cassation:
                            additionalInfo = (from qqq in dc.T_CASSATIONs
                                              where qqq.INSTANCE == item.InstanceID
                                              select qqq.T_APPEAL_RESULT.NAME).FirstOrDefault();
                            break;

                        case InstanceType.WatchSubject:
                            additionalInfo = (from qqq in dc.T_WATCH_SUBJECTs
                                              where qqq.INSTANCE == item.InstanceID
                                              select qqq.INSTANCE_RESULT).FirstOrDefault();
                            break;

                        case InstanceType.WatchSupCourt:
                            additionalInfo = (from qqq in dc.T_WATCH_SUP_COURT_RFs
                                              where qqq.INSTANCE == item.InstanceID
                                              select qqq.INSTANCE_RESULT).FirstOrDefault();
                            break;
                    }
                // Appended after the last chronology line, separated by a single space.
                if (!string.IsNullOrWhiteSpace(additionalInfo))
                    result += " " + additionalInfo;

                list.Add(
                    new ReportGenerator.GeneratorInfo.Element()
                    {
                        JudgeName = judge,
                        Executor = executor,
                        Disput = item.ActDemand,
                        Applicant = applicant,
                        Result = result
                    }
                );
            }
        }

        /// <summary>
        /// Called from the worker thread; it always reports 0 percent and passes the message as
        /// user state to the ProgressChanged handler.
        /// </summary>
        void ProgressChanged(string msg)
        {
            wordGenarating.ReportProgress(0, msg);
        }
    }
}
