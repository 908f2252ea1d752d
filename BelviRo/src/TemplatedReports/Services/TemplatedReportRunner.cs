using BelleLor;
using BelviRo.TemplatedReports.Models;
using ClosedXML.Excel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using TelraDor;
using WELVOLOR.Core;

namespace BelviRo.TemplatedReports.Services
{
    /// <summary>
    /// The run of a report template: the objects of the report type taken from a query source
    /// (the program passes the data context's table), narrowed by archive mode, subscriptions and
    /// the filters, projected on the columns, grouped and summed, and laid out as an Excel sheet.
    /// </summary>
    public static class TemplatedReportRunner
    {
        /// <summary>
        /// The result of one template: a header and the cell values of each row; Totals holds the
        /// sums of the summed columns, or is null when no column is summed.
        /// </summary>
        public class ReportTable
        {
            public string Name { get; set; }
            public List<string> Headers { get; set; }
            public List<bool> SumColumns { get; set; }
            public List<object[]> Rows { get; set; }
            public object[] Totals { get; set; }
        }

        /// <summary>
        /// The entity each report type lists.
        /// </summary>
        public static Type GetEntityType(ReportType reportType)
        {
            switch (reportType)
            {
                case ReportType.Cases:
                    return typeof(T_ACT);
                case ReportType.Claims:
                    return typeof(T_CLAIM);
                case ReportType.Inspections:
                    return typeof(T_CASE_INSPECTION);
                case ReportType.Executions:
                    return typeof(T_CASE_EXECUTORY);
                default:
                    throw new ArgumentOutOfRangeException("reportType");
            }
        }

        /// <summary>
        /// The table of the report type in the data context.
        /// </summary>
        public static IQueryable GetSource(ReportType reportType, VeltatecDataContext dataContext)
        {
            return dataContext.GetTable(GetEntityType(reportType));
        }

        public static ReportTable Run(string name, ReportTemplateConfiguration configuration, IQueryable source,
            VeltatecDataContext dataContext, ICollection<long> subscriptionEmployeeIds = null)
        {
            if (configuration == null)
                throw new ArgumentNullException("configuration");
            if (source.ElementType != GetEntityType(configuration.ReportType))
                throw new ArgumentException(string.Format("Источник отчёта типа {0} должен содержать {1}", configuration.ReportType, GetEntityType(configuration.ReportType).Name));

            IQueryable query = ApplyState(source, configuration.ReportType, configuration.ArchMode);
            if (configuration.ConsiderSubscriptions && subscriptionEmployeeIds != null)
                query = ApplySubscriptions(query, configuration.ReportType, subscriptionEmployeeIds);
            query = ApplyFilters(query, configuration.ReportType, configuration.Filters, dataContext);
            var table = Project(query, configuration.ReportType, configuration.Columns, dataContext);
            table.Name = name;
            return table;
        }

        /// <summary>
        /// Cases are taken by archive mode (current: ACT_STATE Active, archive: Archive); removed
        /// inspections and executions are left out.
        /// </summary>
        public static IQueryable ApplyState(IQueryable source, ReportType reportType, ArchMode archMode)
        {
            switch (reportType)
            {
                case ReportType.Cases:
                    var acts = (IQueryable<T_ACT>)source;
                    switch (archMode)
                    {
                        case ArchMode.CurrentOnly:
                            return acts.Where(x => x.ACT_STATE == (int)CaseState.Active);
                        case ArchMode.ArchiveOnly:
                            return acts.Where(x => x.ACT_STATE == (int)CaseState.Archive);
                        default:
                            return acts.Where(x => x.ACT_STATE == (int)CaseState.Active || x.ACT_STATE == (int)CaseState.Archive);
                    }
                case ReportType.Inspections:
                    return ((IQueryable<T_CASE_INSPECTION>)source).Where(x => !x.IsRemoved);
                case ReportType.Executions:
                    return ((IQueryable<T_CASE_EXECUTORY>)source).Where(x => !x.IsRemoved);
                default:
                    return source;
            }
        }

