/*
 * Builds a spreadsheet report with one row per organisation. Each row holds counts and debt sums
 * of person records whose dates fall in the chosen period. The constructor sets both dates to
 * today, and the date setters widen them to whole days. OnApply shows the mask, then calls
 * CreateReport with a callback that collapses it again. CreateReport styles a two-row header,
 * queries the database for each organisation, saves the workbook to a temporary .xlsx file and
 * opens it.
 */
using System;
using System.Linq;
using BelviRo.Validation;
using TelraDor;
using BelviRo.ViewModels;
using System.Windows;
using static BelviRo.NewFileEditor;
using WELVOLOR.Core;
using BelleLor;

namespace BelviRo.PrivatePersons.ViewModels
{
    /// <summary>
    /// Dialog content for the report; the dialog reads its window settings through the two
    /// interfaces.
    /// </summary>
    public class PrivatePersonsReportViewModel : ValidatingScreen, IDialogWindowContent, IHaveWindowSettings, IHaveDialogWindowSettings
    {
        public WindowSettings WindowSettings
        {
            // Returns a new settings object on each read, so the window sizes itself to its
            // content.
            get { return new WindowSettings() { SizeToContent = System.Windows.SizeToContent.WidthAndHeight }; }
        }
        /// <summary>
        /// The settings returned here hide the dialog's apply button.
        /// </summary>
        public DialogWindowSettings DialogWindowSettings { get { return new DialogWindowSettings() { HideApplyButton = true }; } }


        /// <summary>
        /// Holds the period start as stored by the DateFrom setter, always at midnight.
        /// </summary>
        private DateTime _DateFrom;
        /// <summary>
        /// Holds the period end as normalised by GetDayEnd in the DateTo setter.
        /// </summary>
        private DateTime _DateTo;

        private Visibility _MaskVisibility;
        public PrivatePersonsReportViewModel()
        {
            // Both assignments go through the setters, so the start becomes today at midnight and
            // the end becomes today's GetDayEnd value.
            DateFrom = DateTo = DateTime.Now;

            DisplayName = "Отчёт по работе с физ. лицами";

            // The mask starts hidden; OnApply shows it only while a report is being built.
            MaskVisibility = System.Windows.Visibility.Collapsed;
        }

        public DateTime DateFrom
        {
            get { return _DateFrom; }
            set
            {
                // Drops the time of day, e.g. 14:35 becomes 00:00 of the same date, so the
                // inclusive >= filters in CreateReport cover the whole first day.
                value = value.Date;
                _DateFrom = value;
                NotifyOfPropertyChange(() => DateFrom);
            }
        }

        public DateTime DateTo
        {
            get { return _DateTo; }
            set
            {
                // CreateReport compares every date with <= against this normalised value.
                value = value.GetDayEnd();
                _DateTo = value;
                NotifyOfPropertyChange(() => DateTo);
            }
        }

        public Visibility MaskVisibility
        {
            get { return _MaskVisibility; }
            set
            {
                _MaskVisibility = value;
                NotifyOfPropertyChange(() => MaskVisibility);
            }
        }

        public void OnApply()
        {
            // The mask is made visible before the report runs; the callback passed below collapses
            // it from CreateReport's finally block, even when building the report fails.
            MaskVisibility = Visibility.Visible;
            CreateReport(this, () => MaskVisibility = Visibility.Collapsed);
        }

