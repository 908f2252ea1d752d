/*
 * Converts between T_REPORT_TEMPLATE rows and the editor's ReportTemplateViewModel, and runs saved
 * templates into an Excel workbook. Load reads a row and passes its deserialized configuration to
 * Fill, which rebuilds the filter and column rows. Save validates the model, turns it back into
 * text through ToConfiguration and ReportConfigSerializer, and writes the row. Each database
 * operation opens its own short-lived data context from CreateDataContext, so no context is shared
 * between calls. ShowExcelReports reads the signed-in employee on the calling thread, then does
 * the queries, the TemplatedReportRunner calls and the opening of the file inside a background
 * task, reporting the outcome through its callback.
 */
using BelleLor;
using BelviRo.TemplatedReports.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TelraDor;
using WELVOLOR.Core;

namespace BelviRo.TemplatedReports.Services
{
    /// <summary>
    /// Templates in T_REPORT_TEMPLATE: the editor's model is built from a row and saved back to it,
    /// with the configuration in ReportConfig (see ReportConfigSerializer); ShowExcelReports runs
    /// templates and opens their workbook.
    /// </summary>
    public class ReportTemplateService : IReportTemplateService
    {
        private readonly IViewManager _ViewManager;
        private readonly IFileViewerService _FileViewerService;

        public ReportTemplateService(IViewManager viewManager, IFileViewerService fileViewerService)
        {
            _ViewManager = viewManager;
            _FileViewerService = fileViewerService;
        }

        private static VeltatecDataContext CreateDataContext()
        {
            return new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
        }

        /// <summary>
        /// A new template belongs to the signed-in employee.
        /// </summary>
        public ReportTemplateViewModel CreateNew()
        {
            // Id 0 stands for a row not yet in the database; Save learns the real id afterwards
            // and hands it to the model through ObjectSaved.
            var model = new ReportTemplateViewModel(0, _ViewManager, this);
            // With no signed-in user, or no matching employee row, the model is returned without
            // an owner.
            long? employeeId = LoginCtrl.m_LoggedInUser == null ? null : LoginCtrl.m_LoggedInUser.EmploeeId;
            if (employeeId.HasValue)
            {
                using (var dc = CreateDataContext())
                {
                    var employee = dc.T_MINISTRY_EMPLOYEEs.FirstOrDefault(x => x.ID == employeeId.Value);
                    if (employee != null)
                        model.ReportOwner = CreateOwner(employee);
                }
            }
            return model;
        }

        private static ObjectSelectorFilterParameter CreateOwner(T_MINISTRY_EMPLOYEE employee)
        {
            return new ObjectSelectorFilterParameter()
            {
                ObjectDefinitions = new List<ObjectSelectorFilterParameter.ObjectDefinition>()
                {
                    new ObjectSelectorFilterParameter.ObjectDefinition()
                    {
                        // The owner is a one-item object selector; Save reads the Id of its first
                        // definition back into OwnerId.
                        Id = employee.ID,
                        DisplayName = VeltatecDataContext.GetPersonShortName(employee.SURNAME, employee.NAME, employee.PATRONYMIC)
                    }
                }
            };
        }

        public void Remove(long id)
        {
            using (var dc = CreateDataContext())
            {
                var template = dc.T_REPORT_TEMPLATEs.FirstOrDefault(x => x.Id == id);
                // Removing an id that is no longer in the table does nothing instead of failing.
                if (template == null)
                    return;
                dc.T_REPORT_TEMPLATEs.DeleteOnSubmit(template);
                dc.SubmitChanges();
            }
        }

        public ReportTemplateViewModel Load(long id)
        {
            using (var dc = CreateDataContext())
            {
                var template = dc.T_REPORT_TEMPLATEs.FirstOrDefault(x => x.Id == id);
                // Unlike Remove, a missing row here is an error shown to the user.
                if (template == null)
                    throw new UserVisibleException("Шаблон отчёта не найден в базе данных");

                var model = new ReportTemplateViewModel(template.Id, _ViewManager, this);
                model.Name = template.Name;
                model.Description = template.Description;
                if (template.T_MINISTRY_EMPLOYEE != null)
                    model.ReportOwner = CreateOwner(template.T_MINISTRY_EMPLOYEE);
                // A null or blank ReportConfig deserializes to null, so Fill leaves type, mode and
                // rows as the new model has them.
                Fill(model, ReportConfigSerializer.Deserialize(template.ReportConfig), _ViewManager);
                return model;
            }
        }

