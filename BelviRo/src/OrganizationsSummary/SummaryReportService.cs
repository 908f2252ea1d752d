using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using BelleLor;
using AccessControl = BelviRo.AccessControl;
using BelviRo.PrivatePersons.Services;
using ClosedXML.Excel;
using TelraDor;
using WELVOLOR.Core;

namespace OrganizationsSummary
{
    /// <summary>
    /// Figures of the summary report, one line per organisation and a bold total line, for the
    /// days from dateFrom to dateTo inclusive:
    /// <list type="bullet">
    /// <item>got in work: debtors (T_ACT_PERSON) created in the period, with their debt;</item>
    /// <item>passed to courts: debtors passed to court in the period, with their debt;</item>
    /// <item>recovered: incoming payments of the organisation's debtors in the period, with their sum;</item>
    /// <item>executory: debtors whose executive document arrived in the period, with their debt;</item>
    /// <item>total in courts: debtors passed to court by the period's end that have no executive
    /// document, refusal or return by then, with their debt.</item>
    /// </list>
    /// The organisations are those chosen; none chosen means all of them for a user with the right
    /// to see any organisation, and the user's own ones otherwise. The work runs on a pool thread
    /// and the callback on the UI thread; a failure is shown to the user.
    /// </summary>
    public class SummaryReportService
    {
        const string Title = "Отчёт по судебной работе по взысканию дебиторской задолженности";

        static readonly string[] Captions = { "Получено в работу", "Передано в суды", "Взыскано", "Исполнительное производство", "Всего в судах" };

        /// <summary>
        /// On failure the callback gets no rows, so the screen's wait mask still goes away.
        /// </summary>
        public void GetReportRows(DateTime dateFrom, DateTime dateTo, List<long> organizationsIds, Action<IEnumerable<SummaryReportRowViewModel>> onComplete)
        {
            Run(() => GetFigures(dateFrom, dateTo, organizationsIds), figures =>
            {
                var rows = figures.Select(x => ToRow(x)).ToList();
                var total = ToRow(Total(figures));
                total.FontWeight = FontWeights.Bold;
                rows.Add(total);
                onComplete(rows);
            }, () => onComplete(new List<SummaryReportRowViewModel>()));
        }

        /// <summary>
        /// The callback gets the .xlsx file's bytes; on failure it is not called.
        /// </summary>
        public void GetExcelBytes(DateTime dateFrom, DateTime dateTo, List<long> organizationsIds, Action<byte[]> onComplete)
        {
            Run(() => BuildExcel(dateFrom.Date, dateTo.Date, GetFigures(dateFrom, dateTo, organizationsIds)), onComplete, null);
        }