        /// <summary>
        /// Sheet name and query filters read the dates from vm, while header captions read this
        /// instance's dates. OnApply passes this, so both use the same period.
        /// </summary>
        public void CreateReport(PrivatePersonsReportViewModel vm, Action onComplete)
        {
            try
            {
                // The workbook is saved to disk before the using block disposes it.
                using (var workbook = new ClosedXML.Excel.XLWorkbook())
                {
                    var sheetName = string.Format("Отчёт {0}-{1}", vm.DateFrom.ToShortDateString(), vm.DateTo.ToShortDateString());

                    var worksheet = workbook.Worksheets.Add(sheetName);
                    var cellBackgrounColor = ClosedXML.Excel.XLColor.LightGray;

                    worksheet.Range(1, 1, 2, 1).Merge().Style.Fill.BackgroundColor = worksheet.Range(1, 2, 1, 3).Merge().Style.Fill.BackgroundColor = worksheet.Range(1, 4, 1, 5).Merge().Style.Fill.BackgroundColor = worksheet.Range(1, 6, 1, 7).Merge().Style.Fill.BackgroundColor = worksheet.Range(1, 8, 1, 9).Merge().Style.Fill.BackgroundColor = worksheet.Range(1, 10, 1, 11).Merge().Style.Fill.BackgroundColor = cellBackgrounColor;

                    // Styles the two header rows across all eleven columns.
                    var headerRange = worksheet.Range(1, 1, 2, 11);
                    headerRange.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Center;
                    headerRange.Style.Alignment.Vertical = ClosedXML.Excel.XLAlignmentVerticalValues.Center;
                    headerRange.Style.Alignment.WrapText = true;
                    headerRange.Style.Font.Bold = true;

                    worksheet.Columns(1, 11).Width = 20;
                    worksheet.Rows(1, 2).Height = 40;

                    // Each merged pair receives its period caption. The third format argument
                    // fills the {2} placeholder.
                    worksheet.Range(1, 2, 1, 3).Value = string.Format("Принято в работу из {2} за период с {0} по {1}", DateFrom.ToShortDateString(), DateTo.ToShortDateString(), "КД");
                    worksheet.Range(1, 4, 1, 5).Value = string.Format("Передано в суд за период с {0} по {1}", DateFrom.ToShortDateString(), DateTo.ToShortDateString());
                    worksheet.Range(1, 6, 1, 7).Value = string.Format("Получено судебных приказов за период с {0} по {1}", DateFrom.ToShortDateString(), DateTo.ToShortDateString());
                    worksheet.Range(1, 8, 1, 9).Value = string.Format("Отказано в вынесении судебного приказа за период с {0} по {1}", DateFrom.ToShortDateString(), DateTo.ToShortDateString());
                    worksheet.Range(1, 10, 1, 11).Value = string.Format("Возвращено судом без рассмотрения за период с {0} по {1}", DateFrom.ToShortDateString(), DateTo.ToShortDateString());

                    // In row 2, even columns are labelled for counts and odd columns from 3 on for
                    // sums, which matches the cells written for each data row.
                    worksheet.Cell(2, 2).Value = worksheet.Cell(2, 4).Value = worksheet.Cell(2, 6).Value = worksheet.Cell(2, 8).Value = worksheet.Cell(2, 10).Value = "Кол-во (шт.)";
                    worksheet.Cell(2, 1).Value = worksheet.Cell(2, 3).Value = worksheet.Cell(2, 5).Value = worksheet.Cell(2, 7).Value = worksheet.Cell(2, 9).Value = worksheet.Cell(2, 11).Value = "Сумма (руб.)";


                    // Data rows start under the two header rows.
                    int currentRow = 3;
                    using (var db = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
                    {

                        // The query is deferred; it keeps organisations whose removal flag is not
                        // true and whose organisation flag is true.
                        var orgData = db.T_MINISTRY_DEPARTMENTs
                            .Where(x => x.IsRemoved != true && x.IsOrganization == true)
                        .Select(x => new { ID = x.ID, NAME = x.NAME });

                        // Users without either of the two rights see only organisations tied to
                        // their own department.
                        if (!AccessControl.HasAnyRight(AccessControl.Right.ViewAnyPrivatePerson, AccessControl.Right.AddRemoveEditAnyPrivatePerson))
                        {
                            // A user with no department gets an empty organisation list, so the
                            // report has only its header.
                            if (LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.T_MINISTRY_DEPARTMENT == null)
                                orgData = orgData.Where(x => false);

                            // Allowed IDs are the employee's MINISTRY_DEPARTMENT value plus up to
                            // three ParentDepartment values reached through
                            // T_MINISTRY_DEPARTMENT1.
                            var ownDep = LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.MINISTRY_DEPARTMENT;
                            var dep = LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.T_MINISTRY_DEPARTMENT;
                            var parent1 = dep?.ParentDepartment;
                            var parent2 = dep?.T_MINISTRY_DEPARTMENT1?.ParentDepartment;
                            var parent3 = dep?.T_MINISTRY_DEPARTMENT1?.T_MINISTRY_DEPARTMENT1?.ParentDepartment;
                            orgData = orgData.Where(x => x.ID == ownDep || x.ID == parent1 || x.ID == parent2 || x.ID == parent3);

                            } 

                        // Enumerating runs the organisation query; each organisation then issues
                        // five more queries.
                        foreach (var org in orgData)
                        {



                            // Grouping on the constant 1 puts every match into one group, so Count
                            // and Sum come from a single query. When nothing matches there is no
                            // group, FirstOrDefault returns null, and the row's cells are set from
                            // null values. Null DebtSum values are excluded from the sum.
                            var dataPersonKdReceived = db.T_ACT_PERSONs.Where(x => x.IsRemoved != true && x.CreationDate >= vm.DateFrom && x.CreationDate <= vm.DateTo && x.OrganizationId == org.ID)
                        .GroupBy(x => 1).Select(x => new { Count = x.Count(), Sum = x.Where(c => c.DebtSum != null).Sum(c => c.DebtSum) })
                        .FirstOrDefault();

                            // Same pattern as above, filtered on PassedToCourtDate.
                            var dataPersonPassed = db.T_ACT_PERSONs.Where(x => x.IsRemoved != true && x.PassedToCourtDate >= vm.DateFrom && x.PassedToCourtDate <= vm.DateTo && x.OrganizationId == org.ID)
                        .GroupBy(x => 1).Select(x => new { Count = x.Count(), Sum = x.Where(c => c.DebtSum != null).Sum(c => c.DebtSum) })
                        .FirstOrDefault();

                            // Same pattern, filtered on ExecutiveDocumentsDate.
                            var dataExecutiveDocumentReceived = db.T_ACT_PERSONs.Where(x => x.IsRemoved != true && x.ExecutiveDocumentsDate >= vm.DateFrom && x.ExecutiveDocumentsDate <= vm.DateTo && x.OrganizationId == org.ID)
                        .GroupBy(x => 1).Select(x => new { Count = x.Count(), Sum = x.Where(c => c.DebtSum != null).Sum(c => c.DebtSum) })
                        .FirstOrDefault();

                            // Same pattern, filtered on RejectedDate.
                            var dataRejected = db.T_ACT_PERSONs.Where(x => x.IsRemoved != true && x.RejectedDate >= vm.DateFrom && x.RejectedDate <= vm.DateTo && x.OrganizationId == org.ID)
                        .GroupBy(x => 1).Select(x => new { Count = x.Count(), Sum = x.Where(c => c.DebtSum != null).Sum(c => c.DebtSum) })
                        .FirstOrDefault();

                            // Same pattern, filtered on ReturnedByCourtDate.
                            var dataReturned = db.T_ACT_PERSONs.Where(x => x.IsRemoved != true && x.ReturnedByCourtDate >= vm.DateFrom && x.ReturnedByCourtDate <= vm.DateTo && x.OrganizationId == org.ID)
                        .GroupBy(x => 1).Select(x => new { Count = x.Count(), Sum = x.Where(c => c.DebtSum != null).Sum(c => c.DebtSum) })
                        .FirstOrDefault();

                            // Column 1 holds the organisation name; the five count and sum pairs
                            // follow in columns 2 to 11.
                            worksheet.Cell(currentRow, 1).Value = org.NAME;

                            worksheet.Cell(currentRow, 2).Value = dataPersonKdReceived?.Count;
                            worksheet.Cell(currentRow, 3).Value = dataPersonKdReceived?.Sum;
                            worksheet.Cell(currentRow, 4).Value = dataPersonPassed?.Count;
                            worksheet.Cell(currentRow, 5).Value = dataPersonPassed?.Sum;

                            worksheet.Cell(currentRow, 6).Value = dataExecutiveDocumentReceived?.Count;
                            worksheet.Cell(currentRow, 7).Value = dataExecutiveDocumentReceived?.Sum;
                            worksheet.Cell(currentRow, 8).Value = dataRejected?.Count;
                            worksheet.Cell(currentRow, 9).Value = dataRejected?.Sum;
                            worksheet.Cell(currentRow, 10).Value = dataReturned?.Count;
                            worksheet.Cell(currentRow, 11).Value = dataReturned?.Sum;

                            currentRow++;
                        }

                        // Borders run from the header to the last written row. With no
                        // organisations, currentRow stays 3 and the range covers only rows 1 to 2.
                        var dataRange = worksheet.Range(1, 1, currentRow - 1, 11);
                        dataRange.Style.Border.OutsideBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
                        dataRange.Style.Border.InsideBorder = ClosedXML.Excel.XLBorderStyleValues.Hair;
                    }

                    // The GUID in "N" format is 32 hex digits without hyphens, which gives a
                    // unique file name in the temp folder.
                    var filePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");

                    workbook.SaveAs(filePath);

                    // Starting the file path opens it in the application associated with .xlsx.
                    // The file is registered for removal only when a process object comes back.
                    var process = System.Diagnostics.Process.Start(filePath);
                    if (process != null)
                        TempFilesRemover.Default.Add(process, filePath);
                }
            }
            catch (Exception ex)
            {

                // Errors from building, saving or opening the report are shown to the user instead
                // of being rethrown.
                BelleLor.WELVOLORMessageBox.ShowException(ex);
                L.Exception(ex);
            }
            finally
            {
                // Runs whether the report succeeded or failed; with OnApply this hides the mask
                // again.
                if (onComplete != null)
                    onComplete();
            }
        }

    }
}
