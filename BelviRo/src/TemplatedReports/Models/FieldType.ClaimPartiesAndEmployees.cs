/*
 * Builds report fields for claims: expression factories that project a claim's opinion employee,
 * its department and its plaintiff and defendant party lists into small structs, plus filters for
 * the party fields. Each factory takes a data context but builds its expression without using it.
 * The party filters narrow an IQueryable of claims by the employee ids chosen in the filter.
 * Plaintiffs are parties with type id 1 and defendants are parties with type id 2, both for
 * filtering and for projection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using TelraDor;
using BelviRo.TemplatedReports.Models;
using Caliburn.Micro;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType{     
       
        /// <summary>
        /// Reads surname, name and patronymic through the claim's T_MINISTRY_EMPLOYEE1 navigation.
        /// </summary>
        public static Func<VeltatecDataContext, Expression>
                     EmployeeOpinion = dataContext => Caster.Expr<T_CLAIM, EmployeeStruct>(x => new EmployeeStruct()
                     {
                         Surname = x.T_MINISTRY_EMPLOYEE1.SURNAME,
                         Name = x.T_MINISTRY_EMPLOYEE1.NAME,
                         Patronymic = x.T_MINISTRY_EMPLOYEE1.PATRONYMIC

                     });

        /// <summary>
        /// A claim without a department yields empty strings for both names instead of null.
        /// </summary>
        public static Func<VeltatecDataContext, Expression>
                              Department = dataContext => Caster.Expr<T_CLAIM, DepartmentStruct>(x => new DepartmentStruct()
                              {
                                  ShortName = x.T_MINISTRY_DEPARTMENT1 == null ? "" : x.T_MINISTRY_DEPARTMENT1.ShortName,
                                  Name = x.T_MINISTRY_DEPARTMENT1 == null ? "" : x.T_MINISTRY_DEPARTMENT1.NAME                                 

                              });

       
        /// <summary>
        /// Фильтр поля Стороны, тип участника = истец
        /// </summary>
        public static IQueryable PartyPlaintiffFilter(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext) {
            var typedQuery = query as IQueryable<T_CLAIM>;
            var filter = filterParameter as ObjectSelectorFilterParameter;
            // The selected ids are gathered into a list once, and that list is captured by the
            // filter expressions below.
            var ids = filter.ObjectDefinitions.Select(x => x.Id).ToList();
            if (comparison == ReportFilterComparison.Equal) {
                // Equal keeps a claim if at least one of its type-1 parties is selected; with ids
                // {5, 7} and plaintiffs {3, 7}, the claim is kept.
                typedQuery = typedQuery.Where(x => x.T_MINEMPLOYEE_CLAIMs.Where(c => c.EmploeeTypeId == 1).Any(c => ids.Contains(c.EmployeeId)));
            } else if (comparison == ReportFilterComparison.NotEqual) {
                // NotEqual keeps a claim only if none of its type-1 parties is selected; a claim
                // with no plaintiffs passes, since All over an empty set is true.
                typedQuery = typedQuery.Where(x => x.T_MINEMPLOYEE_CLAIMs.Where(c => c.EmploeeTypeId == 1).All(c => !ids.Contains(c.EmployeeId)));
            }
            // Any other comparison returns the query without filtering.
            return typedQuery;
        }

        /// <summary>
        /// Фильтр поля Стороны, тип участника = ответчик
        /// </summary>
        public static IQueryable PartyDefendantFilter(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext) {
            var typedQuery = query as IQueryable<T_CLAIM>;
            var filter = filterParameter as ObjectSelectorFilterParameter;
            var ids = filter.ObjectDefinitions.Select(x => x.Id).ToList();
            if (comparison == ReportFilterComparison.Equal) {
                // Same rules as the plaintiff filter, applied to type-2 parties.
                typedQuery = typedQuery.Where(x => x.T_MINEMPLOYEE_CLAIMs.Where(c => c.EmploeeTypeId == 2).Any(c => ids.Contains(c.EmployeeId)));
            } else if (comparison == ReportFilterComparison.NotEqual) {
                typedQuery = typedQuery.Where(x => x.T_MINEMPLOYEE_CLAIMs.Where(c => c.EmploeeTypeId == 2).All(c => !ids.Contains(c.EmployeeId)));
            }
            return typedQuery;
        }

        /// <summary>
        /// Projects every type-1 party of the claim, reading names through the party row's own
        /// T_MINISTRY_EMPLOYEE navigation rather than the claim's.
        /// </summary>
        public static Func<VeltatecDataContext, Expression>
                      PartyPlaintiff = dataContext => Caster.Expr<T_CLAIM, IEnumerable<EmployeeStruct>>(x => x.T_MINEMPLOYEE_CLAIMs.Where(c => c.EmploeeTypeId == 1).Select(c => new EmployeeStruct()
                      {
                          Surname = c.T_MINISTRY_EMPLOYEE.SURNAME,
                          Name = c.T_MINISTRY_EMPLOYEE.NAME,
                          Patronymic = c.T_MINISTRY_EMPLOYEE.PATRONYMIC

                      }));

        /// <summary>
        /// Type-2 counterpart of PartyPlaintiff, producing one struct per defendant.
        /// </summary>
        public static Func<VeltatecDataContext, Expression>
                              PartyDefendant = dataContext => Caster.Expr<T_CLAIM, IEnumerable<EmployeeStruct>>(x => x.T_MINEMPLOYEE_CLAIMs.Where(c => c.EmploeeTypeId == 2).Select(c => new EmployeeStruct()
                              {
                                  Surname = c.T_MINISTRY_EMPLOYEE.SURNAME,
                                  Name = c.T_MINISTRY_EMPLOYEE.NAME,
                                  Patronymic = c.T_MINISTRY_EMPLOYEE.PATRONYMIC

                              }));
    }
}