        /// <summary>
        /// Puts a configuration into the editor's model: the type first (it resets the lists),
        /// then the rows in their order.
        /// </summary>
        public static void Fill(ReportTemplateViewModel model, ReportTemplateConfiguration configuration, IViewManager viewManager)
        {
            if (configuration == null)
                return;
            model.ReportType = new EnumItem<ReportType>(configuration.ReportType);
            model.ArchMode = new EnumItem<ArchMode>(configuration.ArchMode);
            model.ConsiderSubscriptions = configuration.ConsiderSubscriptions;

            foreach (var filter in (configuration.Filters ?? Enumerable.Empty<ReportFilter>()).OrderBy(x => x.Order))
            {
                // Each row is given the report type so that its field choices match that type.
                var row = new FilterListItemViewModel(configuration.ReportType, viewManager, model);
                row.FilterType = FindField(configuration.ReportType, filter.FilterType, filter.CustomPropertyId);
                row.Comparison = new EnumItem<ReportFilterComparison>(filter.Comparison);
                // The stored DateTimeRelativeValue is wrapped in DateTimeRelativeValueEnumModel
                // for editing; ToConfiguration unwraps it again, and other parameters pass through
                // unchanged.
                row.FilterParameter = filter.Parameter is DateTimeRelativeValue
                    ? new DateTimeRelativeValueEnumModel(row, (DateTimeRelativeValue)filter.Parameter)
                    : filter.Parameter;
                row.Logic = new EnumItem<ReportFilterLogic>(filter.Logic);
                // Order is renumbered from the row's position, so saved orders 3 and 7 become 0
                // and 1.
                row.Order = model.Filters.Count;
                model.Filters.Add(row);
            }
            foreach (var column in (configuration.Columns ?? Enumerable.Empty<ReportColumn>()).OrderBy(x => x.Order))
            {
                var row = new ColumnListItemViewModel(configuration.ReportType, viewManager, model);
                row.ColumnType = FindField(configuration.ReportType, column.ColumnType, column.CustomPropertyId);
                row.GroupByThisColumn = column.GroupByThisColumn;
                row.SumInThisColumn = column.SumInThisColumn;
                row.Order = model.Columns.Count;
                model.Columns.Add(row);
            }
            // Called once, after all filter rows are in the list.
            model.RefreshFiltersColors();
        }

        /// <summary>
        /// A field that is no longer in the catalogue leaves its row empty, so the editor asks for
        /// another one.
        /// </summary>
        private static FieldType FindField(ReportType reportType, FieldTypeEnum fieldTypeEnum, long? customPropertyId)
        {
            var found = FieldType.GetFieldType(fieldTypeEnum, customPropertyId);
            // GetFieldType may return entries for several report types; only the first one for
            // this report type is used.
            return found == null ? null : found.Where(x => x.ReportType == reportType).Select(x => x.FilterType).FirstOrDefault();
        }

        /// <summary>
        /// The configuration of the editor's model, as it is saved.
        /// </summary>
        public static ReportTemplateConfiguration ToConfiguration(ReportTemplateViewModel model)
        {
            return new ReportTemplateConfiguration()
            {
                ReportType = model.ReportType.Value,
                ArchMode = model.ArchMode == null ? ArchMode.CurrentOnly : model.ArchMode.Value,
                ConsiderSubscriptions = model.ConsiderSubscriptions,
                Filters = model.Filters.Select((x, i) => new ReportFilter()
                {
                    FilterType = x.FilterType.FilterTypeEnum,
                    CustomPropertyId = x.FilterType.CustomPropertyId,
                    Comparison = x.Comparison.Value,
                    Parameter = x.FilterParameter is DateTimeRelativeValueEnumModel
                        ? ((DateTimeRelativeValueEnumModel)x.FilterParameter).ToDateTimeRelativeValue()
                        : x.FilterParameter,
                    Logic = x.Logic.Value,
                    Order = i,
                }).ToList(),
                Columns = model.Columns.Select((x, i) => new ReportColumn()
                {
                    ColumnType = x.ColumnType.FilterTypeEnum,
                    CustomPropertyId = x.ColumnType.CustomPropertyId,
                    Order = i,
                    GroupByThisColumn = x.GroupByThisColumn,
                    SumInThisColumn = x.SumInThisColumn,
                }).ToList(),
            };
        }

        /// <summary>
        /// A model with errors is not saved: the errors are shown and the editor stays open.
        /// </summary>
        public void Save(ReportTemplateViewModel model)
        {
            // Each property's error text is read through the model's indexer; blank texts count as
            // no error, and the rest are joined without a separator.
            var errors = new[] { "ReportType", "ReportOwner", "Name", "Filters", "Columns" }
                .Select(x => model[x]).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            if (errors.Count > 0)
                throw new UserVisibleException(string.Join("", errors).TrimEnd());
            // Validation runs before the rights check, so a read-only model that has errors shows
            // its errors first.
            if (model.IsReadOnly)
                throw new UserVisibleException("Недостаточно прав для изменения шаблона отчёта");

            // The configuration text is built before the data context is opened.
            string reportConfig = ReportConfigSerializer.Serialize(ToConfiguration(model));
            using (var dc = CreateDataContext())
            {
                T_REPORT_TEMPLATE template;
                if (model.IsNew)
                {
                    template = new T_REPORT_TEMPLATE();
                    // The new row's Id is assigned by SubmitChanges and read back below.
                    dc.T_REPORT_TEMPLATEs.InsertOnSubmit(template);
                }
                else
                {
                    template = dc.T_REPORT_TEMPLATEs.FirstOrDefault(x => x.Id == model.Id);
                    if (template == null)
                        throw new UserVisibleException("Шаблон отчёта не найден в базе данных");
                }
                template.Name = model.Name;
                template.Description = model.Description;
                // Validation above has already passed, and the owner selector is expected to hold
                // its definition in the first place.
                template.OwnerId = model.ReportOwner.ObjectDefinitions.First().Id;
                template.ReportConfig = reportConfig;
                dc.SubmitChanges();
                // Runs only after SubmitChanges succeeds; for a new row it passes the generated
                // id.
                model.ObjectSaved(template.Id);
            }
        }

