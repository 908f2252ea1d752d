/*
 * Builds a report of cases for a date period in the background and shows it as a list with one row
 * per case. The constructor sets the default period and the columns; the build button reads the
 * filters on the UI thread, disables the whole control and starts a BackgroundWorker whose DoWork
 * calls the stored procedure and turns its rows, together with the case numbers, into
 * ActStatisticElement items. The completion handler, back on the UI thread, either reports the
 * error or fills the list, and in both cases hides the waiting indicator and re-enables the
 * control.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Статистика дел (панель отчетов): дела за период по процедуре PR_GET_ACT_STATISTIC, одна
    /// строка на дело.
    /// </summary>
    public partial class ActStatistic : UserControl
    {
        public ActStatistic()
        {
            InitializeComponent();
            // The default period is the current year up to today.
            dpFrom.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
            dpTo.SelectedDate = DateTime.Today;

            // The collection is created once here and afterwards only cleared and refilled, so the
            // list keeps the same instance for every build.
            listStatistic.ElementCollection = new ObservableCollection<object>();
            // Each column reads an ActStatisticElement property through its expression; the date
            // columns are shown through DateToShortDate.
            listStatistic.SetSourceItemType(typeof(ActStatisticElement), new List<WELVOLORColumn>
            {
                new WELVOLORColumn<ActStatisticElement>(x => x.Index, "№", 40, true),
                new WELVOLORColumn<ActStatisticElement>(x => x.ActNumber, "Номер дела", 120),
                new WELVOLORColumn<ActStatisticElement>(x => x.ActDateDocument, "Дата", 80, new DateToShortDate()),
                new WELVOLORColumn<ActStatisticElement>(x => x.Jurisdiction, "Подсудность", 120),
                new WELVOLORColumn<ActStatisticElement>(x => x.ClaimantName, "Истцы", 160),
                new WELVOLORColumn<ActStatisticElement>(x => x.RespondentName, "Ответчики", 160),
                new WELVOLORColumn<ActStatisticElement>(x => x.MinistryStatus, "Статус", 120),
                new WELVOLORColumn<ActStatisticElement>(x => x.Disput, "Предмет спора", 160),
                new WELVOLORColumn<ActStatisticElement>(x => x.ActDemand, "Требования", 160),
                new WELVOLORColumn<ActStatisticElement>(x => x.ActStatus, "Состояние дела", 120),
                new WELVOLORColumn<ActStatisticElement>(x => x.FirstInsCourtName, "Суд первой инстанции", 160),
                new WELVOLORColumn<ActStatisticElement>(x => x.FirstInsResult, "Первая инстанция", 140),
                new WELVOLORColumn<ActStatisticElement>(x => x.AppealResult, "Апелляция", 140),
                new WELVOLORColumn<ActStatisticElement>(x => x.CassatResult, "Кассация", 140),
                new WELVOLORColumn<ActStatisticElement>(x => x.WatchSubjResult, "Надзор", 140),
                new WELVOLORColumn<ActStatisticElement>(x => x.WatchSubCourtResult, "Верховный суд РФ", 140),
                new WELVOLORColumn<ActStatisticElement>(x => x.Execution, "Исполнение", 160),
                new WELVOLORColumn<ActStatisticElement>(x => x.ExecPoliceLetterDate, "Дата письма в ОВД", 100, new DateToShortDate()),
                new WELVOLORColumn<ActStatisticElement>(x => x.ExecPoliceLetterNumber, "Номер письма в ОВД", 100),
                new WELVOLORColumn<ActStatisticElement>(x => x.ExecProcessResolutionDate, "Дата постановления", 100, new DateToShortDate()),
                new WELVOLORColumn<ActStatisticElement>(x => x.ExecProcessResolutionNumber, "Номер постановления", 100),
                new WELVOLORColumn<ActStatisticElement>(x => x.MajorExec, "Исполнитель", 120),
                new WELVOLORColumn<ActStatisticElement>(x => x.ClaimDate, "Дата претензии", 100, new DateToShortDate()),
                new WELVOLORColumn<ActStatisticElement>(x => x.CardMemorandumNumber, "Номер служебной записки", 120),
            });
        }

        private void buttonBuild_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                var worker = new BackgroundWorker();
                worker.DoWork += worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                // Old rows are removed before the run starts, so a failed build leaves the list
                // empty.
                listStatistic.ElementCollection.Clear();
                // Disabling the control blocks a second build while this one runs, until the
                // completion handler enables it again.
                IsEnabled = false;
                waitingControl.Visibility = Visibility.Visible;
                waitingControl.WaitingProcess = true;
                // An empty demand text is no filter; the other filters of the procedure are not
                // offered here and pass NULL.
                worker.RunWorkerAsync(new object[] { dpFrom.SelectedDate, dpTo.SelectedDate, string.IsNullOrWhiteSpace(textDemand.Text) ? null : textDemand.Text.Trim() });
            }
            catch (Exception exc)
            {
                // Only failures while preparing and starting the run land here; errors thrown
                // inside DoWork reach worker_RunWorkerCompleted through e.Error instead.
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The filters come in the order buttonBuild_Click packs them: start date, end date,
            // demand text.
            var args = (object[])e.Argument;
            // The context is opened on the worker thread and disposed when DoWork ends.
            using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                // Either date is null when its picker is empty. The demand text goes in the tenth
                // argument. ToList runs the procedure here, while the context is still open.
                var rows = dc.PR_GET_ACT_STATISTIC((DateTime?)args[0], (DateTime?)args[1], null, null, null, null, null, null, null, (string)args[2], null, null).ToList();
                // The number of every case is loaded, keyed by ID, for FromStatisticRows to use
                // with the rows; the dictionary is built before the context closes.
                var numbers = dc.T_ACTs.Select(x => new { x.ID, x.NUMBER }).ToDictionary(x => x.ID, x => x.NUMBER);
                e.Result = ActStatisticElement.FromStatisticRows(rows, numbers);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Error is tested before Result, since reading Result of a failed run throws.
                if (e.Error != null)
                {
                    L.Exception(e.Error, "General exception");
                    WELVOLORMessageBox.ShowException(e.Error);
                }
                else
                {
                    // The result must be the List<ActStatisticElement> that FromStatisticRows
                    // returns; items go one at a time into the observable collection the list
                    // shows.
                    foreach (var item in (List<ActStatisticElement>)e.Result)
                        listStatistic.ElementCollection.Add(item);
                }
            }
            finally
            {
                // Runs even when filling the list throws, so a finished run does not leave the
                // control disabled or the waiting indicator shown.
                waitingControl.WaitingProcess = false;
                waitingControl.Visibility = Visibility.Collapsed;
                IsEnabled = true;
            }
        }
    }
}
