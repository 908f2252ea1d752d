/*
 * Drives the court-work summary report screen: the user picks a date range and, with the right
 * access, a set of organizations, then either fills the grid or saves an Excel file. Both actions
 * pass the same DateFrom, DateTo and organization list to SummaryReportService and receive the
 * result in a callback. ShowReport shows a busy mask before the request and hides it in the
 * callback, where the returned rows replace the conductor's Items. Errors in either callback are
 * posted to the application dispatcher and shown in a message box.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Windows;
using BelviRo.PluginReports.ViewModels;
using BelviRo;
using TelraDor;
using BelleLor;
using AccessControl = BelviRo.AccessControl;

namespace OrganizationsSummary
{
    public class SummaryReportViewModel : Conductor<SummaryReportRowViewModel>.Collection.OneActive, IReportViewModel
    {
        private SummaryReportService _SummaryReportService;

        private IViewManager _ViewManager = null;

        public string IconUri => "pack://application:,,,/Images/report.png";
        /// <summary>
        /// The setter discards any value, so the title shown is always this fixed text.
        /// </summary>
        public string DisplayName { get => "Отчёт по судебной работе по взысканию дебиторской задолженности"; set { } }

        public SummaryReportViewModel()
        {
            _SummaryReportService = new SummaryReportService();
            _ViewManager = BelviRo.ViewManager.Default;
            // Both dates start at the current moment, time of day included, so a fresh screen
            // covers a range from now to now.
            DateFrom = DateTime.Now;
            DateTo = DateTime.Now;
            MaskVisibility = Visibility.Collapsed;
        }

        private DateTime _DateFrom;
        public DateTime DateFrom { get { return _DateFrom; } set { _DateFrom = value; NotifyOfPropertyChange(() => DateFrom); } }

        private DateTime _DateTo;
        public DateTime DateTo { get { return _DateTo; } set { _DateTo = value; NotifyOfPropertyChange(() => DateTo); } }

        private Visibility _MaskVisibility = Visibility.Collapsed;
        public Visibility MaskVisibility { get { return _MaskVisibility; } set { _MaskVisibility = value; NotifyOfPropertyChange(() => MaskVisibility); } }

        /// <summary>
        /// By Caliburn.Micro naming convention these guard the ShowReport and ExportToExcel
        /// actions; either summary right enables both, and they raise no change notification.
        /// </summary>
        public bool CanShowReport => AccessControl.HasAnyRight(AccessControl.Right.ViewSummaryReportOfOwnOrganization, AccessControl.Right.ViewSummaryReportOfAnyOrganization);
        public bool CanExportToExcel => AccessControl.HasAnyRight(AccessControl.Right.ViewSummaryReportOfOwnOrganization, AccessControl.Right.ViewSummaryReportOfAnyOrganization);

        public void ShowReport()
        {
            // Включаем сообщение о работе программы
            MaskVisibility = Visibility.Visible;

            // The mask is hidden first inside the callback, so it is already collapsed even if
            // clearing or filling Items then throws.
            _SummaryReportService.GetReportRows(DateFrom, DateTo, _OrganizationsIds, (result) =>
            {
                try
                {
                    // Выключаем сообщение о работе программы
                    MaskVisibility = Visibility.Collapsed;

                    // Очищаем и загружаем в таблицу данные для таблицы с результатами расчёта
                    Items.Clear();

                    foreach (SummaryReportRowViewModel row in result)
                    {
                        Items.Add(row);
                    }
                }
                catch (Exception exc)
                {
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        BelleLor.WELVOLORMessageBox.ShowException(exc);
                    }));
                }
            });
        }

        public void ExportToExcel()
        {
            // Вызываем диалоговое окно, указания пути сохранения файла
            var dlg = new Microsoft.Win32.SaveFileDialog
            {
                Title = "Выберите путь для сохранения файла",
                Filter = "Файлы Excel (*.xlsx)|*.xlsx"
            };

            // ShowDialog returns a nullable bool, so comparing with true treats both a cancel and
            // a null result as no choice.
            if (dlg.ShowDialog() == true)
            {
                // Если пользователь выбрал путь
                if (!String.IsNullOrWhiteSpace(dlg.FileName))
                {
                    // The file is written and opened only inside the callback; a failure in
                    // writing or starting the file is shown through the dispatcher.
                    _SummaryReportService.GetExcelBytes(DateFrom, DateTo, _OrganizationsIds, (bytes) =>
                    {
                        // WriteAllBytes replaces any file already at that path; if it throws,
                        // Process.Start is skipped and the catch below reports the error.
                        try
                        {
                            // Записывем информацию в файл
                            System.IO.File.WriteAllBytes(dlg.FileName, bytes);

                            // Открываем файл
                            System.Diagnostics.Process.Start(dlg.FileName);
                        }
                        catch (Exception exc)
                        {
                            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                            {
                                BelleLor.WELVOLORMessageBox.ShowException(exc);
                            }));
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Starts empty and is replaced only by SelectOrganizations; the same list is sent to both
        /// the report and the export.
        /// </summary>
        private List<long> _OrganizationsIds = new List<long>();

        /// <summary>
        /// The organization picker is visible only to users holding the any-organization right; the
        /// own-organization right alone keeps it collapsed.
        /// </summary>
        public Visibility SelectOrganizationsVisibility =>
            AccessControl.HasRight(AccessControl.Right.ViewSummaryReportOfAnyOrganization, false) ? Visibility.Visible : Visibility.Collapsed;

        public void SelectOrganizations()
        {
            // Вызываем стандартное окно для выбора организаций
            var result = _ViewManager.ShowOldDialog(typeof(Dictionary_MinDepartment_List), -1, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ORGANIZATIONS);

            // A cancelled dialog, a null selection or an empty one leaves the previous choice in
            // place; otherwise the selected list itself is kept, not a copy.
            if (result != null && result.SelectedIds != null && result.SelectedIds.Count > 0)
            {
                _OrganizationsIds = result.SelectedIds;
            }
        }
    }
}