        /// <summary>
        /// Runs the templates in the background, each on its sheet of one workbook, and opens the
        /// workbook; the callback gets null, or the exception that stopped the run.
        /// </summary>
        public void ShowExcelReports(IEnumerable<ReportTemplateListItemModel> selectedItems, Action<Exception> completedCallback)
        {
            // The ids and the employee are captured on the calling thread, so later changes to the
            // selection or the login do not affect the run.
            var ids = selectedItems.Select(x => x.Id).ToList();
            long? employeeId = LoginCtrl.m_LoggedInUser == null ? null : LoginCtrl.m_LoggedInUser.EmploeeId;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var tables = new List<TemplatedReportRunner.ReportTable>();
                    using (var dc = CreateDataContext())
                    {
                        // Report queries are given 600 seconds.
                        dc.CommandTimeout = 600;
                        // Computed once for all templates; Run uses the list only for templates
                        // that consider subscriptions.
                        var subscriptionEmployeeIds = GetSubscriptionEmployeeIds(dc, employeeId);
                        foreach (long id in ids)
                        {
                            var template = dc.T_REPORT_TEMPLATEs.FirstOrDefault(x => x.Id == id);
                            // A missing or unconfigured template stops the whole run, and no
                            // workbook is opened.
                            if (template == null)
                                throw new UserVisibleException("Шаблон отчёта не найден в базе данных");
                            var configuration = ReportConfigSerializer.Deserialize(template.ReportConfig);
                            if (configuration == null)
                                throw new UserVisibleException(string.Format("Шаблон отчёта \"{0}\" не настроен", template.Name));
                            // Tables are collected in the order of the selection, and
                            // BuildWorkbook adds their sheets in that order.
                            tables.Add(TemplatedReportRunner.Run(template.Name, configuration,
                                TemplatedReportRunner.GetSource(configuration.ReportType, dc), dc, subscriptionEmployeeIds));
                        }
                    }
                    using (var workbook = TemplatedReportRunner.BuildWorkbook(tables))
                    using (var stream = new MemoryStream())
                    {
                        // The workbook is saved to memory and handed to the file viewer as bytes
                        // with the .xlsx extension.
                        workbook.SaveAs(stream);
                        _FileViewerService.ViewBytes(stream.ToArray(), ".xlsx");
                    }
                    // The callback is invoked from inside the task, not from the caller's thread.
                    completedCallback?.Invoke(null);
                }
                catch (Exception ex)
                {
                    // Nothing awaits the task, so the exception is logged and passed to the
                    // callback instead of being rethrown.
                    L.Exception(ex, "ShowExcelReports");
                    completedCallback?.Invoke(ex);
                }
            });
        }

        /// <summary>
        /// The employee and the employees of his subscriptions (T_EMPLOEE_CASE_ACCESS: one
        /// employee, or every employee of a department).
        /// </summary>
        private static List<long> GetSubscriptionEmployeeIds(VeltatecDataContext dc, long? employeeId)
        {
            var ids = new List<long>();
            // An empty list, not null, is returned; Run still applies subscriptions with it, so
            // such a template yields no rows.
            if (!employeeId.HasValue)
                return ids;
            ids.Add(employeeId.Value);
            // ToList reads the access rows before the department queries run on the same context.
            foreach (var access in dc.T_EMPLOEE_CASE_ACCESSes.Where(x => x.EmploeeId == employeeId.Value).ToList())
            {
                // When both are set, the single employee is taken and the department is ignored.
                if (access.AccessEmploeeId != null)
                    ids.Add(access.AccessEmploeeId.Value);
                else if (access.AccessDepartmentId != null)
                    ids.AddRange(dc.T_MINISTRY_EMPLOYEEs.Where(x => x.MINISTRY_DEPARTMENT == access.AccessDepartmentId).Select(x => x.ID));
            }
            // Distinct removes employees reached more than once; for user 5 with access to
            // employee 7 and to a department of employees 5 and 7, the result is 5, 7.
            return ids.Distinct().ToList();
        }
    }
}