        /// <summary>
        /// Keeps the objects whose executor, or one of whose linked employees, is among the
        /// employees (the user and those of his subscriptions).
        /// </summary>
        public static IQueryable ApplySubscriptions(IQueryable source, ReportType reportType, ICollection<long> employeeIds)
        {
            List<long> ids = employeeIds.ToList();
            switch (reportType)
            {
                case ReportType.Cases:
                    return ((IQueryable<T_ACT>)source).Where(x =>
                        (x.MajorEmloee != null && ids.Contains(x.MajorEmloee.Value))
                        || (x.PreviousMajorEmploee != null && ids.Contains(x.PreviousMajorEmploee.Value))
                        || x.T_MINEMPLOYEE_ACTs.Any(y => y.MINISTRY_EMPLOYEE != null && ids.Contains(y.MINISTRY_EMPLOYEE.Value)));
                case ReportType.Claims:
                    return ((IQueryable<T_CLAIM>)source).Where(x =>
                        (x.MajorExecutorId != null && ids.Contains(x.MajorExecutorId.Value))
                        || x.T_MINEMPLOYEE_CLAIMs.Any(y => ids.Contains(y.EmployeeId)));
                case ReportType.Inspections:
                    return ((IQueryable<T_CASE_INSPECTION>)source).Where(x =>
                        ids.Contains(x.MajorExecutorId) || x.T_MINEMPLOYEE_CASE_INSPECTIONs.Any(y => ids.Contains(y.EmployeeId)));
                case ReportType.Executions:
                    return ((IQueryable<T_CASE_EXECUTORY>)source).Where(x =>
                        ids.Contains(x.MajorExecutorId) || x.T_MINEMPLOYEE_CASE_EXECUTORies.Any(y => ids.Contains(y.EmployeeId)));
                default:
                    return source;
            }
        }

        /// <summary>
        /// The filters in their order; a filter's logic joins it to the next one. And binds
        /// closer than Or, so the filters between two Or's make one group, each group narrows the
        /// query on its own, and the groups are united.
        /// </summary>
        public static IQueryable ApplyFilters(IQueryable source, ReportType reportType, IEnumerable<ReportFilter> filters, VeltatecDataContext dataContext)
        {
            var ordered = (filters ?? Enumerable.Empty<ReportFilter>()).OrderBy(x => x.Order).ToList();
            if (ordered.Count == 0)
                return source;

            var groups = new List<List<ReportFilter>>() { new List<ReportFilter>() };
            for (int i = 0; i < ordered.Count; i++)
            {
                if (i > 0 && ordered[i - 1].Logic == ReportFilterLogic.Or)
                    groups.Add(new List<ReportFilter>());
                groups.Last().Add(ordered[i]);
            }

            IQueryable result = null;
            foreach (var group in groups)
            {
                IQueryable query = source;
                foreach (var filter in group)
                {
                    FieldType field = FindField(reportType, filter.FilterType, filter.CustomPropertyId);
                    query = field.Filter(query, filter.Comparison, PrepareParameter(filter.Parameter), dataContext);
                }
                result = result == null ? query : Union(result, query);
            }
            return result;
        }

        /// <summary>
        /// The saved date parameter is turned back into the model the date filters read.
        /// </summary>
        private static object PrepareParameter(object parameter)
        {
            var relative = parameter as DateTimeRelativeValue;
            if (relative != null)
                return new DateTimeRelativeValueEnumModel(null, relative);
            return parameter;
        }

        private static IQueryable Union(IQueryable first, IQueryable second)
        {
            return first.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Union", new[] { first.ElementType }, first.Expression, second.Expression));
        }

        /// <summary>
        /// The field of the report type with this kind (and custom property); a kind that is no
        /// longer in the catalogue stops the run.
        /// </summary>
        private static FieldType FindField(ReportType reportType, FieldTypeEnum fieldTypeEnum, long? customPropertyId)
        {
            var found = FieldType.GetFieldType(fieldTypeEnum, customPropertyId);
            var field = found == null ? null
                : found.Where(x => x.ReportType == reportType).Select(x => x.FilterType).FirstOrDefault();
            if (field == null)
                throw new UserVisibleException(string.Format("Поле шаблона ({0}) отсутствует в отчётах этого типа", fieldTypeEnum));
            return field;
        }