        /// <summary>
        /// The workbook of the report: a title with the period, two header rows (the organisation,
        /// then a count and a sum under each caption), a line per organisation and the total line
        /// in bold. Empty sums stay empty cells.
        /// </summary>
        public static byte[] BuildExcel(DateTime dateFrom, DateTime dateTo, IEnumerable<SummaryReportFigures> organizations)
        {
            var rows = organizations.ToList();
            rows.Add(Total(rows));

            using (var workbook = new XLWorkbook())
            {
                var worksheet = workbook.Worksheets.Add("Отчёт");

                worksheet.Range(1, 1, 1, 11).Merge().Value = string.Format("{0} за период с {1} по {2}", Title, dateFrom.ToShortDateString(), dateTo.ToShortDateString());
                worksheet.Range(2, 1, 3, 1).Merge().Value = "Организация";
                for (int i = 0; i < Captions.Length; i++)
                {
                    worksheet.Range(2, 2 + i * 2, 2, 3 + i * 2).Merge().Value = Captions[i];
                    worksheet.Cell(3, 2 + i * 2).Value = "Кол-во (шт.)";
                    worksheet.Cell(3, 3 + i * 2).Value = "Сумма (руб.)";
                }

                var headerRange = worksheet.Range(1, 1, 3, 11);
                headerRange.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                headerRange.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
                headerRange.Style.Alignment.WrapText = true;
                headerRange.Style.Font.Bold = true;
                worksheet.Range(2, 1, 3, 11).Style.Fill.BackgroundColor = XLColor.LightGray;
                worksheet.Column(1).Width = 40;
                worksheet.Columns(2, 11).Width = 15;

                int currentRow = 4;
                foreach (var row in rows)
                {
                    worksheet.Cell(currentRow, 1).Value = row.Name;
                    worksheet.Cell(currentRow, 2).Value = row.GotInWorkCount;
                    worksheet.Cell(currentRow, 3).Value = row.GotInWorkSum;
                    worksheet.Cell(currentRow, 4).Value = row.PassedToCourtsCount;
                    worksheet.Cell(currentRow, 5).Value = row.PassedToCourtsSum;
                    worksheet.Cell(currentRow, 6).Value = row.RecoveredCount;
                    worksheet.Cell(currentRow, 7).Value = row.RecoveredSum;
                    worksheet.Cell(currentRow, 8).Value = row.ExecutoryCount;
                    worksheet.Cell(currentRow, 9).Value = row.ExecutorySum;
                    worksheet.Cell(currentRow, 10).Value = row.TotalInCourts;
                    worksheet.Cell(currentRow, 11).Value = row.TotalSumInCourts;
                    currentRow++;
                }
                worksheet.Range(currentRow - 1, 1, currentRow - 1, 11).Style.Font.Bold = true;

                for (int column = 3; column <= 11; column += 2)
                    worksheet.Range(4, column, currentRow - 1, column).Style.NumberFormat.Format = "#,##0.00";

                var dataRange = worksheet.Range(2, 1, currentRow - 1, 11);
                dataRange.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                dataRange.Style.Border.InsideBorder = XLBorderStyleValues.Hair;

                using (var stream = new MemoryStream())
                {
                    workbook.SaveAs(stream);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// The total line: the counts added up; a sum is null only when it is null for every
        /// organisation.
        /// </summary>
        static SummaryReportFigures Total(List<SummaryReportFigures> organizations)
        {
            Func<Func<SummaryReportFigures, decimal?>, decimal?> sum = value =>
                organizations.Any(x => value(x).HasValue) ? organizations.Sum(value) : null;

            return new SummaryReportFigures
            {
                Name = "Итого",
                GotInWorkCount = organizations.Sum(x => x.GotInWorkCount),
                GotInWorkSum = sum(x => x.GotInWorkSum),
                PassedToCourtsCount = organizations.Sum(x => x.PassedToCourtsCount),
                PassedToCourtsSum = sum(x => x.PassedToCourtsSum),
                RecoveredCount = organizations.Sum(x => x.RecoveredCount),
                RecoveredSum = sum(x => x.RecoveredSum),
                ExecutoryCount = organizations.Sum(x => x.ExecutoryCount),
                ExecutorySum = sum(x => x.ExecutorySum),
                TotalInCourts = organizations.Sum(x => x.TotalInCourts),
                TotalSumInCourts = sum(x => x.TotalSumInCourts),
            };
        }

        static SummaryReportRowViewModel ToRow(SummaryReportFigures figures)
        {
            return new SummaryReportRowViewModel
            {
                Name = figures.Name,
                GotInWorkCount = figures.GotInWorkCount,
                GotInWorkSum = figures.GotInWorkSum,
                PassedToCourtsCount = figures.PassedToCourtsCount,
                PassedToCourtsSum = figures.PassedToCourtsSum,
                RecoveredCount = figures.RecoveredCount,
                RecoveredSum = figures.RecoveredSum,
                ExecutoryCount = figures.ExecutoryCount,
                ExecutorySum = figures.ExecutorySum,
                TotalInCourts = figures.TotalInCourts,
                TotalSumInCourts = figures.TotalSumInCourts,
            };
        }

        /// <summary>
        /// Reads the figures of each organisation, ordered by name. Each figure is one grouped
        /// query over all the organisations.
        /// </summary>
        List<SummaryReportFigures> GetFigures(DateTime dateFrom, DateTime dateTo, List<long> organizationsIds)
        {
            L.Debug();
            L.Debug("Enter method: dateFrom={0}, dateTo={1}", dateFrom, dateTo);
            try
            {
                var from = dateFrom.Date;
                var to = dateTo.GetDayEnd();

                using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var organizationsQuery = dc.T_MINISTRY_DEPARTMENTs.Where(x => !x.IsRemoved && x.IsOrganization);
                    if (!AccessControl.HasRight(AccessControl.Right.ViewSummaryReportOfAnyOrganization, false))
                    {
                        var ownIds = PrivatePersonsRepository.GetOwnOrganizationIds();
                        organizationsQuery = organizationsQuery.Where(x => ownIds.Contains(x.ID));
                    }
                    if (organizationsIds != null && organizationsIds.Count > 0)
                        organizationsQuery = organizationsQuery.Where(x => organizationsIds.Contains(x.ID));

                    var organizations = organizationsQuery.OrderBy(x => x.NAME).Select(x => new { x.ID, x.NAME }).ToList();
                    var ids = organizations.Select(x => x.ID).ToList();

                    var persons = dc.T_ACT_PERSONs.Where(x => !x.IsRemoved && x.OrganizationId != null && ids.Contains(x.OrganizationId.Value));

                    var gotInWork = ByOrganization(persons.Where(x => x.CreationDate >= from && x.CreationDate <= to));
                    var passedToCourts = ByOrganization(persons.Where(x => x.PassedToCourtDate >= from && x.PassedToCourtDate <= to));
                    var executory = ByOrganization(persons.Where(x => x.ExecutiveDocumentsDate >= from && x.ExecutiveDocumentsDate <= to));
                    var inCourts = ByOrganization(persons.Where(x => x.PassedToCourtDate <= to
                        && (x.ExecutiveDocumentsDate == null || x.ExecutiveDocumentsDate > to)
                        && (x.RejectedDate == null || x.RejectedDate > to)
                        && (x.ReturnedByCourtDate == null || x.ReturnedByCourtDate > to)));
                    var recovered = dc.T_PAYMENTs
                        .Where(x => !x.IsRemoved && !x.IsOutgoing && x.PaymentDate >= from && x.PaymentDate <= to
                            && x.T_ACT_PERSON.OrganizationId != null && ids.Contains(x.T_ACT_PERSON.OrganizationId.Value))
                        .GroupBy(x => x.T_ACT_PERSON.OrganizationId.Value)
                        .Select(x => new Figure { OrganizationId = x.Key, Count = x.Count(), Sum = x.Sum(c => (decimal?)c.PaymentSum) })
                        .ToDictionary(x => x.OrganizationId);

                    return organizations.Select(x => new SummaryReportFigures
                    {
                        Name = x.NAME,
                        GotInWorkCount = Get(gotInWork, x.ID).Count,
                        GotInWorkSum = Get(gotInWork, x.ID).Sum,
                        PassedToCourtsCount = Get(passedToCourts, x.ID).Count,
                        PassedToCourtsSum = Get(passedToCourts, x.ID).Sum,
                        RecoveredCount = Get(recovered, x.ID).Count,
                        RecoveredSum = Get(recovered, x.ID).Sum,
                        ExecutoryCount = Get(executory, x.ID).Count,
                        ExecutorySum = Get(executory, x.ID).Sum,
                        TotalInCourts = Get(inCourts, x.ID).Count,
                        TotalSumInCourts = Get(inCourts, x.ID).Sum,
                    }).ToList();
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
                L.Debug();
            }
        }

        /// <summary>
        /// The number of debtors and the sum of their debts, for each organisation.
        /// </summary>
        static Dictionary<long, Figure> ByOrganization(IQueryable<T_ACT_PERSON> persons)
        {
            return persons.GroupBy(x => x.OrganizationId.Value)
                .Select(x => new Figure { OrganizationId = x.Key, Count = x.Count(), Sum = x.Sum(c => c.DebtSum) })
                .ToDictionary(x => x.OrganizationId);
        }

        static Figure Get(Dictionary<long, Figure> figures, long organizationId)
        {
            Figure figure;
            return figures.TryGetValue(organizationId, out figure) ? figure : new Figure();
        }

        class Figure
        {
            public long OrganizationId { get; set; }
            public int Count { get; set; }
            public decimal? Sum { get; set; }
        }

        /// <summary>
        /// Runs the work on a pool thread and hands its result to the callback on the UI thread.
        /// A failure is logged and shown, then onFailure runs when given.
        /// </summary>
        static void Run<T>(Func<T> work, Action<T> onComplete, Action onFailure)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    var result = work();
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => onComplete(result)));
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        WELVOLORMessageBox.ShowException(ex);
                        if (onFailure != null)
                            onFailure();
                    }));
                }
            });
        }
    }
}
