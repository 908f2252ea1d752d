/*
 * Builds report filters and output columns over T_ACT records for three fields: the date of an
 * upcoming court session, the counter-claim sum and the ministry employee's name. Each _Condition
 * method takes the current query, a ReportFilterComparison and a filter value, appends one Where
 * clause and returns the narrowed query. Each _Emit method returns an expression that yields the
 * field's value for each record. The session-date filter and column each read the database system
 * date and repeat the same subquery, so both judge "upcoming" by the same rule. A comparison the
 * switch does not list leaves the query unchanged.
 */
namespace BelviRo.TemplatedReports.Models
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Linq.Dynamic;
    using TelraDor;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;
    using BelleLor;
    using Newtonsoft.Json.Converters;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Типы полей отчетов из которых строятся их разрезы
    /// </summary>
    public partial class FieldType
    {
        /// <summary>
        /// Дата предстоящего судебного заседания
        /// </summary>
        /// <param name="query"></param>
        /// <param name="comparison"></param>
        /// <param name="filterParameter"></param>
        /// <param name="dataContext"></param>
        /// <returns></returns>
        public static IQueryable UpcomingSessionDate_Condition(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
        {
            // The current date comes from the database server, not the local clock. The lambdas
            // below capture this local, so LINQ to SQL sends it as a query parameter set when the
            // filter is built.
            DateTime now;
            // The query must hold T_ACT rows, because any other element type makes this null.
            var res = (query as IQueryable<T_ACT>);
            using (var context = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                now = context.GetSystemDate();
            }
            // Only a relative date model is handled. Any other filter value, including null,
            // returns the query without a new condition.
            var dateModel = filterParameter as DateTimeRelativeValueEnumModel;
            if (dateModel != null)
            {
                DateTime? start;
                DateTime? end;
                // Turns the relative value into a range whose start and end may each be null.
                GetDateTime(dateModel, out start, out end);
                switch (comparison)
                {
                    // A record matches when its nearest upcoming session falls inside the range,
                    // both ends included. A record with no upcoming session gets null from the
                    // subquery, and a comparison with null is false, so such records are dropped
                    // here and in every other case. A null start or end fails the comparison the
                    // same way.
                    case ReportFilterComparison.Equal:
                        {
                            // Of the future sessions with this result KadId, FirstOrDefault after
                            // OrderBy takes the nearest date.
                            res = res.Where(x => x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                                                     .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                                                     .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault() >= start
                                                 && x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                                                     .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                                                     .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault() <= end);
                        }
                        break;
                    // For records that have an upcoming session, this is the opposite of Equal:
                    // the date lies before start or after end. Records with no upcoming session
                    // match neither side and stay excluded.
                    case ReportFilterComparison.NotEqual:
                        {
                            res = res.Where(x => x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                                                     .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                                                     .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault() < start
                                                 || x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                                                     .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                                                     .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault() > end);
                        }
                        break;
                    // LessThan is tested against start and GreaterThan against end, so each means
                    // wholly outside the range on one side. For example, with a range starting on
                    // the first of a month, a session later on the first fails LessThan but passes
                    // GreaterThanOrEqual.
                    case ReportFilterComparison.LessThan:
                        {
                            res = res.Where(x => x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                                                     .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                                                     .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault() < start);
                        }
                        break;
                    case ReportFilterComparison.GreaterThan:
                        {
                            res = res.Where(x => x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                                                     .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                                                     .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault() > end);
                        }
                        break;
                    // LessThanOrEqual is bounded by end and GreaterThanOrEqual by start. Each one
                    // therefore accepts sessions inside the range as well as sessions beyond one
                    // side of it.
                    case ReportFilterComparison.LessThanOrEqual:
                        {
                            res = res.Where(x => x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                                                     .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                                                     .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault() <= end);
                        }
                        break;
                    case ReportFilterComparison.GreaterThanOrEqual:
                        {
                            res = res.Where(x => x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                                                     .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                                                     .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault() >= start);
                        }
                        break;
                }
            }
            return res;
        }

        /// <summary>
        /// Дата предстоящего судебного заседания
        /// </summary>
        /// <param name="dataContext"></param>
        /// <returns></returns>
        public static Expression UpcomingSessionDate_Emit(VeltatecDataContext dataContext)
        {
            DateTime now;
            // The date comes from the same source the filter uses and is read when the column
            // expression is built. A filter and column built at nearly the same time therefore
            // agree on which sessions count as upcoming.
            using (var context = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                now = context.GetSystemDate();
            }
            // The column shows the same value the filter tests: the nearest future session with
            // this result KadId, or null if there is none.
            return Caster.Expr<T_ACT, DateTime?>(x => x.T_INSTANCEs.SelectMany(c => c.T_COURT_SESSION_CHRONOLOGies)
                .Where(c => c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE > now)
                .OrderBy(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault());
        }

        // Сумма встречного иска
        public IQueryable CounterClaimSum_Condition(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
        {
            // A query of any element type other than T_ACT turns into null here.
            var res = (query as IQueryable<T_ACT>);
            // A filter value that is not a decimal becomes null, and every comparison below is
            // then made against null.
            var prm = filterParameter as decimal?;
            // Each case compares the stored counter-claim sum with prm directly. Unlike the date
            // filter, no range is involved, so LessThan and LessThanOrEqual differ only at the
            // exact value.
            switch (comparison)
            {
                case ReportFilterComparison.Equal:
                    {
                        res = res.Where(x => x.CounterClaimSum == prm);
                    }
                    break;
                case ReportFilterComparison.NotEqual:
                    {
                        res = res.Where(x => x.CounterClaimSum != prm);
                    }
                    break;
                case ReportFilterComparison.LessThan:
                    {
                        res = res.Where(x => x.CounterClaimSum < prm);
                    }
                    break;
                case ReportFilterComparison.GreaterThan:
                    {
                        res = res.Where(x => x.CounterClaimSum > prm);
                    }
                    break;
                case ReportFilterComparison.LessThanOrEqual:
                    {
                        res = res.Where(x => x.CounterClaimSum <= prm);
                    }
                    break;
                case ReportFilterComparison.GreaterThanOrEqual:
                    {
                        res = res.Where(x => x.CounterClaimSum >= prm);
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// ФИО сотрудника министерства
        /// </summary>
        /// <param name="dataContext"></param>
        /// <returns></returns>
        public static Expression MinistryEmployee_Emit(VeltatecDataContext dataContext) =>
            Caster.Expr<T_ACT, EmployeeStruct>(x => new EmployeeStruct
            {
                Surname = x.T_MINISTRY_EMPLOYEE.SURNAME,
                Name = x.T_MINISTRY_EMPLOYEE.NAME,
                Patronymic = x.T_MINISTRY_EMPLOYEE.PATRONYMIC
            });
    }
}