        /// <summary>
        /// One row per object with the values of the columns in their order; when columns are
        /// grouped, one row per distinct group with the summed columns added up and the other
        /// columns' distinct values joined.
        /// </summary>
        public static ReportTable Project(IQueryable query, ReportType reportType, IEnumerable<ReportColumn> columns, VeltatecDataContext dataContext)
        {
            var ordered = (columns ?? Enumerable.Empty<ReportColumn>()).OrderBy(x => x.Order).ToList();
            var fields = ordered.Select(x => FindField(reportType, x.ColumnType, x.CustomPropertyId)).ToList();

            // One projection of all the columns, so the query runs once.
            ParameterExpression row = Expression.Parameter(query.ElementType, "x");
            var cells = fields.Select(field =>
            {
                var selector = field.GetSelectorExpression(dataContext) as LambdaExpression;
                if (selector == null)
                    return (Expression)Expression.Constant(null, typeof(object));
                Expression body = new ParameterReplacer(selector.Parameters[0], row).Visit(selector.Body);
                return Expression.Convert(body, typeof(object));
            }).ToList();
            LambdaExpression projection = Expression.Lambda(Expression.NewArrayInit(typeof(object), cells), row);
            IQueryable projected = query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Select",
                new[] { query.ElementType, typeof(object[]) }, query.Expression, Expression.Quote(projection)));

            List<object[]> rows = ((IEnumerable<object[]>)projected)
                .Select(r => r.Select(ToCellValue).ToArray())
                .ToList();

            var table = new ReportTable()
            {
                Headers = fields.Select(x => x.DisplayName).ToList(),
                SumColumns = ordered.Select(x => x.SumInThisColumn).ToList(),
                Rows = rows,
            };

            var groupColumns = Enumerable.Range(0, ordered.Count).Where(i => ordered[i].GroupByThisColumn).ToList();
            if (groupColumns.Count > 0)
            {
                table.Rows = rows
                    .GroupBy(r => string.Join("\u0001", groupColumns.Select(i => Convert.ToString(r[i], CultureInfo.InvariantCulture))))
                    .Select(g => Enumerable.Range(0, ordered.Count).Select(i =>
                        groupColumns.Contains(i) ? g.First()[i]
                        : ordered[i].SumInThisColumn ? Sum(g.Select(r => r[i]))
                        : JoinDistinct(g.Select(r => r[i]))).ToArray())
                    .OrderBy(r => string.Join("\u0001", groupColumns.Select(i => Convert.ToString(r[i], CultureInfo.CurrentCulture))), StringComparer.CurrentCulture)
                    .ToList();
            }

            if (table.SumColumns.Any(x => x))
                table.Totals = Enumerable.Range(0, ordered.Count).Select(i => ordered[i].SumInThisColumn ? Sum(table.Rows.Select(r => r[i])) : null).ToArray();

