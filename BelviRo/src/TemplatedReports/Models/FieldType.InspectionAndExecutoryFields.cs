/*
 * Defines report fields for inspection and executory cases, each built as a FieldType with a
 * display name and a filter callback that narrows an IQueryable by a comparison and a filter
 * parameter. Each callback casts the incoming query to the entity set it expects and returns the
 * narrowed query, so callers must pass a query of the matching element type. The executor field
 * also supplies a selector expression that projects each case to employee names. The result field
 * names the entity type its object selector offers.
 */
using TelraDor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        /// <summary>
        /// Виконавці (список унікальних)
        /// </summary>
        public static FieldType ExecutorUniqueList
        {
            get
            {
                // Each read builds a new FieldType, so setting members on one returned instance
                // leaves later reads unaffected.
                return new FieldType() {
                    DisplayName = "Виконавці (список унікальних)",
                    FilterCallback = new DelegateFilter((query, comparison, filterParameter, dataContext) =>
                    {
                        IQueryable<T_CASE_INSPECTION> cases = query as IQueryable<T_CASE_INSPECTION>;

                        var objectSelectorParameter = filterParameter as ObjectSelectorFilterParameter;

                        // The ids of the selected objects are gathered into a list so the Where
                        // clauses below can test membership against it.
                        var filterIds = objectSelectorParameter.ObjectDefinitions.Select(x => x.Id).ToList();

                        // Equal keeps a case when at least one of its links with EmploeeTypeId 2
                        // has an employee in the list. NotEqual keeps a case when none do, which
                        // includes a case with no such links, since All over an empty set is true.
                        // Example: filterIds {5} and a case linking only employee 7 gives Equal
                        // dropping it and NotEqual keeping it.
                        if (comparison == ReportFilterComparison.Equal) cases = cases.Where(x => x.T_MINEMPLOYEE_CASE_INSPECTIONs.Where(c => c.EmploeeTypeId == 2).Any(c => filterIds.Contains(c.EmployeeId)));
                        else if (comparison == ReportFilterComparison.NotEqual) cases = cases.Where(x => x.T_MINEMPLOYEE_CASE_INSPECTIONs.Where(c => c.EmploeeTypeId == 2).All(c => !filterIds.Contains(c.EmployeeId)));

                        // Any comparison other than Equal or NotEqual returns the query unchanged.
                        return cases;
                    }),
                    GetSelectorExpressionCallback = new DelegateGetSelectorExpression((dataContext) => Caster.Expr<T_CASE_INSPECTION, IEnumerable<EmployeeStruct>>(x => x.T_MINEMPLOYEE_CASE_INSPECTIONs.Where(c => c.EmploeeTypeId == 2).Select(c => new EmployeeStruct() { Surname = c.T_MINISTRY_EMPLOYEE.SURNAME, Name = c.T_MINISTRY_EMPLOYEE.NAME, Patronymic = c.T_MINISTRY_EMPLOYEE.PATRONYMIC })))
                };
            }
        }

        /// <summary>
        /// Сума стягнень
        /// </summary>
        public static FieldType SumSum
        {
            get
            {
                return new FieldType()
                {
                    DisplayName = "Сума стягнень",
                    FilterCallback = new DelegateFilter((query, comparison, filterParameter, dataContext) =>
                    {
                        IQueryable<T_CASE_EXECUTORY> executory = query as IQueryable<T_CASE_EXECUTORY>;
                        // The as cast yields null instead of throwing when the parameter is not a
                        // boxed decimal.
                        decimal? sum = filterParameter as decimal?;

                        // The six comparisons map one-to-one onto operators on Sum. Any other
                        // comparison value falls through, and the query comes back unfiltered.
                        if (comparison == ReportFilterComparison.Equal) executory = executory.Where(x => x.Sum == sum);
                        else if (comparison == ReportFilterComparison.NotEqual) executory = executory.Where(x => x.Sum != sum);
                        else if (comparison == ReportFilterComparison.LessThan) executory = executory.Where(x => x.Sum < sum);
                        else if (comparison == ReportFilterComparison.GreaterThan) executory = executory.Where(x => x.Sum > sum);
                        else if (comparison == ReportFilterComparison.LessThanOrEqual) executory = executory.Where(x => x.Sum <= sum);
                        else if (comparison == ReportFilterComparison.GreaterThanOrEqual) executory = executory.Where(x => x.Sum >= sum);

                        return executory;
                    })
                };
            }
        }

        /// <summary>
        /// Сума фактичного стягнення
        /// </summary>
        public static FieldType RecoveredSum
        {
            get
            {
                return new FieldType()
                {
                    DisplayName = "Сума фактичного стягнення",
                    FilterCallback = new DelegateFilter((query, comparison, filterParameter, dataContext) =>
                    {
                        IQueryable<T_CASE_EXECUTORY> executory = query as IQueryable<T_CASE_EXECUTORY>;
                        decimal? recoveredSum = filterParameter as decimal?;

                        // The same mapping as for Sum, applied to RecoveredSum, with unlisted
                        // comparisons leaving the query unfiltered.
                        if (comparison == ReportFilterComparison.Equal) executory = executory.Where(x => x.RecoveredSum == recoveredSum);
                        else if (comparison == ReportFilterComparison.NotEqual) executory = executory.Where(x => x.RecoveredSum != recoveredSum);
                        else if (comparison == ReportFilterComparison.LessThan) executory = executory.Where(x => x.RecoveredSum < recoveredSum);
                        else if (comparison == ReportFilterComparison.GreaterThan) executory = executory.Where(x => x.RecoveredSum > recoveredSum);
                        else if (comparison == ReportFilterComparison.LessThanOrEqual) executory = executory.Where(x => x.RecoveredSum <= recoveredSum);
                        else if (comparison == ReportFilterComparison.GreaterThanOrEqual) executory = executory.Where(x => x.RecoveredSum >= recoveredSum);

                        return executory;
                    })
                };
            }
        }

        /// <summary>
        /// Результат стягнення
        /// </summary>
        public static FieldType ResultCollect
        {
            get
            {
                return new FieldType()
                {
                    DisplayName = "Результат стягнення",
                    ObjectSelectorType = typeof(T_EXECUTORY_PRECESS_RESULT),
                    FilterCallback = new DelegateFilter((query, comparison, filterParameter, dataContext) =>
                    {
                        IQueryable<T_CASE_EXECUTORY> executory = query as IQueryable<T_CASE_EXECUTORY>;

                        var objectSelectorParameter = filterParameter as ObjectSelectorFilterParameter;

                        var filterIds = objectSelectorParameter.ObjectDefinitions.Select(x => x.Id).ToList();

                        // Equal needs a non-null ResultId found in the list. NotEqual keeps rows
                        // with a null ResultId as well as rows whose id is outside the list, so
                        // the two filters split the rows between them. Example: with filterIds
                        // {3}, a row with a null ResultId passes only NotEqual, and a row with
                        // ResultId 3 passes only Equal.
                        if (comparison == ReportFilterComparison.Equal) executory = executory.Where(x => x.ResultId != null && filterIds.Contains(x.ResultId.Value));
                        else if (comparison == ReportFilterComparison.NotEqual) executory = executory.Where(x => x.ResultId == null || !filterIds.Contains(x.ResultId.Value));

                        return executory;
                    }),
                };
            }
        }
    }
}
