/*
 * Defines a fixed set of report fields for case records (T_ACT), each pairing a title with two
 * delegates: one builds the expression that yields the field's value for a case, the other narrows
 * an IQueryable of cases for a comparison and a filter value. The caller passes an untyped
 * IQueryable and an object parameter. Each filter casts them back to IQueryable<T_ACT> and the
 * parameter type it expects, adds one Where clause and returns the query. None of the four entries
 * uses the data context argument.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using TelraDor;
// ReSharper disable InconsistentNaming

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        /// <summary>
        /// Wrapping the array in a ReadOnlyCollection stops callers from adding or removing fields,
        /// but each FieldType keeps public setters, so its title and delegates can still be
        /// replaced.
        /// </summary>
        public static readonly ReadOnlyCollection<FieldType> FiledTypes = 
            new ReadOnlyCollection<FieldType>(new []
            {
                new FieldType(
                    "Участники", 
                    dataContext => 
                    {
                        // Selects the short names of persons linked to the case as Defendant and
                        // skips links marked ignored; the filter below applies the same two
                        // conditions, so what is shown and what is filtered stay in line.
                        return ((Expression<Func<T_ACT, IEnumerable<string>>>)
                                (x => x.T_ACTPERSON_ACTs.Where(c => 
                                    c.ACT_PERSON_TYPE == (long)PersonType.Defendant && c.IsIgnored == false).Select(c => c.T_ACT_PERSON.SHORT_NAME)))
                               .Expr<T_ACT, IEnumerable<string>>();
                    }, (query, comparison, filterParameter, dataContext) =>
                    {
                        var result = query as IQueryable<T_ACT>;
                        // The parameter must be an ObjectSelectorFilterParameter; with any other
                        // type the as-cast gives null and the next line throws. The chosen object
                        // ids are collected into a list for the Contains test.
                        var selector = filterParameter as ObjectSelectorFilterParameter;
                        var ids = selector.ObjectDefinitions.Select(x => x.Id).ToList();
                        // Only Equal and NotEqual are handled; any other comparison returns the
                        // query as given.
                        if (comparison == ReportFilterComparison.Equal)
                        {
                            // Example with ids {3}: a case whose non-ignored Defendant link points
                            // to person 3 is kept, while a case that links person 3 only under
                            // another type or through an ignored link is dropped.
                            result =
                                result.Where(
                                    x =>
                                        x.T_ACTPERSON_ACTs.Any(
                                            c => c.ACT_PERSON_TYPE == (long)PersonType.Defendant && ids.Contains(c.ACT_PERSON.Value) && c.IsIgnored == false));
                        }
                        else if (comparison == ReportFilterComparison.NotEqual)
                        {
                            // All() is true for a case with no participant links at all, so such
                            // cases always pass NotEqual. Ignored links are passed over, as in Equal.
                            result =
                                result.Where(
                                    x =>
                                        x.T_ACTPERSON_ACTs.All(
                                            c => c.IsIgnored == true || (c.ACT_PERSON_TYPE != (long)PersonType.Defendant || !ids.Contains(c.ACT_PERSON.Value))));
                        }

                        return result;
                    }),
                new FieldType(
                    "Участники (Абонентские номера)",
                    dataContext =>
                    {
                        // Unlike the first field, this one takes every linked person whatever the
                        // link type or ignored flag, and leaves null or empty numbers out of the
                        // shown list.
                        return
                            ((Expression<Func<T_ACT, IEnumerable<String>>>)
                            ((x) => x.T_ACTPERSON_ACTs
                                .Where(c => c.T_ACT_PERSON.AbonentNumber != null && c.T_ACT_PERSON.AbonentNumber != "")
                                .Select(c => c.T_ACT_PERSON.AbonentNumber)))
                            .Expr<T_ACT, IEnumerable<String>>();
                    }, (query, comparison, filterParameter, dataContext) =>
                    {
                        var result = query as IQueryable<T_ACT>;

                        // The filter value is read as text; a value of any other type becomes
                        // null.
                        var prm = filterParameter as string;

                        // Equal and Contains need at least one linked number to match, while
                        // NotEqual and NotContains need every linked number to miss, so a case
                        // with no links passes both negative tests. Example with numbers "123" and
                        // "456" and prm "12": Contains keeps the case through "123", and
                        // NotContains drops it.
                        switch (comparison)
                        {
                            case ReportFilterComparison.Equal:
                                result =
                                    result.Where(
                                        x =>
                                            x.T_ACTPERSON_ACTs.Any(
                                                c => c.T_ACT_PERSON.AbonentNumber == prm));
                                break;
                            case ReportFilterComparison.NotEqual:
                                result =
                                    result.Where(
                                        x =>
                                            x.T_ACTPERSON_ACTs.All(
                                                c => c.T_ACT_PERSON.AbonentNumber != prm));
                                break;
                            case ReportFilterComparison.Contains:
                                result =
                                    result.Where(
                                        x =>
                                            x.T_ACTPERSON_ACTs.Any(
                                                c => c.T_ACT_PERSON.AbonentNumber.Contains(prm)));
                                break;
                            case ReportFilterComparison.NotContains:
                                result =
                                    result.Where(
                                        x =>
                                            x.T_ACTPERSON_ACTs.All(
                                                c => !c.T_ACT_PERSON.AbonentNumber.Contains(prm)));
                                break;
                        }

                        // Any comparison not named in the switch falls through, and the query
                        // comes back unfiltered.
                        return result;

                    }),
                new FieldType(
                    "Подведомственность",
                    dataContext =>
                    {
                        // Shows the name of the case's jurisdiction through its navigation
                        // property.
                        return
                            ((Expression<Func<T_ACT, string>>)
                            ((x) => x.T_JURISDICTION.NAME))
                            .Expr<T_ACT, string>();
                    }, (query, comparison, filterParameter, dataContext) =>
                    {
                        var sector = query as IQueryable<T_ACT>;

                        var disp = filterParameter as ObjectSelectorFilterParameter;
                        var ids = disp.ObjectDefinitions.Select(x => x.Id).ToList();

                        // Example with ids {5}: Equal keeps a case with JURISDICTION 5. NotEqual
                        // keeps a case with 7 and also a case with no jurisdiction, because its
                        // null test accepts what Equal's null test rejects.
                        if (comparison == ReportFilterComparison.Equal)
                        {
                            sector =
                                sector.Where(
                                    x =>
                                        x.JURISDICTION != null &&
                                        ids.Contains(x.JURISDICTION.Value));
                        }
                        else if (comparison == ReportFilterComparison.NotEqual)
                        {
                            sector =
                                sector.Where(
                                    x =>
                                        x.JURISDICTION == null
                                        ||
                                        !ids.Contains(x.JURISDICTION.Value));
                        }

                        return sector;
                    }),
#region Court
                new FieldType(
                    "Суд",
                    dataContext => 
                        ((Expression<Func<T_ACT, string>>)
                        (x => x.T_INSTANCEs.OrderByDescending(i => i.T_COURT_SESSION_CHRONOLOGies.Max(c => c.DT_DATE)).FirstOrDefault().T_COURT.TITLE))
                        .Expr<T_ACT, string>(),
                    (query, comparison, filterParameter, dataContext) =>
                    {
                        // Both the shown title and these filters pick the case instance whose
                        // court sessions reach the latest DT_DATE and take that instance's court,
                        // so the three copies of this ordering must change together. Example:
                        // instance A with sessions up to March and instance B with one in May
                        // gives B's court. No second sort key is given, so between instances with
                        // the same latest date the choice is left to the query provider.
                        var result = query as IQueryable<T_ACT>;
                        var disp = filterParameter as ObjectSelectorFilterParameter;
                        var ids = disp.ObjectDefinitions.Select(x => x.Id).ToList();

                        if (comparison == ReportFilterComparison.Equal)
                        {
                            // Equal compares the picked court's ID with the chosen ids. The
                            // NotEqual branch below keeps each case whose picked court is not
                            // among them.
                            result =
                                result.Where(x => ids.Contains(x.T_INSTANCEs.OrderByDescending(i => i.T_COURT_SESSION_CHRONOLOGies.Max(c => c.DT_DATE)).FirstOrDefault().T_COURT.ID));
                        }
                        else if (comparison == ReportFilterComparison.NotEqual)
                        {
                            result =
                                result.Where(x => !ids.Contains(x.T_INSTANCEs.OrderByDescending(i => i.T_COURT_SESSION_CHRONOLOGies.Max(c => c.DT_DATE)).FirstOrDefault().T_COURT.ID));
                        }

                        return result;
                    }),
#endregion

            });

        public string Title { get; set; }
        /// <summary>
        /// Receives the data context and returns the value expression. The entries above build a
        /// typed lambda and return it as a plain Expression after calling Expr.
        /// </summary>
        public Func<VeltatecDataContext, Expression> GetExpression { get; set; }
        /// <summary>
        /// Arguments are the query to narrow, the comparison, the filter value (its expected type
        /// depends on the field) and the data context; the result is the narrowed query.
        /// </summary>
        public Func<IQueryable, ReportFilterComparison, object, VeltatecDataContext, IQueryable> GetQueryable { get; set; }

        /// <summary>
        /// Leaves Title and both delegates null, so they must be set before the field is used.
        /// </summary>
        public FieldType() { }

        /// <summary>
        /// Stores the three values as given, without checking them.
        /// </summary>
        public FieldType(string title, Func<VeltatecDataContext, Expression> getExpression, Func<IQueryable, ReportFilterComparison, object, VeltatecDataContext, IQueryable> getQueryable)
        {
            Title = title;
            GetExpression = getExpression;
            GetQueryable = getQueryable;
        }
    }
}