            return table;
        }

        /// <summary>
        /// Dates, numbers and text stay as they are; yes/no for flags; the items of a list (a
        /// name, an event, an employee) one per line; anything else by its ToString.
        /// </summary>
        public static object ToCellValue(object value)
        {
            if (value == null || value is string || value is DateTime || value is decimal || value is int || value is long || value is double)
                return value;
            if (value is bool)
                return ((bool)value).ToYesNoString();
            var convertible = value as IConvertible;
            if (convertible != null && !(value is Enum) && IsNumber(convertible.GetTypeCode()))
                return convertible.ToDecimal(CultureInfo.CurrentCulture);
            var items = value as IEnumerable;
            if (items != null)
                return string.Join("\n", items.Cast<object>()
                    .Select(x => x == null ? "" : x.ToString().TrimEnd('\n'))
                    .Where(x => !string.IsNullOrWhiteSpace(x)));
            return value.ToString();
        }

        private static bool IsNumber(TypeCode typeCode)
        {
            return typeCode == TypeCode.Decimal || typeCode == TypeCode.Int32 || typeCode == TypeCode.Int64
                || typeCode == TypeCode.Int16 || typeCode == TypeCode.Double || typeCode == TypeCode.Single;
        }

        /// <summary>
        /// The sum of the numbers among the values; null when there is none.
        /// </summary>
        private static object Sum(IEnumerable<object> values)
        {
            var numbers = values.Where(x => x is decimal || x is int || x is long || x is double).Select(x => Convert.ToDecimal(x)).ToList();
            return numbers.Count == 0 ? (object)null : numbers.Sum();
        }

        private static object JoinDistinct(IEnumerable<object> values)
        {
            var texts = values.Where(x => x != null).Select(FormatCell).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();
            return texts.Count == 0 ? null : string.Join("; ", texts);
        }

        private static string FormatCell(object value)
        {
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("dd.MM.yyyy") : date.ToString("dd.MM.yyyy HH:mm");
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// One sheet per report: the header row, the rows and, when a column is summed, a total
        /// row.
        /// </summary>
        public static XLWorkbook BuildWorkbook(IEnumerable<ReportTable> tables)
        {
            var workbook = new XLWorkbook();
            foreach (var table in tables)
            {
                var sheet = workbook.Worksheets.Add(GetSheetName(workbook, table.Name));
                for (int c = 0; c < table.Headers.Count; c++)
                {
                    var cell = sheet.Cell(1, c + 1);
                    cell.Value = table.Headers[c];
                    cell.Style.Font.Bold = true;
                    cell.Style.Fill.BackgroundColor = XLColor.LightGray;
                    cell.Style.Alignment.WrapText = true;
                }

                int r = 2;
                foreach (var row in table.Rows)
                    WriteRow(sheet, r++, row);

                if (table.Totals != null)
                {
                    WriteRow(sheet, r, table.Totals);
                    if (table.Totals.Length > 0 && !table.SumColumns[0])
                        sheet.Cell(r, 1).Value = "Итого";
                    sheet.Row(r).Style.Font.Bold = true;
                }

                for (int c = 0; c < table.Headers.Count; c++)
                {
                    int length = new[] { table.Headers[c] }
                        .Concat(table.Rows.Select(x => FormatCell(x[c]) ?? ""))
                        .Select(x => x.Split('\n').Max(l => l.Length))
                        .DefaultIfEmpty(10).Max();
                    sheet.Column(c + 1).Width = Math.Min(Math.Max(length + 2, 10), 80);
                }
                sheet.SheetView.FreezeRows(1);
            }
            return workbook;
        }

        private static void WriteRow(IXLWorksheet sheet, int r, object[] values)
        {
            for (int c = 0; c < values.Length; c++)
            {
                var cell = sheet.Cell(r, c + 1);
                object value = values[c];
                if (value == null)
                    continue;
                if (value is DateTime)
                {
                    cell.Value = (DateTime)value;
                    cell.Style.DateFormat.Format = ((DateTime)value).TimeOfDay == TimeSpan.Zero ? "dd.mm.yyyy" : "dd.mm.yyyy hh:mm";
                }
                else if (value is decimal || value is int || value is long || value is double)
                {
                    cell.Value = Convert.ToDecimal(value);
                    if (value is decimal || value is double)
                        cell.Style.NumberFormat.Format = "#,##0.00";
                }
                else
                {
                    cell.SetValue(value.ToString());
                    if (value.ToString().Contains("\n"))
                        cell.Style.Alignment.WrapText = true;
                }
            }
        }

        /// <summary>
        /// Excel allows 31 characters and no []:*?/\ in a sheet name, and names must differ.
        /// </summary>
        private static string GetSheetName(XLWorkbook workbook, string name)
        {
            string clean = new string((string.IsNullOrWhiteSpace(name) ? "Отчёт" : name).Select(ch => "[]:*?/\\".IndexOf(ch) >= 0 ? ' ' : ch).ToArray()).Trim();
            if (clean.Length > 31)
                clean = clean.Substring(0, 31);
            string result = clean;
            for (int i = 2; workbook.Worksheets.Any(x => string.Equals(x.Name, result, StringComparison.OrdinalIgnoreCase)); i++)
            {
                string suffix = " (" + i + ")";
                result = (clean.Length + suffix.Length > 31 ? clean.Substring(0, 31 - suffix.Length) : clean) + suffix;
            }
            return result;
        }

        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression _From;
            private readonly ParameterExpression _To;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                _From = from;
                _To = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == _From ? _To : base.VisitParameter(node);
            }
        }
    }
}
