/*
 * Builds the pieces a templated report needs to read and filter case executory records
 * (T_CASE_EXECUTORY): expression factories that map a record to employee or department structures,
 * and filters that narrow a query by linked employees. Each factory takes a VeltatecDataContext
 * and returns the expression that Caster.Expr builds from its lambda. The two filter/selector
 * pairs differ only in the EmploeeTypeId they match, 1 or 2, in the T_MINEMPLOYEE_CASE_EXECUTORies
 * links. A final action clears a shared cache under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using TelraDor;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        private static readonly Func<VeltatecDataContext, Expression> ExecutorSelector =
            dataContext => Caster.Expr<T_CASE_EXECUTORY, EmployeeStruct>(x => new EmployeeStruct
            {
                Surname = x.T_MINISTRY_EMPLOYEE.SURNAME,
                Name = x.T_MINISTRY_EMPLOYEE.NAME,
                Patronymic = x.T_MINISTRY_EMPLOYEE.PATRONYMIC
            });

        /// <summary>
        /// A record with no T_MINISTRY_DEPARTMENT gets empty strings for both names instead of a
        /// null dereference.
        /// </summary>
        private static readonly Func<VeltatecDataContext, Expression> DepartmentSelector =
            dataContext => Caster.Expr<T_CASE_EXECUTORY, DepartmentStruct>(x => new DepartmentStruct
            {
                ShortName = x.T_MINISTRY_DEPARTMENT == null ? "" : x.T_MINISTRY_DEPARTMENT.ShortName,
                Name = x.T_MINISTRY_DEPARTMENT == null ? "" : x.T_MINISTRY_DEPARTMENT.NAME
            });

        /// <summary>
        /// Keeps records by the ids chosen in an ObjectSelectorFilterParameter, looking only at
        /// links whose EmploeeTypeId is 1; any comparison other than Equal or NotEqual returns the
        /// query unchanged.
        /// </summary>
        private static readonly Func<IQueryable, ReportFilterComparison, object, VeltatecDataContext, IQueryable> EmployeeExecutorFilter =
            (query, comparison, filterParameter, dataContext) =>
            {
                var query1 = query as IQueryable<T_CASE_EXECUTORY>;
                var filterParam = filterParameter as ObjectSelectorFilterParameter;
                // The ids are materialised into a list so the Contains calls below work on a plain
                // in-memory collection.
                var ids = filterParam.ObjectDefinitions.Select(x => x.Id).ToList();
                if (comparison == ReportFilterComparison.Equal)
                {
                    // Equal keeps a record if at least one type 1 link has a chosen id; with ids
                    // [5, 7], links {3, 7} match, and an empty id list matches nothing.
                    query1 = query1.Where(x => x.T_MINEMPLOYEE_CASE_EXECUTORies.Where(c => c.EmploeeTypeId == 1).Any(c => ids.Contains(c.EmployeeId)));
                }
                else if (comparison == ReportFilterComparison.NotEqual)
                {
                    // NotEqual uses All, so a record with no type 1 links at all passes, since All
                    // over an empty set is true.
                    query1 = query1.Where(x => x.T_MINEMPLOYEE_CASE_EXECUTORies.Where(c => c.EmploeeTypeId == 1).All(c => !ids.Contains(c.EmployeeId)));
                }
                return query1;
            };

        /// <summary>
        /// Yields every type 1 linked employee as a sequence, so one record can give zero or
        /// several names.
        /// </summary>
        private static readonly Func<VeltatecDataContext, Expression> EmployeeExecutorSelector =
            dataContext => Caster.Expr<T_CASE_EXECUTORY, IEnumerable<EmployeeStruct>>(x => x.T_MINEMPLOYEE_CASE_EXECUTORies
                .Where(c => c.EmploeeTypeId == 1)
                .Select(c => new EmployeeStruct
                {
                    Surname = c.T_MINISTRY_EMPLOYEE.SURNAME,
                    Name = c.T_MINISTRY_EMPLOYEE.NAME,
                    Patronymic = c.T_MINISTRY_EMPLOYEE.PATRONYMIC
                }));

        /// <summary>
        /// Same as EmployeeExecutorFilter, but it matches links whose EmploeeTypeId is 2.
        /// </summary>
        private static readonly Func<IQueryable, ReportFilterComparison, object, VeltatecDataContext, IQueryable> EmployeeControllerFilter =
            (query, comparison, filterParameter, dataContext) =>
            {
                var query1 = query as IQueryable<T_CASE_EXECUTORY>;
                var filterParam = filterParameter as ObjectSelectorFilterParameter;
                var ids = filterParam.ObjectDefinitions.Select(x => x.Id).ToList();
                if (comparison == ReportFilterComparison.Equal)
                {
                    query1 = query1.Where(x => x.T_MINEMPLOYEE_CASE_EXECUTORies.Where(c => c.EmploeeTypeId == 2).Any(c => ids.Contains(c.EmployeeId)));
                }
                else if (comparison == ReportFilterComparison.NotEqual)
                {
                    query1 = query1.Where(x => x.T_MINEMPLOYEE_CASE_EXECUTORies.Where(c => c.EmploeeTypeId == 2).All(c => !ids.Contains(c.EmployeeId)));
                }
                return query1;
            };

        /// <summary>
        /// Same as EmployeeExecutorSelector, but it projects only links whose EmploeeTypeId is 2.
        /// </summary>
        private static readonly Func<VeltatecDataContext, Expression> EmployeeControllerSelector =
            dataContext => Caster.Expr<T_CASE_EXECUTORY, IEnumerable<EmployeeStruct>>(x => x.T_MINEMPLOYEE_CASE_EXECUTORies
                .Where(c => c.EmploeeTypeId == 2)
                .Select(c => new EmployeeStruct
                {
                    Surname = c.T_MINISTRY_EMPLOYEE.SURNAME,
                    Name = c.T_MINISTRY_EMPLOYEE.NAME,
                    Patronymic = c.T_MINISTRY_EMPLOYEE.PATRONYMIC
                }));

        private static readonly Action ResetCustomPropertiesFilterTypes = () =>
        {
            // The clear is done inside the lock so it cannot interleave with other code that locks
            // _CustomPropertiesFilterTypesLocker.
            lock (_CustomPropertiesFilterTypesLocker)
            {
                // Returns early when the cache is already null, so there is nothing to clear.
                if (_CustomPropertiesFilterTypes == null) return;
                _CustomPropertiesFilterTypes = null;
            }
        };
    }
}
