using TelraDor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using static BelviRo.TemplatedReports.Models.FieldType;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {

        /// <summary>
        /// Every filter takes an untyped IQueryable and returns the narrowed query, so callbacks
        /// can be chained in any order; each one casts the query back to the entity type of its
        /// report, and a query of another element type becomes null after the "as" cast and fails
        /// at the first Where.
        /// </summary>
        public delegate IQueryable DelegateFilter(IQueryable query, ReportFilterComparison comparison, Object filterParameter, VeltatecDataContext dataContext);

        /// <summary>
        /// Returns the lambda that picks the column value from the report's entity; the data
        /// context is passed so a selector could reach other tables, though none of the shown
        /// selectors use it.
        /// </summary>
        public delegate System.Linq.Expressions.Expression DelegateGetSelectorExpression(VeltatecDataContext dataContext);

        /// <summary>
        /// Builds the per-report field catalogue once per AppDomain, before any FieldType member is
        /// first used, so the lists are shared by every caller and must not be changed per report.
        /// </summary>
        static FieldType()
        {
            #region Story

            // Keyed by report type; within each list the order of entries is the order the fields
            // are offered, and each list holds one FieldType per FieldTypeEnum value.
            _FieldsTypes = new Dictionary<ReportType, List<FieldType>>()
            {
                #region Stories

                {
                    ReportType.Cases,

                    new List<FieldType>
                    {
                        new FieldType()
                        {
                            // The filter for this field queries T_ACT, so it only fits the Stories
                            // report, whose base query must be IQueryable<T_ACT>.
                            FilterTypeEnum = FieldTypeEnum.CaseNumber,
                            DisplayName = "Номер дела",
                            FilterParameterEditor = FilterParameterEditor.TextBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The "as" cast gives null instead of throwing when the query has
                                // another element type; the Where calls below then throw a null
                                // reference exception.
                                IQueryable<T_ACT> q = query as IQueryable<T_ACT>;

                                // An empty or null parameter is passed into the SQL as is; with
                                // Contains an empty string matches every non-null number.
                                var prm = filterParameter as string;

                                // Comparisons not listed here leave the query unfiltered and
                                // return it as it came in.
                                switch (comparison)
                                {
                                    // With a null parameter, LINQ to SQL turns "== prm" into an IS
                                    // NULL test, so only cases without a number are kept.
                                    case ReportFilterComparison.Equal:
                                        // Exact match on the stored case number, as the database
                                        // collation compares it.
                                        q = q.Where(x => x.NUMBER == prm);
                                        break;
                                    // Under SQL three-valued logic, rows whose NUMBER is NULL are
                                    // dropped by this test unless the provider adds a null check.
                                    case ReportFilterComparison.NotEqual:
                                        // NotEqual is the plain negation of Equal on the column.
                                        q = q.Where(x => x.NUMBER != prm);
                                        break;
                                    // Contains is translated to LIKE '%prm%', so the match is a
                                    // substring search as the collation sees it.
                                    case ReportFilterComparison.Contains:
                                        // Substring search on the case number.
                                        q = q.Where(x => x.NUMBER.Contains(prm));
                                        break;
                                    // Rows with a NULL number fail LIKE and therefore also fail
                                    // NOT LIKE, so they never appear under NotContains.
                                    case ReportFilterComparison.NotContains:
                                        // Excludes cases whose number holds the substring.
                                        q = q.Where(x => !x.NUMBER.Contains(prm));
                                        break;
                                }

                                // The narrowed query is returned without being run; the caller's
                                // enumeration executes it.
                                return q;
                            },

                            GetSelectorExpressionCallback= (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.NUMBER)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseClaimant,
                            DisplayName = "Истец",
                            FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                            ObjectSelectorType = typeof(Dictionary_ActPers_List),
                            AllowGrouping = false,

                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The claimant filter works on T_ACT; a query of another entity
                                // type becomes null here.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast, so a parameter of any other type throws
                                // InvalidCastException instead of being ignored.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list so LINQ to SQL can send
                                // them as an IN list; an empty selection makes Equal match nothing
                                // and NotEqual match everything.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual apply to a selector field; other
                                // comparisons return the query untouched.
                                switch (comparison)
                                {
                                    // Equal keeps cases whose claimant is among the selected
                                    // people.
                                    case ReportFilterComparison.Equal:
                                        // Cases without a claimant stay out of the Equal result.
                                        q = q.Where(x => x.T_ACTPERSON_ACTs.Any(c => c.ACT_PERSON_TYPE == (long)PersonType.Claimant && c.IsIgnored == false && ids.Contains(c.ACT_PERSON.Value)));
                                        break;
                                    // NotEqual is the complement of Equal: no claimant, or one
                                    // outside the selection.
                                    case ReportFilterComparison.NotEqual:
                                        // Cases with no claimant are kept here on purpose, so
                                        // Equal plus NotEqual covers every case.
                                        q = q.Where(x => !x.T_ACTPERSON_ACTs.Any(c => c.ACT_PERSON_TYPE == (long)PersonType.Claimant && c.IsIgnored == false && ids.Contains(c.ACT_PERSON.Value)));
                                        // Each branch replaces q with the narrowed query and
                                        // leaves the switch.
                                        break;
                                }

                                // Returned without execution; the column selector is applied
                                // separately.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, IEnumerable<string>>(x => x.T_ACTPERSON_ACTs.Where(c => c.ACT_PERSON_TYPE == (long)PersonType.Claimant && c.IsIgnored == false).Select(c => c.T_ACT_PERSON.SHORT_NAME))


                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseDefendant,
                            DisplayName = "Ответчик",
                            FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                            ObjectSelectorType = typeof(Dictionary_ActPers_List),
                            AllowGrouping = false,

                            // T_ACT has no T_ACT_PERSON link; the defendants come from T_ACTPERSON_ACTs as in FieldType.CaseSearchFields.
#if false
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The defendant filter reads T_ACT_PERSON, the same link the
                                // abonent-number selector reads.
                                var q = query as IQueryable<T_ACT>;

                                // A parameter of any other type throws here.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // An empty id list makes Equal return no rows.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual are handled.
                                switch (comparison)
                                {
                                    // Equal keeps cases whose defendant is in the selection.
                                    case ReportFilterComparison.Equal:
                                        // The null check keeps cases without a defendant out of
                                        // the result.
                                        q = q.Where(x => x.T_ACT_PERSON != null && ids.Contains(x.T_ACT_PERSON.ID));
                                        break;
                                    // NotEqual is the complement of Equal.
                                    case ReportFilterComparison.NotEqual:
                                        // A case with no defendant counts as not equal.
                                        q = q.Where(x => x.T_ACT_PERSON == null || !ids.Contains(x.T_ACT_PERSON.ID));
                                        // Leaves the switch with the narrowed query.
                                        break;
                                }

                                // The query is still deferred.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_ACT_PERSON.SHORT_NAME)
#endif
                            FilterCallback = new DelegateFilter(FiledTypes[0].GetQueryable),
                            GetSelectorExpressionCallback = new DelegateGetSelectorExpression(FiledTypes[0].GetExpression)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseInterested,
                            DisplayName = "Заинтересованное лицо",
                            FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                            ObjectSelectorType = typeof(Dictionary_ActPers_List),
                            AllowGrouping = false,

                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The interested-party filter reads the case's participant links of that type.
                                var q = query as IQueryable<T_ACT>;

                                // A parameter of any other type throws.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // Ids are materialised so the IN list can be sent to SQL.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Other comparisons leave the query as is.
                                switch (comparison)
                                {
                                    // Equal keeps cases whose interested party is selected.
                                    case ReportFilterComparison.Equal:
                                        // Cases without an interested party stay out of the result.
                                        q = q.Where(x => x.T_ACTPERSON_ACTs.Any(c => c.ACT_PERSON_TYPE == (long)PersonType.Interested && c.IsIgnored == false && ids.Contains(c.ACT_PERSON.Value)));
                                        break;
                                    // NotEqual keeps cases whose interested party is missing or
                                    // not selected.
                                    case ReportFilterComparison.NotEqual:
                                        // Missing links are counted as not equal.
                                        q = q.Where(x => !x.T_ACTPERSON_ACTs.Any(c => c.ACT_PERSON_TYPE == (long)PersonType.Interested && c.IsIgnored == false && ids.Contains(c.ACT_PERSON.Value)));
                                        // Leaves the switch.
                                        break;
                                }

                                // The query is still deferred.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, IEnumerable<string>>(x => x.T_ACTPERSON_ACTs.Where(c => c.ACT_PERSON_TYPE == (long)PersonType.Interested && c.IsIgnored == false).Select(c => c.T_ACT_PERSON.SHORT_NAME))

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseThirdParty,
                            DisplayName = "Третье лицо",
                            FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                            ObjectSelectorType = typeof(Dictionary_ActPers_List),
                            AllowGrouping = false,

                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The third-party filter reads the case's participant links of that type.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast; any other parameter type throws.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual apply.
                                switch (comparison)
                                {
                                    // Equal keeps cases whose third party is selected.
                                    case ReportFilterComparison.Equal:
                                        // Cases without a third party are excluded.
                                        q = q.Where(x => x.T_ACTPERSON_ACTs.Any(c => c.ACT_PERSON_TYPE == (long)PersonType.ThirdParty && c.IsIgnored == false && ids.Contains(c.ACT_PERSON.Value)));
                                        break;
                                    // NotEqual is the complement of Equal.
                                    case ReportFilterComparison.NotEqual:
                                        // A case with no third party is kept.
                                        q = q.Where(x => !x.T_ACTPERSON_ACTs.Any(c => c.ACT_PERSON_TYPE == (long)PersonType.ThirdParty && c.IsIgnored == false && ids.Contains(c.ACT_PERSON.Value)));
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, IEnumerable<string>>(x => x.T_ACTPERSON_ACTs.Where(c => c.ACT_PERSON_TYPE == (long)PersonType.ThirdParty && c.IsIgnored == false).Select(c => c.T_ACT_PERSON.SHORT_NAME))

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseAbonentNumber,
                            DisplayName = "Номер абонента",
                            FilterParameterEditor = FilterParameterEditor.TextBox,
                            // T_ACT has no T_ACT_PERSON links; the numbers come from T_ACTPERSON_ACTs as in FieldType.CaseSearchFields.
#if false
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The abonent-number filter matches across all four person links
                                // of a case.
                                var q = query as IQueryable<T_ACT>;

                                // A hard cast: a non-string parameter throws, while null passes
                                // through.
                                var prm = (string)filterParameter;

                                // Comparisons other than the four text ones return the query
                                // unchanged.
                                switch (comparison)
                                {
                                    // Equal holds when any of the four participants carries the
                                    // number.
                                    case ReportFilterComparison.Equal:
                                        // T_ACT_PERSON is compared without a null check; in SQL a
                                        // missing link only makes that part false, but the other
                                        // three links are guarded explicitly.
                                        q = q.Where(x => x.T_ACT_PERSON.AbonentNumber == prm
                                    || (x.T_ACT_PERSON1 != null && x.T_ACT_PERSON1.AbonentNumber == prm)
                                    || (x.T_ACT_PERSON2 != null && x.T_ACT_PERSON2.AbonentNumber == prm)
                                    || (x.T_ACT_PERSON3 != null && x.T_ACT_PERSON3.AbonentNumber == prm));
                                        // Leaves the switch.
                                        break;
                                    // NotEqual requires every present participant to differ, the
                                    // negation of the Equal test.
                                    case ReportFilterComparison.NotEqual:
                                        // The same four links are joined with AND here, where
                                        // Equal uses OR.
                                        q = q.Where(x => x.T_ACT_PERSON.AbonentNumber != prm
                                    && (x.T_ACT_PERSON1 == null || x.T_ACT_PERSON1.AbonentNumber != prm)
                                    && (x.T_ACT_PERSON2 == null || x.T_ACT_PERSON2.AbonentNumber != prm)
                                    && (x.T_ACT_PERSON3 == null || x.T_ACT_PERSON3.AbonentNumber != prm));
                                        // Leaves the switch.
                                        break;
                                    // Contains is a substring match on any participant's number.
                                    case ReportFilterComparison.Contains:
                                        // One LIKE test per participant, joined with OR.
                                        q = q.Where(x => x.T_ACT_PERSON.AbonentNumber.Contains(prm)
                                    || (x.T_ACT_PERSON1 != null && x.T_ACT_PERSON1.AbonentNumber.Contains(prm))
                                    || (x.T_ACT_PERSON2 != null && x.T_ACT_PERSON2.AbonentNumber.Contains(prm))
                                    || (x.T_ACT_PERSON3 != null && x.T_ACT_PERSON3.AbonentNumber.Contains(prm)));
                                        // Leaves the switch.
                                        break;
                                    // NotContains requires no present participant's number to hold
                                    // the substring.
                                    case ReportFilterComparison.NotContains:
                                        // Negated LIKE per participant, joined with AND.
                                        q = q.Where(x => !x.T_ACT_PERSON.AbonentNumber.Contains(prm)
                                    && (x.T_ACT_PERSON1 == null || !x.T_ACT_PERSON1.AbonentNumber.Contains(prm))
                                    && (x.T_ACT_PERSON2 == null || !x.T_ACT_PERSON2.AbonentNumber.Contains(prm))
                                    && (x.T_ACT_PERSON3 == null || !x.T_ACT_PERSON3.AbonentNumber.Contains(prm)));
                                        // Leaves the switch.
                                        break;
                                }

                                // The column shows only the defendant's number, even though the
                                // filter looks at all four links.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_ACT_PERSON.AbonentNumber)
#endif
                            FilterCallback = new DelegateFilter(FiledTypes[1].GetQueryable),
                            GetSelectorExpressionCallback = new DelegateGetSelectorExpression(FiledTypes[1].GetExpression)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseJurisdiction,
                            DisplayName = "Подведомственность",
                            FilterParameterEditor = FilterParameterEditor.Autocomplete,
                            ObjectSelectorType = typeof(T_JURISDICTION),
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Jurisdiction is filtered by name, not by id, since the
                                // autocomplete editor supplies text.
                                var q = query as IQueryable<T_ACT>;

                                // The picked object gives its name; null stays null and is
                                // compared as such.
                                string prm = filterParameter?.ToString();

                                // The four text comparisons; others leave the query alone.
                                switch (comparison)
                                {
                                    // Equal is an exact match on the jurisdiction name.
                                    case ReportFilterComparison.Equal:
                                        // Cases without a jurisdiction get a NULL name in the join
                                        // and never match Equal.
                                        q = q.Where(x => x.T_JURISDICTION.NAME == prm);
                                        break;

                                    // NotEqual compares the name directly.
                                    case ReportFilterComparison.NotEqual:
                                        // Cases with a NULL jurisdiction name drop out here too,
                                        // under SQL null rules.
                                        q = q.Where(x => x.T_JURISDICTION.NAME != prm);
                                        break;

                                    // Contains is a substring match on the name.
                                    case ReportFilterComparison.Contains:
                                        // Translated to LIKE.
                                        q = q.Where(x => x.T_JURISDICTION.NAME.Contains(prm));
                                        break;

                                    // NotContains negates the substring match.
                                    case ReportFilterComparison.NotContains:
                                        // NULL names are excluded, as NOT LIKE on NULL is not
                                        // true.
                                        q = q.Where(x => !x.T_JURISDICTION.NAME.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_JURISDICTION.NAME)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseCourt,
                            DisplayName = "Наименование суда",
                            FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                            ObjectSelectorType = typeof(Dictionary_Court_List),
                            // T_ACT has no T_COURT; the court of the latest instance is used as in FieldType.CaseSearchFields.
#if false
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The court filter works by id, so renamed courts still match.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast to the selector parameter.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected court ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // Equal keeps cases heard in one of the selected courts.
                                    case ReportFilterComparison.Equal:
                                        // The null check excludes cases with no court.
                                        q = q.Where(x => x.T_COURT != null && ids.Contains(x.T_COURT.ID));
                                        break;
                                    // NotEqual keeps cases with no court or a court outside the
                                    // selection.
                                    case ReportFilterComparison.NotEqual:
                                        // A missing court counts as not equal.
                                        q = q.Where(x => x.T_COURT == null || !ids.Contains(x.T_COURT.ID));
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_COURT.FullName)
#endif
                            FilterCallback = new DelegateFilter(FiledTypes[3].GetQueryable),
                            GetSelectorExpressionCallback = new DelegateGetSelectorExpression(FiledTypes[3].GetExpression)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseOurStatus,
                            DisplayName = "Наш статус в деле",
                            FilterParameterEditor = FilterParameterEditor.Autocomplete,
                            ObjectSelectorType = typeof(T_MINISTRY_STATUS),
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Our status in the case is matched by name from the autocomplete
                                // text.
                                var q = query as IQueryable<T_ACT>;

                                // The picked object gives its name.
                                string prm = filterParameter?.ToString();

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact name match.
                                    case ReportFilterComparison.Equal:
                                        // Cases with no status never match.
                                        q = q.Where(x => x.T_MINISTRY_STATUS.NAME == prm);
                                        break;

                                    // Name differs.
                                    case ReportFilterComparison.NotEqual:
                                        // NULL status names are dropped under SQL null rules.
                                        q = q.Where(x => x.T_MINISTRY_STATUS.NAME != prm);
                                        break;

                                    // Substring match.
                                    case ReportFilterComparison.Contains:
                                        // Translated to LIKE.
                                        q = q.Where(x => x.T_MINISTRY_STATUS.NAME.Contains(prm));
                                        break;

                                    // Negated substring match.
                                    case ReportFilterComparison.NotContains:
                                        // NULL names drop out.
                                        q = q.Where(x => !x.T_MINISTRY_STATUS.NAME.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_MINISTRY_STATUS.NAME)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseDisput,
                            DisplayName = "Вид спора",
                            FilterParameterEditor = FilterParameterEditor.Autocomplete,
                            ObjectSelectorType = typeof(T_DISPUT),
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The dispute type is matched by name.
                                var q = query as IQueryable<T_ACT>;

                                // The picked object gives its name.
                                string prm = filterParameter?.ToString();

                                // Other comparisons leave the query unchanged.
                                switch (comparison)
                                {
                                    // Exact name match.
                                    case ReportFilterComparison.Equal:
                                        // Cases with no dispute type never match.
                                        q = q.Where(x => x.T_DISPUT.NAME == prm);
                                        break;

                                    // Name differs.
                                    case ReportFilterComparison.NotEqual:
                                        // NULL names drop out.
                                        q = q.Where(x => x.T_DISPUT.NAME != prm);
                                        break;

                                    // Substring match.
                                    case ReportFilterComparison.Contains:
                                        // LIKE on the name.
                                        q = q.Where(x => x.T_DISPUT.NAME.Contains(prm));
                                        break;

                                    // Negated substring match.
                                    case ReportFilterComparison.NotContains:
                                        // NULL names drop out.
                                        q = q.Where(x => !x.T_DISPUT.NAME.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_DISPUT.NAME)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseActIssue,
                            DisplayName = "Предмет спора",
                            FilterParameterEditor = FilterParameterEditor.Autocomplete,
                            ObjectSelectorType = typeof(T_ACT_ISSUE),
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The subject of the dispute is matched by its Name column.
                                var q = query as IQueryable<T_ACT>;

                                // The picked object gives its name.
                                string prm = filterParameter?.ToString();

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Cases with no issue never match.
                                        q = q.Where(x => x.T_ACT_ISSUE.Name == prm);
                                        break;

                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULL names drop out.
                                        q = q.Where(x => x.T_ACT_ISSUE.Name != prm);
                                        break;

                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE on the name.
                                        q = q.Where(x => x.T_ACT_ISSUE.Name.Contains(prm));
                                        break;

                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULL names drop out.
                                        q = q.Where(x => !x.T_ACT_ISSUE.Name.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_ACT_ISSUE.Name)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseActStatus,
                            DisplayName = "Текущая стадия",
                            FilterParameterEditor = FilterParameterEditor.Autocomplete,
                            ObjectSelectorType = typeof(T_ACT_STATUS),
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The current stage is matched by name.
                                var q = query as IQueryable<T_ACT>;

                                // The picked object gives its name.
                                string prm = filterParameter?.ToString();

                                // Other comparisons leave the query unchanged.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Cases with no stage never match.
                                        q = q.Where(x => x.T_ACT_STATUS.NAME == prm);
                                        break;

                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULL names drop out.
                                        q = q.Where(x => x.T_ACT_STATUS.NAME != prm);
                                        break;

                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE on the name.
                                        q = q.Where(x => x.T_ACT_STATUS.NAME.Contains(prm));
                                        break;

                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULL names drop out.
                                        q = q.Where(x => !x.T_ACT_STATUS.NAME.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_ACT_STATUS.NAME)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseDemand,
                            DisplayName = "Предмет требований",
                            FilterParameterEditor = FilterParameterEditor.TextBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A free-text field on the case itself, with no join.
                                var q = query as IQueryable<T_ACT>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Full-text equality with the stored demand.
                                        q = q.Where(x => x.DEMAND == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // Rows with a NULL demand drop out.
                                        q = q.Where(x => x.DEMAND != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE on the demand.
                                        q = q.Where(x => x.DEMAND.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULL demands drop out.
                                        q = q.Where(x => !x.DEMAND.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.DEMAND)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseImpactAssessment,
                            DisplayName = "Оценка последствий",
                            FilterParameterEditor = FilterParameterEditor.TextBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A free-text field on the case itself.
                                var q = query as IQueryable<T_ACT>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality with the stored text.
                                        q = q.Where(x => x.ImpactAssessment == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULL values drop out.
                                        q = q.Where(x => x.ImpactAssessment != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE on the text.
                                        q = q.Where(x => x.ImpactAssessment.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULL values drop out.
                                        q = q.Where(x => !x.ImpactAssessment.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.ImpactAssessment)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseComment,
                            DisplayName = "Комментарий",
                            FilterParameterEditor = FilterParameterEditor.TextBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A free-text comment on the case.
                                var q = query as IQueryable<T_ACT>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality with the stored comment.
                                        q = q.Where(x => x.Comment == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULL comments drop out.
                                        q = q.Where(x => x.Comment != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE on the comment.
                                        q = q.Where(x => x.Comment.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULL comments drop out.
                                        q = q.Where(x => !x.Comment.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.Comment)

                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseCost,
                            DisplayName = "Цена иска",
                            FilterParameterEditor = FilterParameterEditor.CurrencyBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A money field; the editor supplies a from/to pair.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast, so any other parameter type throws.
                                var p = (CostFilterParameter)filterParameter;

                                // Contains-style comparisons do not apply to money and leave the
                                // query unchanged.
                                switch (comparison)
                                {
                                    // Equal needs the price to match both bounds, so it finds rows
                                    // only when FromSum equals ToSum; e.g. 100/100 keeps prices of
                                    // 100, while 100/200 keeps none.
                                    case ReportFilterComparison.Equal:
                                        // Both bounds are compared.
                                        q = q.Where(x => x.PRICE == p.FromSum && x.PRICE == p.ToSum);
                                        break;

                                    // NotEqual is the exact negation of Equal: it keeps a row
                                    // unless the price equals both bounds.
                                    case ReportFilterComparison.NotEqual:
                                        // Joined with OR, unlike the && used for the other money
                                        // fields.
                                        q = q.Where(x => x.PRICE != p.FromSum || x.PRICE != p.ToSum);
                                        break;

                                    // Only FromSum is used.
                                    case ReportFilterComparison.GreaterThanOrEqual:
                                        // Inclusive lower bound.
                                        q = q.Where(x => x.PRICE >= p.FromSum);
                                        break;

                                    // Only ToSum is used.
                                    case ReportFilterComparison.LessThanOrEqual:
                                        // Inclusive upper bound.
                                        q = q.Where(x => x.PRICE <= p.ToSum);
                                        break;

                                    // Between is inclusive at both ends; e.g. 100..200 keeps 100,
                                    // 150 and 200.
                                    case ReportFilterComparison.Between:
                                        // A NULL price fails both tests and is excluded.
                                        q = q.Where(x => x.PRICE >= p.FromSum && x.PRICE <= p.ToSum);
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            }

                            ,
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, decimal?>(x => x.PRICE)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseActualCost,
                            DisplayName = "Актуальная стоимость",
                            FilterParameterEditor = FilterParameterEditor.CurrencyBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A money field; the editor supplies a from/to pair.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast.
                                var p = (CostFilterParameter)filterParameter;

                                // Only money comparisons are handled.
                                switch (comparison)
                                {
                                    // Equal requires FromSum == ToSum to find anything.
                                    case ReportFilterComparison.Equal:
                                        // Both bounds are compared.
                                        q = q.Where(x => x.ACTUAL_PRICE == p.FromSum && x.ACTUAL_PRICE == p.ToSum);
                                        break;

                                    // NotEqual keeps a value only if it differs from both bounds,
                                    // so 100/200 drops 100 and 200 and keeps 150.
                                    case ReportFilterComparison.NotEqual:
                                        // Joined with AND, not OR.
                                        q = q.Where(x => x.ACTUAL_PRICE != p.FromSum && x.ACTUAL_PRICE != p.ToSum);
                                        break;

                                    // Lower bound only.
                                    case ReportFilterComparison.GreaterThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.ACTUAL_PRICE >= p.FromSum);
                                        break;

                                    // Upper bound only.
                                    case ReportFilterComparison.LessThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.ACTUAL_PRICE <= p.ToSum);
                                        break;

                                    // Inclusive at both ends.
                                    case ReportFilterComparison.Between:
                                        // NULL values are excluded.
                                        q = q.Where(x => x.ACTUAL_PRICE >= p.FromSum && x.ACTUAL_PRICE <= p.ToSum);
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, decimal?>(x => x.ACTUAL_PRICE)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseDamageCost,
                            DisplayName = "Штрафные санкции",
                            FilterParameterEditor = FilterParameterEditor.CurrencyBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A money field for penalties.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast.
                                var p = (CostFilterParameter)filterParameter;

                                // Only money comparisons.
                                switch (comparison)
                                {
                                    // Equal requires equal bounds to match.
                                    case ReportFilterComparison.Equal:
                                        // Both bounds are compared.
                                        q = q.Where(x => x.DAMAGE == p.FromSum && x.DAMAGE == p.ToSum);
                                        break;

                                    // NotEqual drops values equal to either bound.
                                    case ReportFilterComparison.NotEqual:
                                        // Joined with AND.
                                        q = q.Where(x => x.DAMAGE != p.FromSum && x.DAMAGE != p.ToSum);
                                        break;

                                    // Lower bound.
                                    case ReportFilterComparison.GreaterThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.DAMAGE >= p.FromSum);
                                        break;

                                    // Upper bound.
                                    case ReportFilterComparison.LessThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.DAMAGE <= p.ToSum);
                                        break;

                                    // Inclusive range.
                                    case ReportFilterComparison.Between:
                                        // NULLs are excluded.
                                        q = q.Where(x => x.DAMAGE >= p.FromSum && x.DAMAGE <= p.ToSum);
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, decimal?>(x => x.DAMAGE)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseStartDate,
                            DisplayName = "Дата поступления иска в суд",
                            FilterParameterEditor = FilterParameterEditor.DatePicker,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Date fields take a relative-date model that GetDateTime turns
                                // into a [start, end] window.
                                var q = query as IQueryable<T_ACT>;

                                // Any other parameter type becomes null, and the query is then
                                // returned unfiltered.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // Without a date parameter no filter is applied at all.
                                if (prm != null)
                                {
                                    // Both bounds are nullable; a null bound makes every
                                    // comparison against it false in SQL, so no rows match.
                                    DateTime? start = null, end = null;
                                    // GetDateTime fills the window; e.g. a single-day value would
                                    // be expected to give that day's start and end.
                                    GetDateTime(prm, out start, out end);

                                    // Contains-style comparisons are ignored for dates.
                                    switch (comparison)
                                    {
                                        // Equal means inside the window, both ends included.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive at both ends.
                                            q = q.Where(x => x.DT_SRC_DOC >= start && x.DT_SRC_DOC <= end);
                                            break;
                                        // NotEqual means outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULL dates are neither inside nor outside, so they
                                            // drop out of both results.
                                            q = q.Where(x => x.DT_SRC_DOC < start || x.DT_SRC_DOC > end);
                                            break;
                                        // Before the window: compared with start.
                                        case ReportFilterComparison.LessThan:
                                            // Strictly earlier.
                                            q = q.Where(x => x.DT_SRC_DOC < start);
                                            break;
                                        // After the window: compared with end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strictly later.
                                            q = q.Where(x => x.DT_SRC_DOC > end);
                                            break;
                                        // Up to and including the window: compared with end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive upper bound.
                                            q = q.Where(x => x.DT_SRC_DOC <= end);
                                            break;
                                        // From the window on: compared with start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive lower bound.
                                            q = q.Where(x => x.DT_SRC_DOC >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, DateTime?>(x => x.DT_SRC_DOC)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseResolutionDate,
                            DisplayName = "Дата решения",
                            FilterParameterEditor = FilterParameterEditor.DatePicker,
                            
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic, on the decision date.
                                var q = query as IQueryable<T_ACT>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds filled by GetDateTime.
                                    DateTime? start = null, end = null;
                                    // Fills start and end.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_RESOLUTION >= start && x.DT_RESOLUTION <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULL dates drop out.
                                            q = q.Where(x => x.DT_RESOLUTION < start || x.DT_RESOLUTION > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.DT_RESOLUTION < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.DT_RESOLUTION > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_RESOLUTION <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_RESOLUTION >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, DateTime?>(x => x.DT_RESOLUTION)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseAppealDeadlineDate,
                            DisplayName = "Срок обжалования истекает",
                            FilterParameterEditor = FilterParameterEditor.DatePicker,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic, on the appeal deadline.
                                var q = query as IQueryable<T_ACT>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.AppealDeadlineDate >= start && x.AppealDeadlineDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULL deadlines drop out.
                                            q = q.Where(x => x.AppealDeadlineDate < start || x.AppealDeadlineDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.AppealDeadlineDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.AppealDeadlineDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.AppealDeadlineDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.AppealDeadlineDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, DateTime?>(x => x.AppealDeadlineDate)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseForceDate,
                            DisplayName = "Решение вступает в силу",
                            FilterParameterEditor = FilterParameterEditor.DatePicker,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic, on DT_START.
                                var q = query as IQueryable<T_ACT>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_START >= start && x.DT_START <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.DT_START < start || x.DT_START > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.DT_START < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.DT_START > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_START <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_START >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, DateTime?>(x => x.DT_START)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseClosedDate,
                            DisplayName = "Производство по делу закончено",
                            FilterParameterEditor = FilterParameterEditor.DatePicker,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic, on DT_END.
                                var q = query as IQueryable<T_ACT>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_END >= start && x.DT_END <= end);
                                            break;
                                        // Outside the window, with the two tests in the reverse
                                        // order; the result is the same.
                                        case ReportFilterComparison.NotEqual:
                                            // NULL end dates drop out.
                                            q = q.Where(x => x.DT_END > end || x.DT_END < start);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.DT_END < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.DT_END > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_END <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.DT_END >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, DateTime?>(x => x.DT_END)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseNextSessionDate,
                            DisplayName = "Дата следующего заседания",
                            FilterParameterEditor = FilterParameterEditor.DatePicker,
                            // T_ACT has no T_ACT_TIMETABLE; the upcoming session is read from the chronology as in FieldType.CaseFields.
#if false
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Matches on any timetable entry of the case, not only the next
                                // one shown in the column.
                                var q = query as IQueryable<T_ACT>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Every branch also keeps cases that have an entry with no
                                    // start date, whatever the comparison.
                                    switch (comparison)
                                    {
                                        // Any session inside the window, or any undated session.
                                        case ReportFilterComparison.Equal:
                                            // Any() over the child rows becomes EXISTS in SQL.
                                            q = q.Where(x => (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN >= start && y.DT_BEGIN <= end).Any())
                                            || (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN == null).Any()));
                                            // Leaves the switch.
                                            break;

                                        // Any session outside the window, so a case with sessions
                                        // both inside and outside matches both Equal and NotEqual.
                                        case ReportFilterComparison.NotEqual:
                                            // EXISTS per condition.
                                            q = q.Where(x => (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN < start || y.DT_BEGIN > end).Any())
                                            || (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN == null).Any()));
                                            // Leaves the switch.
                                            break;
                                            
                                        // Any session before start.
                                        case ReportFilterComparison.LessThan:
                                            // Undated sessions also match.
                                            q = q.Where(x => (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN < start).Any())
                                            || (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN == null).Any()));
                                            // Leaves the switch.
                                            break;
                                            
                                        // Any session after end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Undated sessions also match.
                                            q = q.Where(x => (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN > end).Any())
                                            || (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN == null).Any()));
                                            // Leaves the switch.
                                            break;
                                            
                                        // Any session up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Undated sessions also match.
                                            q = q.Where(x => (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN <= end).Any())
                                            || (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN == null).Any()));
                                            // Leaves the switch.
                                            break;
                                            
                                        // Any session from start on.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Undated sessions also match.
                                            q = q.Where(x => (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN >= start).Any())
                                            || (x.T_ACT_TIMETABLE != null && x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN == null).Any()));
                                            // Leaves the switch.
                                            break;
                                    }
                                }

                                // Returns the deferred query; the column separately shows the
                                // earliest session after General.Now.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, DateTime?>(x => ((DateTime?)x.T_ACT_TIMETABLE.Where(y => y.DT_BEGIN > General.Now).OrderBy(y => y.DT_BEGIN).Select(y => y.DT_BEGIN).FirstOrDefault()))
#endif
                            FilterCallback = UpcomingSessionDate_Condition,
                            GetSelectorExpressionCallback = UpcomingSessionDate_Emit
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseMajorSetDate,
                            DisplayName = "Дата назначения ответственного исполнителя",
                            FilterParameterEditor = FilterParameterEditor.DatePicker,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic, on the date the main executor was set.
                                var q = query as IQueryable<T_ACT>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.MajorExecutorSetDateTime >= start && x.MajorExecutorSetDateTime <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.MajorExecutorSetDateTime < start || x.MajorExecutorSetDateTime > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.MajorExecutorSetDateTime < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.MajorExecutorSetDateTime > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.MajorExecutorSetDateTime <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.MajorExecutorSetDateTime >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, DateTime?>(x => x.MajorExecutorSetDateTime)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseMeasures,
                            DisplayName = "Описание мер",
                            FilterParameterEditor = FilterParameterEditor.TextBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A free-text description of measures.
                                var q = query as IQueryable<T_ACT>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality with the stored text.
                                        q = q.Where(x => x.MeasureDescription == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.MeasureDescription != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.MeasureDescription.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.MeasureDescription.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.MeasureDescription)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseCounterCaseNumber,
                            DisplayName = "Номер встречного иска",
                                FilterParameterEditor = FilterParameterEditor.TextBox,
                                FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                                {
                                    // The counterclaim number, stored on the case itself.
                                    var q = query as IQueryable<T_ACT>;

                                    // Any non-string parameter becomes null.
                                    string prm = filterParameter as string;

                                    // The four text comparisons.
                                    switch (comparison)
                                    {
                                        // Exact match.
                                        case ReportFilterComparison.Equal:
                                            // Equality with the stored number.
                                            q = q.Where(x => x.CounterClaimCaseNumber == prm);
                                            break;
                                        // Not equal.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out, so cases without a counterclaim are
                                            // not returned.
                                            q = q.Where(x => x.CounterClaimCaseNumber != prm);
                                            break;
                                        // Substring.
                                        case ReportFilterComparison.Contains:
                                            // LIKE.
                                            q = q.Where(x => x.CounterClaimCaseNumber.Contains(prm));
                                            break;
                                        // Negated substring.
                                        case ReportFilterComparison.NotContains:
                                            // NULLs drop out.
                                            q = q.Where(x => !x.CounterClaimCaseNumber.Contains(prm));
                                            break;
                                    }

                                    // Returns the deferred query.
                                    return q;
                                },
                                GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.CounterClaimCaseNumber)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseCounterCaseStartDate,
                            DisplayName = "Дата открытия встречного иска",
                            FilterParameterEditor = FilterParameterEditor.DatePicker,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic, on the counterclaim date.
                                var q = query as IQueryable<T_ACT>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.CounterClaimCaseDate >= start && x.CounterClaimCaseDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.CounterClaimCaseDate < start || x.CounterClaimCaseDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.CounterClaimCaseDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.CounterClaimCaseDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.CounterClaimCaseDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.CounterClaimCaseDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, DateTime?>(x => x.CounterClaimCaseDate)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseCounterCaseSum,
                            DisplayName = "Сумма встречного иска",
                            FilterParameterEditor = FilterParameterEditor.CurrencyBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A money field for the counterclaim.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast.
                                var p = (CostFilterParameter)filterParameter;

                                // Only money comparisons.
                                switch (comparison)
                                {
                                    // Equal requires equal bounds.
                                    case ReportFilterComparison.Equal:
                                        // Both bounds are compared.
                                        q = q.Where(x => x.CounterClaimSum == p.FromSum && x.CounterClaimSum == p.ToSum);
                                        break;

                                    // The exact negation of Equal, joined with OR as for the claim
                                    // price.
                                    case ReportFilterComparison.NotEqual:
                                        // Keeps every row unless it equals both bounds.
                                        q = q.Where(x => x.CounterClaimSum != p.FromSum || x.CounterClaimSum != p.ToSum);
                                        break;

                                    // Lower bound.
                                    case ReportFilterComparison.GreaterThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.CounterClaimSum >= p.FromSum);
                                        break;

                                    // Upper bound.
                                    case ReportFilterComparison.LessThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.CounterClaimSum <= p.ToSum);
                                        break;

                                    // Inclusive range.
                                    case ReportFilterComparison.Between:
                                        // NULLs are excluded.
                                        q = q.Where(x => x.CounterClaimSum >= p.FromSum && x.CounterClaimSum <= p.ToSum);
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, decimal?>(x => x.CounterClaimSum)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseMeasuresComment,
                            DisplayName = "Комментарии к встречным мерам",
                            FilterParameterEditor = FilterParameterEditor.TextBox,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A free-text counterclaim comment.
                                var q = query as IQueryable<T_ACT>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.CounterClaimComment == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.CounterClaimComment != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.CounterClaimComment.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.CounterClaimComment.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.CounterClaimComment)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseMajorExecutor,
                            DisplayName = "Ответственный исполнитель",
                            FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                            ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
                            ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The main executor is matched by employee id.
                                var q = query as IQueryable<T_ACT>;

                                // An "as" cast, so a wrong parameter type becomes null and the
                                // next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // An if chain in place of a switch; the behaviour is the same.
                                if (comparison == ReportFilterComparison.Equal)
                                {
                                    // The null check excludes cases with no main executor.
                                    q = q.Where(x => x.T_MINISTRY_EMPLOYEE != null && ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
                                }
                                else if (comparison == ReportFilterComparison.NotEqual)
                                {
                                    // A missing main executor counts as not equal.
                                    q = q.Where(x => x.T_MINISTRY_EMPLOYEE == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = MinistryEmployee_Emit
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseOrganization,
                            DisplayName = "Организация",
                            FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                            ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
                            ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ORGANIZATIONS,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A case belongs to a selected organisation if its own department,
                                // or one of that department's ancestors, is selected.
                                var q = query as IQueryable<T_ACT>;

                                // A wrong parameter type becomes null and the next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Equal walks the parent chain a fixed number of levels, so a
                                // deeper ancestor is never matched.
                                if (comparison == ReportFilterComparison.Equal)
                                {
                                    // The case's own department is tried up to four levels up;
                                    // only when it has none is the main executor's department
                                    // tried, up to seven levels up.
                                    q = q.Where(x => (x.T_MINISTRY_DEPARTMENT != null
                                    && (
                                    ids.Contains(x.T_MINISTRY_DEPARTMENT.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )) || (x.T_MINISTRY_DEPARTMENT == null && x.T_MINISTRY_EMPLOYEE != null
                                    && (
                                    ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.ID)
                                    || ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )));
                                }
                                else if (comparison == ReportFilterComparison.NotEqual)
                                {
                                    // NotEqual mirrors Equal with a null check at each level, so a
                                    // chain that ends early counts as not selected.
                                    q = q.Where(x => (x.T_MINISTRY_DEPARTMENT == null
                                    && (
                                    x.T_MINISTRY_EMPLOYEE == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.ID)
                                    ) && (
                                    x.T_MINISTRY_EMPLOYEE == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
                                    ) && (
                                    x.T_MINISTRY_EMPLOYEE == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    ) && (
                                    x.T_MINISTRY_EMPLOYEE == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    ) && (
                                    x.T_MINISTRY_EMPLOYEE == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    ) && (
                                    x.T_MINISTRY_EMPLOYEE == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    ) && (
                                    x.T_MINISTRY_EMPLOYEE == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    ) && (
                                    x.T_MINISTRY_EMPLOYEE == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )) || (x.T_MINISTRY_DEPARTMENT != null && !ids.Contains(x.T_MINISTRY_DEPARTMENT.ID)
                                    && (x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID))
                                    && (x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID))
                                    && (x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID))
                                    && (x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1 == null || !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID))
                                    ));
                                }

                                // Returns the deferred query; the column shows only the case's own
                                // department name.
                                return q;
                            },

                            GetSelectorExpressionCallback= (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_MINISTRY_DEPARTMENT.NAME)
                        },

                        new FieldType()
                        {
                            FilterTypeEnum = FieldTypeEnum.CaseDepartment,
                            DisplayName = "Подразделение отв. исполнителя",
                            FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                            ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
                            ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.DEPARTMENTS,
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The department of the main executor, matched by id.
                                var q = query as IQueryable<T_ACT>;

                                // A wrong parameter type becomes null and the next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                if (comparison == ReportFilterComparison.Equal)
                                {
                                    // Only the executor's own department is checked, with no
                                    // ancestors.
                                    q = q.Where(x => x.T_MINISTRY_EMPLOYEE != null && ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.ID));
            }
            else if (comparison == ReportFilterComparison.NotEqual)
            {
                // A case without a main executor counts as not equal.
                q = q.Where(x => x.T_MINISTRY_EMPLOYEE == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.ID));
            }

            // Returns the deferred query.
            return q;
        },
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.NAME)
        },

        new FieldType()
{
FilterTypeEnum = FieldTypeEnum.CaseExecutor,
DisplayName = "Исполнители",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
AllowGrouping = false,

                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Matches the case's executor link rows (T_MINEMPLOYEE_ACTs of the
                                // executor type).
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // At least one link row points to a selected employee.
                                    case ReportFilterComparison.Equal:
                                        // Count > 0 is sent to SQL as a subquery count.
                                        q = q.Where(x => x.T_MINEMPLOYEE_ACTs.Count(y => y.MINEMPLOYEE_TYPE == (int)EmployeeType.Executor && ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) > 0);
                                        break;
                                    // No link row points to a selected employee.
                                    case ReportFilterComparison.NotEqual:
                                        // A case with no executors counts as not equal.
                                        q = q.Where(x => x.T_MINEMPLOYEE_ACTs.Count(y => y.MINEMPLOYEE_TYPE == (int)EmployeeType.Executor && ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) == 0);
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, IEnumerable<EmployeeStruct>>(x => x.T_MINEMPLOYEE_ACTs.Where(y => y.MINEMPLOYEE_TYPE == (int)EmployeeType.Executor).Select(y => new EmployeeStruct() { Surname = y.T_MINISTRY_EMPLOYEE.SURNAME, Name = y.T_MINISTRY_EMPLOYEE.NAME, Patronymic = y.T_MINISTRY_EMPLOYEE.PATRONYMIC }))
},

                        new FieldType()
{
FilterTypeEnum = FieldTypeEnum.CaseCoexecutor,
DisplayName = "Соисполнители",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES,
AllowGrouping = false,

                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The co-executors of the case (T_MINEMPLOYEE_ACTs of the
                                // co-executor type), matched by employee id.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // At least one group member is selected.
                                    case ReportFilterComparison.Equal:
                                        // A subquery count.
                                        q = q.Where(x => x.T_MINEMPLOYEE_ACTs.Count(y => y.MINEMPLOYEE_TYPE == (int)EmployeeType.CoExecutor && ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) > 0);
                                        break;
                                    // No group member is selected.
                                    case ReportFilterComparison.NotEqual:
                                        // A case with no group counts as not equal.
                                        q = q.Where(x => x.T_MINEMPLOYEE_ACTs.Count(y => y.MINEMPLOYEE_TYPE == (int)EmployeeType.CoExecutor && ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) == 0);
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, IEnumerable<EmployeeStruct>>(x => x.T_MINEMPLOYEE_ACTs.Where(y => y.MINEMPLOYEE_TYPE == (int)EmployeeType.CoExecutor).Select(y => new EmployeeStruct() { Surname = y.T_MINISTRY_EMPLOYEE.SURNAME, Name = y.T_MINISTRY_EMPLOYEE.NAME, Patronymic = y.T_MINISTRY_EMPLOYEE.PATRONYMIC }))
},

                        new FieldType()
{
FilterTypeEnum = FieldTypeEnum.CaseParticipantGroup,
DisplayName = "Группа участника дела",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_ActPers_List),
ObjectSelectorParam1 = Dictionary_ActPers_List.ActPersonViewMode.Groups,

                            // T_ACT has no T_ACT_PERS_GROUP; the participants' groups are used as in FieldType.ObjectSelector.
#if false
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The participant group of the case, matched by id.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // The group is among the selected ones.
                                    case ReportFilterComparison.Equal:
                                        // The null check excludes cases without a group.
                                        q = q.Where(x => x.T_ACT_PERS_GROUP != null && ids.Contains(x.T_ACT_PERS_GROUP.ID));
                                        break;
                                    // No group, or an unselected one.
                                    case ReportFilterComparison.NotEqual:
                                        // A missing group counts as not equal.
                                        q = q.Where(x => x.T_ACT_PERS_GROUP == null || !ids.Contains(x.T_ACT_PERS_GROUP.ID));
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_ACT, string>(x => x.T_ACT_PERS_GROUP.NAME)
#endif
                            FilterCallback = ObjectSelector.FilterSides.FilterCallback,
                            GetSelectorExpressionCallback = ObjectSelector.ReportField_Present
},

                        new FieldType()
{
FilterTypeEnum = FieldTypeEnum.CasePaymentsBalance,
DisplayName = "Баланс по платежам",
FilterParameterEditor = FilterParameterEditor.DecimalBox,
                            // T_ACT has no PaymentSum; the balance is summed from T_PAYMENTs as in FieldType.CasePaymentSum and FieldType.ClaimFields.
#if false
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A money field for the payment balance.
                                var q = query as IQueryable<T_ACT>;

                                // A direct cast.
                                var p = (CostFilterParameter)filterParameter;

                                // Only money comparisons.
                                switch (comparison)
                                {
                                    // Equal requires equal bounds.
                                    case ReportFilterComparison.Equal:
                                        // Both bounds are compared.
                                        q = q.Where(x => x.PaymentSum == p.FromSum && x.PaymentSum == p.ToSum);
                                        break;

                                    // NotEqual drops values equal to either bound.
                                    case ReportFilterComparison.NotEqual:
                                        // Joined with AND.
                                        q = q.Where(x => x.PaymentSum != p.FromSum && x.PaymentSum != p.ToSum);
                                        break;

                                    // Lower bound.
                                    case ReportFilterComparison.GreaterThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.PaymentSum >= p.FromSum);
                                        break;

                                    // Upper bound.
                                    case ReportFilterComparison.LessThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.PaymentSum <= p.ToSum);
                                        break;

                                    // Inclusive range.
                                    case ReportFilterComparison.Between:
                                        // NULLs are excluded.
                                        q = q.Where(x => x.PaymentSum >= p.FromSum && x.PaymentSum <= p.ToSum);
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr((T_ACT x) => x.PaymentSum)
#endif
                            FilterCallback = new PaymentSumFilter().Apply,
                            GetSelectorExpressionCallback = Get_PaymentsSumRemaining
}

}
},
#endregion

                #region PreTrial

                {
ReportType.Claims,

                    new List<FieldType>
{
new FieldType()
{
// Pre-trial fields filter T_CLAIM, so the PreTrial report's base query must have that element
// type.
FilterTypeEnum = FieldTypeEnum.ClaimOutgoingNumber,
DisplayName = "Исходящий номер",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A query of another type becomes null here.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality with the claim number.
                                        q = q.Where(x => x.ClaimNumber == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.ClaimNumber != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.ClaimNumber.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.ClaimNumber.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.ClaimNumber)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimRegistrationDate,
DisplayName = "Дата регистрации",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic, on the claim date.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.ClaimDate >= start && x.ClaimDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.ClaimDate < start || x.ClaimDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.ClaimDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.ClaimDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.ClaimDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.ClaimDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, DateTime?>(x => x.ClaimDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimBasicRequirements,
DisplayName = "Основные требования",
FilterParameterEditor = FilterParameterEditor.MultilineTextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Multiline text, compared the same way as single-line text.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match, line breaks included.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.BasicRequirements == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.BasicRequirements != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.BasicRequirements.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.BasicRequirements.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.BasicRequirements)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimFeeSum,
DisplayName = "Сумма неустойки",
FilterParameterEditor = FilterParameterEditor.CurrencyBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A money field for the penalty sum.
                                var q = query as IQueryable<T_CLAIM>;

                                // A direct cast.
                                var p = (CostFilterParameter)filterParameter;

                                // Only money comparisons.
                                switch (comparison)
                                {
                                    // Equal requires equal bounds.
                                    case ReportFilterComparison.Equal:
                                        // Both bounds are compared.
                                        q = q.Where(x => x.FeeSum == p.FromSum && x.FeeSum == p.ToSum);
                                        break;

                                    // Drops values equal to either bound.
                                    case ReportFilterComparison.NotEqual:
                                        // Joined with AND.
                                        q = q.Where(x => x.FeeSum != p.FromSum && x.FeeSum != p.ToSum);
                                        break;

                                    // Lower bound.
                                    case ReportFilterComparison.GreaterThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.FeeSum >= p.FromSum);
                                        break;

                                    // Upper bound.
                                    case ReportFilterComparison.LessThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.FeeSum <= p.ToSum);
                                        break;

                                    // Inclusive range.
                                    case ReportFilterComparison.Between:
                                        // NULLs are excluded.
                                        q = q.Where(x => x.FeeSum >= p.FromSum && x.FeeSum <= p.ToSum);
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, decimal?>(x => x.FeeSum)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimOtherRequirements,
DisplayName = "Иные требования",
FilterParameterEditor = FilterParameterEditor.MultilineTextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Multiline text.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.OtherRequirements == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.OtherRequirements != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.OtherRequirements.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.OtherRequirements.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.OtherRequirements)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimFeeMemorandumNumber,
DisplayName = "Расчёт неустойки: Номер служебной записки",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Plain text.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.FeeMemorandumNumber == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.FeeMemorandumNumber != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.FeeMemorandumNumber.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.FeeMemorandumNumber.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.FeeMemorandumNumber)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimFeeMemorandumDate,
DisplayName = "Расчёт неустойки: Дата служебной записки",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.FeeMemorandumDate >= start && x.FeeMemorandumDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.FeeMemorandumDate < start || x.FeeMemorandumDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.FeeMemorandumDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.FeeMemorandumDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.FeeMemorandumDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.FeeMemorandumDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, DateTime?>(x => x.FeeMemorandumDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimWhereSent,
DisplayName = "Расчёт неустойки: Куда отправлен запрос",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Plain text.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.WhereSent == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.WhereSent != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.WhereSent.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.WhereSent.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.WhereSent)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimPaidDocumentNumber,
DisplayName = "Оплачено: Номер документа об оплате",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Plain text.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.PaidDocumentNumber == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.PaidDocumentNumber != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.PaidDocumentNumber.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.PaidDocumentNumber.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.PaidDocumentNumber)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimPaidDate,
DisplayName = "Оплачено: Дата документа об оплате",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.PaidDate >= start && x.PaidDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.PaidDate < start || x.PaidDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.PaidDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.PaidDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.PaidDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.PaidDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, DateTime?>(x => x.PaidDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimPaidSum,
DisplayName = "Оплачено: Сумма оплаты",
FilterParameterEditor = FilterParameterEditor.CurrencyBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A money field.
                                var q = query as IQueryable<T_CLAIM>;

                                // A direct cast.
                                var p = (CostFilterParameter)filterParameter;

                                // Only money comparisons.
                                switch (comparison)
                                {
                                    // Equal requires equal bounds.
                                    case ReportFilterComparison.Equal:
                                        // Both bounds are compared.
                                        q = q.Where(x => x.PaidSum == p.FromSum && x.PaidSum == p.ToSum);
                                        break;

                                    // Drops values equal to either bound.
                                    case ReportFilterComparison.NotEqual:
                                        // Joined with AND.
                                        q = q.Where(x => x.PaidSum != p.FromSum && x.PaidSum != p.ToSum);
                                        break;

                                    // Lower bound.
                                    case ReportFilterComparison.GreaterThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.PaidSum >= p.FromSum);
                                        break;

                                    // Upper bound.
                                    case ReportFilterComparison.LessThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.PaidSum <= p.ToSum);
                                        break;

                                    // Inclusive range.
                                    case ReportFilterComparison.Between:
                                        // NULLs are excluded.
                                        q = q.Where(x => x.PaidSum >= p.FromSum && x.PaidSum <= p.ToSum);
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, decimal?>(x => x.PaidSum)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimStage,
DisplayName = "Стадия претензии",
FilterParameterEditor = FilterParameterEditor.Autocomplete,
ObjectSelectorType = typeof(T_CLAIMS_STAGE),
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The claim stage is matched by name.
                                var q = query as IQueryable<T_CLAIM>;

                                // The picked object gives its name.
                                string prm = filterParameter?.ToString();

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Claims with no stage never match.
                                        q = q.Where(x => x.T_CLAIMS_STAGE.NAME == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.T_CLAIMS_STAGE.NAME != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.T_CLAIMS_STAGE.NAME.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.T_CLAIMS_STAGE.NAME.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.T_CLAIMS_STAGE.NAME)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimContragent,
DisplayName = "Контрагент",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_ActPers_List),
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The counterparty is matched by person id.
                                var q = query as IQueryable<T_CLAIM>;

                                // A wrong parameter type becomes null and the next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // Equal keeps claims whose counterparty is selected.
                                    case ReportFilterComparison.Equal:
                                        // The null check excludes claims with no counterparty.
                                        q = q.Where(x => x.T_ACT_PERSON != null && ids.Contains(x.T_ACT_PERSON.ID));
                                        break;
                                    // NotEqual is the complement of Equal.
                                    case ReportFilterComparison.NotEqual:
                                        // A missing counterparty counts as not equal.
                                        q = q.Where(x => x.T_ACT_PERSON == null || !ids.Contains(x.T_ACT_PERSON.ID));
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.T_ACT_PERSON.SHORT_NAME)
},

            new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimAbonentNumber,
DisplayName = "Номер абонента",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Unlike the case field, only the claim's single counterparty is
                                // searched.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // A missing counterparty gives NULL and never matches.
                                        q = q.Where(x => x.T_ACT_PERSON.AbonentNumber == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.T_ACT_PERSON.AbonentNumber != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.T_ACT_PERSON.AbonentNumber.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.T_ACT_PERSON.AbonentNumber.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.T_ACT_PERSON.AbonentNumber)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimCardStateContractNumber,
DisplayName = "Номер договора",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Plain text.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.CardStateContractNumber == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.CardStateContractNumber != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.CardStateContractNumber.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.CardStateContractNumber.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.CardStateContractNumber)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimCardStateContractDate,
DisplayName = "Дата заключения договора",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.CardStateContractDate >= start && x.CardStateContractDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.CardStateContractDate < start || x.CardStateContractDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.CardStateContractDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.CardStateContractDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.CardStateContractDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.CardStateContractDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, DateTime?>(x => x.CardStateContractDate)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimCardStateContractEndDate,
DisplayName = "Срок действия договора",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.CardStateContractEndDate >= start && x.CardStateContractEndDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.CardStateContractEndDate < start || x.CardStateContractEndDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.CardStateContractEndDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.CardStateContractEndDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.CardStateContractEndDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.CardStateContractEndDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, DateTime?>(x => x.CardStateContractEndDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimResponsiveDepartment,
DisplayName = "Ответственное подразделение",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.DEPARTMENTS,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The responsible department or any of its first four ancestors is
                                // matched against the selection.
                                var q = query as IQueryable<T_CLAIM>;

                                // A wrong parameter type becomes null and the next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Equal checks five levels: the department itself and four
                                // parents.
                                if (comparison == ReportFilterComparison.Equal)
                                {
                                    // A missing parent makes its part NULL in SQL, and that part
                                    // simply does not match.
                                    q = q.Where(x => (x.T_MINISTRY_DEPARTMENT != null
                                    && (
                                    ids.Contains(x.T_MINISTRY_DEPARTMENT.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )));
                                }
                                else if (comparison == ReportFilterComparison.NotEqual)
                                {
                                    // NotEqual negates every level; under SQL null rules, a
                                    // missing parent makes the AND chain fail rather than pass.
                                    q = q.Where(x => (x.T_MINISTRY_DEPARTMENT == null
                                    || (
                                    !ids.Contains(x.T_MINISTRY_DEPARTMENT.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )));
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.T_MINISTRY_DEPARTMENT.NAME)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimManager,
DisplayName = "Менеджер",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The manager is matched by employee id.
                                var q = query as IQueryable<T_CLAIM>;

                                // A wrong parameter type becomes null and the next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                if (comparison == ReportFilterComparison.Equal)
                                {
                                    // The null check excludes claims with no manager.
                                    q = q.Where(x => x.T_MINISTRY_EMPLOYEE != null && ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
                                }
                                else if (comparison == ReportFilterComparison.NotEqual)
                                {
                                    // A missing manager counts as not equal.
                                    q = q.Where(x => x.T_MINISTRY_EMPLOYEE == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = Select_Judge
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimCardMemorandumNumber,
DisplayName = "Атрибуты претензии: Номер служебной записки",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Plain text.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.CardMemorandumNumber == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.CardMemorandumNumber != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.CardMemorandumNumber.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.CardMemorandumNumber.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.CardMemorandumNumber)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimCardMemorandumDate,
DisplayName = "Атрибуты претензии: Дата служебной записки",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CLAIM>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.CardMemorandumDate >= start && x.CardMemorandumDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.CardMemorandumDate < start || x.CardMemorandumDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.CardMemorandumDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.CardMemorandumDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.CardMemorandumDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.CardMemorandumDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, DateTime?>(x => x.CardMemorandumDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimDisput,
DisplayName = "Вид спора",
FilterParameterEditor = FilterParameterEditor.Autocomplete,
ObjectSelectorType = typeof(T_DISPUT),
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The dispute type is matched by name.
                                var q = query as IQueryable<T_CLAIM>;

                                // The picked object gives its name.
                                string prm = filterParameter?.ToString();

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Claims with no dispute type never match.
                                        q = q.Where(x => x.T_DISPUT.NAME == prm);
                                        break;

                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.T_DISPUT.NAME != prm);
                                        break;

                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.T_DISPUT.NAME.Contains(prm));
                                        break;

                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.T_DISPUT.NAME.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.T_DISPUT.NAME)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimMajorExecutor,
DisplayName = "Ответственный исполнитель",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // On claims the main executor is the T_MINISTRY_EMPLOYEE1 link,
                                // not the one used for the manager.
                                var q = query as IQueryable<T_CLAIM>;

                                // A wrong parameter type becomes null and the next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                if (comparison == ReportFilterComparison.Equal)
                                {
                                    // The null check excludes claims with no main executor.
                                    q = q.Where(x => x.T_MINISTRY_EMPLOYEE1 != null && ids.Contains(x.T_MINISTRY_EMPLOYEE1.ID));
                                }
                                else if (comparison == ReportFilterComparison.NotEqual)
                                {
                                    // A missing executor counts as not equal.
                                    q = q.Where(x => x.T_MINISTRY_EMPLOYEE1 == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE1.ID));
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = new DelegateGetSelectorExpression(EmployeeOpinion)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimOrganization,
DisplayName = "Организация",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ORGANIZATIONS,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // On claims the organisation is the T_MINISTRY_DEPARTMENT1 link;
                                // it and its first four ancestors are checked.
                                var q = query as IQueryable<T_CLAIM>;

                                // A wrong parameter type becomes null and the next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Five levels are checked.
                                if (comparison == ReportFilterComparison.Equal)
                                {
                                    // A missing parent yields NULL and does not match.
                                    q = q.Where(x => (x.T_MINISTRY_DEPARTMENT1 != null
                                    && (
                                    ids.Contains(x.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )));
                                }
                                else if (comparison == ReportFilterComparison.NotEqual)
                                {
                                    // A missing parent makes the negated chain fail under SQL null
                                    // rules.
                                    q = q.Where(x => (x.T_MINISTRY_DEPARTMENT1 == null
                                    || (
                                    !ids.Contains(x.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )));
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => x.T_MINISTRY_DEPARTMENT1.NAME)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimExecutors,
DisplayName = "Исполнители",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
AllowGrouping = false,

                            // T_CLAIM has no T_ACT_EMPLOYEE; the executors come from T_MINEMPLOYEE_CLAIMs as in FieldType.ClaimPartiesAndEmployees.
#if false
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Executor link rows of the claim; closed rows count.
                                var q = query as IQueryable<T_CLAIM>;

                                // A direct cast.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // At least one selected executor.
                                    case ReportFilterComparison.Equal:
                                        // A subquery count.
                                        q = q.Where(x => x.T_ACT_EMPLOYEE != null && x.T_ACT_EMPLOYEE.Count(y => ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) > 0);
                                        break;
                                    // None selected.
                                    case ReportFilterComparison.NotEqual:
                                        // A claim with no executors counts as not equal.
                                        q = q.Where(x => x.T_ACT_EMPLOYEE == null || x.T_ACT_EMPLOYEE.Count(y => ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) == 0);
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => ((x.T_ACT_EMPLOYEE != null && x.T_ACT_EMPLOYEE.Count(y => y.DT_CLOSE == null) > 0) ? String.Join("; ", x.T_ACT_EMPLOYEE.Where(y => y.DT_CLOSE == null).Select(y => y.T_MINISTRY_EMPLOYEE.FIO)) : null))
#endif
                            FilterCallback = PartyPlaintiffFilter,
                            GetSelectorExpressionCallback = new DelegateGetSelectorExpression(PartyPlaintiff)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimCoexecutors,
DisplayName = "Соисполнители",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES,
AllowGrouping = false,

                            // T_CLAIM has no T_ACT_MINISTRY_GROUP; the co-executors come from T_MINEMPLOYEE_CLAIMs as in FieldType.ClaimPartiesAndEmployees.
#if false
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Co-executor group rows; closed rows count.
                                var q = query as IQueryable<T_CLAIM>;

                                // A direct cast.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // At least one selected member.
                                    case ReportFilterComparison.Equal:
                                        // A subquery count.
                                        q = q.Where(x => x.T_ACT_MINISTRY_GROUP != null && x.T_ACT_MINISTRY_GROUP.Count(y => ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) > 0);
                                        break;
                                    // No selected member.
                                    case ReportFilterComparison.NotEqual:
                                        // A claim with no group counts as not equal.
                                        q = q.Where(x => x.T_ACT_MINISTRY_GROUP == null || x.T_ACT_MINISTRY_GROUP.Count(y => ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) == 0);
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CLAIM, string>(x => ((x.T_ACT_MINISTRY_GROUP != null && x.T_ACT_MINISTRY_GROUP.Count(y => y.DT_CLOSE == null) > 0) ? String.Join("; ", x.T_ACT_MINISTRY_GROUP.Where(y => y.DT_CLOSE == null).Select(y => y.T_MINISTRY_EMPLOYEE.FIO)) : null))
#endif
                            FilterCallback = PartyDefendantFilter,
                            GetSelectorExpressionCallback = new DelegateGetSelectorExpression(PartyDefendant)
},

new FieldType()
{
FilterTypeEnum = FieldTypeEnum.ClaimPaymentsBalance,
DisplayName = "Баланс по платежам",
FilterParameterEditor = FilterParameterEditor.DecimalBox,
                            // T_CLAIM has no PaymentsBalance; the filter sums T_PAYMENTs as in FieldType.ClaimPaymentSum, and the column sums the claim's T_PAYMENTs.
#if false
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A money field.
                                var q = query as IQueryable<T_CLAIM>;

                                // A direct cast.
                                var p = (CostFilterParameter)filterParameter;

                                // Only money comparisons.
                                switch (comparison)
                                {
                                    // Equal requires equal bounds.
                                    case ReportFilterComparison.Equal:
                                        // Both bounds are compared.
                                        q = q.Where(x => x.PaymentsBalance == p.FromSum && x.PaymentsBalance == p.ToSum);
                                        break;

                                    // Drops values equal to either bound.
                                    case ReportFilterComparison.NotEqual:
                                        // Joined with AND.
                                        q = q.Where(x => x.PaymentsBalance != p.FromSum && x.PaymentsBalance != p.ToSum);
                                        break;

                                    // Lower bound.
                                    case ReportFilterComparison.GreaterThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.PaymentsBalance >= p.FromSum);
                                        break;

                                    // Upper bound.
                                    case ReportFilterComparison.LessThanOrEqual:
                                        // Inclusive.
                                        q = q.Where(x => x.PaymentsBalance <= p.ToSum);
                                        break;

                                    // Inclusive range.
                                    case ReportFilterComparison.Between:
                                        // NULLs are excluded.
                                        q = q.Where(x => x.PaymentsBalance >= p.FromSum && x.PaymentsBalance <= p.ToSum);
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr((T_CLAIM x) => x.PaymentsBalance)
#endif
                            FilterCallback = new DelegateFilter(paymentsSumFilteringExpression),
                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr((T_CLAIM x) => x.T_PAYMENTs.Where(c => c.IsRemoved != true).Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)))
}

}
},
#endregion

                #region CaseInspection

                {
ReportType.Inspections,

                    new List<FieldType>
{
new FieldType()
{
// Inspection fields filter T_CASE_INSPECTION.
FilterTypeEnum = FieldTypeEnum.InspectionAgency,
DisplayName = "Проверяющий орган",
FilterParameterEditor = FilterParameterEditor.Autocomplete,
ObjectSelectorType = typeof(T_STATE_AGENCy),
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A query of another type becomes null.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // The picked object gives its name.
                                string prm = filterParameter?.ToString();

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact name match.
                                    case ReportFilterComparison.Equal:
                                        // Inspections with no agency never match.
                                        q = q.Where(x => x.T_STATE_AGENCy.NAME == prm);
                                        break;

                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.T_STATE_AGENCy.NAME != prm);
                                        break;

                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.T_STATE_AGENCy.NAME.Contains(prm));
                                        break;

                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.T_STATE_AGENCy.NAME.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => x.T_STATE_AGENCy.NAME)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionStage,
DisplayName = "Текущая стадия",
FilterParameterEditor = FilterParameterEditor.Autocomplete,
ObjectSelectorType = typeof(T_INVESTIGATION_STAGE),
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The inspection stage is matched by name.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // The picked object gives its name.
                                string prm = filterParameter?.ToString();

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Inspections with no stage never match.
                                        q = q.Where(x => x.T_INVESTIGATION_STAGE.NAME == prm);
                                        break;

                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.T_INVESTIGATION_STAGE.NAME != prm);
                                        break;

                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.T_INVESTIGATION_STAGE.NAME.Contains(prm));
                                        break;

                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.T_INVESTIGATION_STAGE.NAME.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => x.T_INVESTIGATION_STAGE.NAME)
},


				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionUnscheduled,
DisplayName = "Внеплановая проверка",
FilterParameterEditor = FilterParameterEditor.Checker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // A checkbox field; the comparison argument is ignored.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Unboxing: a null or non-bool parameter throws.
                                bool prm = (bool)filterParameter;

                                // Keeps inspections whose flag equals the checkbox state.
                                q = q.Where(x => x.Unscheduled == prm);

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, bool>(x => x.Unscheduled)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionSubjectDescription,
DisplayName = "Предмет проверки",
FilterParameterEditor = FilterParameterEditor.MultilineTextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Multiline text.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.SubjectDescription == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.SubjectDescription != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.SubjectDescription.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.SubjectDescription.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => x.SubjectDescription)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionPrescriptionNumber,
DisplayName = "Номер предписания",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Plain text.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.PrescriptionNumber == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.PrescriptionNumber != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.PrescriptionNumber.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.PrescriptionNumber.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => x.PrescriptionNumber)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionPrescriptionDate,
DisplayName = "Дата предписания",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.PrescriptionDate >= start && x.PrescriptionDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.PrescriptionDate < start || x.PrescriptionDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.PrescriptionDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.PrescriptionDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.PrescriptionDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.PrescriptionDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, DateTime?>(x => x.PrescriptionDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionPeriodDate,
DisplayName = "Проверяемый период",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The inspected period is a range; each comparison relates it to
                                // the window.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Equal: the whole period lies inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Both period ends are tested against both window
                                            // ends.
                                            q = q.Where(x => x.PeriodInspectionDateFrom <= end
                                            && x.PeriodInspectionDateFrom >= start
                                            && x.PeriodInspectionDateTo <= end
                                            && x.PeriodInspectionDateTo >= start
                                            );
                                            // Leaves the switch.
                                            break;
                                        // NotEqual: no overlap at all, so a period that only
                                        // partly overlaps matches neither Equal nor NotEqual.
                                        case ReportFilterComparison.NotEqual:
                                            // Either the period starts after end or it finishes
                                            // before start.
                                            q = q.Where(x => x.PeriodInspectionDateFrom > end
                                            || x.PeriodInspectionDateTo < start
                                            );
                                            // Leaves the switch.
                                            break;
                                        // The period ends before the window starts.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.PeriodInspectionDateTo < start);
                                            break;
                                        // The period starts after the window ends.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.PeriodInspectionDateFrom > end);
                                            break;
                                        // The period ends before end; e.g. for window 1-31 an end
                                        // on the 31st itself is excluded.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // The two parts reduce to PeriodInspectionDateTo <
                                            // end.
                                            q = q.Where(x => x.PeriodInspectionDateTo < start
                                            || (x.PeriodInspectionDateTo >= start && x.PeriodInspectionDateTo < end));
                                            // Leaves the switch.
                                            break;
                                        // The period starts after start; a start exactly on start
                                        // is excluded.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // The two parts reduce to PeriodInspectionDateFrom >
                                            // start.
                                            q = q.Where(x => x.PeriodInspectionDateFrom > end
                                            || (x.PeriodInspectionDateFrom <= end && x.PeriodInspectionDateFrom > start)
                                            );
                                            // Leaves the switch.
                                            break;
                                    }
                                }

                                // Returns the deferred query; the column text comes from
                                // string.Format, so the provider's date format applies.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => string.Format("{0} - {1}", x.PeriodInspectionDateFrom, x.PeriodInspectionDateTo))
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionPeriod,
DisplayName = "Начало и окончание проверки",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Inspection start and end, compared the same way as the inspected
                                // period.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;


                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // The whole inspection lies inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Four tests for the two ends.
                                            q = q.Where(x => x.InspectionDateFrom <= end
                                            && x.InspectionDateFrom >= start
                                            && x.InspectionDateTo <= end
                                            && x.InspectionDateTo >= start
                                            );
                                            // Leaves the switch.
                                            break;
                                        // No overlap with the window.
                                        case ReportFilterComparison.NotEqual:
                                            // Starts after end, or finishes before start.
                                            q = q.Where(x => x.InspectionDateFrom > end
                                            || x.InspectionDateTo < start
                                            );
                                            // Leaves the switch.
                                            break;
                                        // Finishes before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.InspectionDateTo < start);
                                            break;
                                        // Starts after end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.InspectionDateFrom > end);
                                            break;
                                        // Finishes strictly before end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Reduces to InspectionDateTo < end.
                                            q = q.Where(x => x.InspectionDateTo < start
                                            || (x.InspectionDateTo >= start && x.InspectionDateTo < end)
                                            );
                                            // Leaves the switch.
                                            break;
                                        // Starts strictly after start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Reduces to InspectionDateFrom > start.
                                            q = q.Where(x => x.InspectionDateFrom > end
                                            || (x.InspectionDateFrom <= end && x.InspectionDateFrom > start)
                                            );
                                            // Leaves the switch.
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => string.Format("{0} - {1}", x.InspectionDateFrom, x.InspectionDateTo))
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionSuspendedDate,
DisplayName = "Проверка приостановлена до",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.InspectionSuspendedDate >= start && x.InspectionSuspendedDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.InspectionSuspendedDate < start || x.InspectionSuspendedDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.InspectionSuspendedDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.InspectionSuspendedDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.InspectionSuspendedDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.InspectionSuspendedDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, DateTime?>(x => x.InspectionSuspendedDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionPotentialRisks,
DisplayName = "Потенциальные риски",
FilterParameterEditor = FilterParameterEditor.MultilineTextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Multiline text.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.PotentialRisks == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.PotentialRisks != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.PotentialRisks.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.PotentialRisks.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => x.PotentialRisks)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionSolutionNumber,
DisplayName = "Номер решения",
FilterParameterEditor = FilterParameterEditor.TextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Plain text.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.SolutionNumber == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.SolutionNumber != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.SolutionNumber.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.SolutionNumber.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => x.SolutionNumber)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionSolutionDate,
DisplayName = "Дата решения",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.SolutionDate >= start && x.SolutionDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.SolutionDate < start || x.SolutionDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.SolutionDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.SolutionDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.SolutionDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.SolutionDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, DateTime?>(x => x.SolutionDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionSolutionStartDate,
DisplayName = "Решение вступает в силу",
FilterParameterEditor = FilterParameterEditor.DatePicker,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Same window logic.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any other parameter type becomes null.
                                DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

                                // No parameter means no filter.
                                if (prm != null)
                                {
                                    // Nullable bounds.
                                    DateTime? start = null, end = null;
                                    // Fills the window.
                                    GetDateTime(prm, out start, out end);

                                    // Only date comparisons.
                                    switch (comparison)
                                    {
                                        // Inside the window.
                                        case ReportFilterComparison.Equal:
                                            // Inclusive.
                                            q = q.Where(x => x.SolutionStartDate >= start && x.SolutionStartDate <= end);
                                            break;
                                        // Outside the window.
                                        case ReportFilterComparison.NotEqual:
                                            // NULLs drop out.
                                            q = q.Where(x => x.SolutionStartDate < start || x.SolutionStartDate > end);
                                            break;
                                        // Before start.
                                        case ReportFilterComparison.LessThan:
                                            // Strict.
                                            q = q.Where(x => x.SolutionStartDate < start);
                                            break;
                                        // After end.
                                        case ReportFilterComparison.GreaterThan:
                                            // Strict.
                                            q = q.Where(x => x.SolutionStartDate > end);
                                            break;
                                        // Up to end.
                                        case ReportFilterComparison.LessThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.SolutionStartDate <= end);
                                            break;
                                        // From start.
                                        case ReportFilterComparison.GreaterThanOrEqual:
                                            // Inclusive.
                                            q = q.Where(x => x.SolutionStartDate >= start);
                                            break;
                                    }
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, DateTime?>(x => x.SolutionStartDate)
},
				new FieldType()
{
				FilterTypeEnum = FieldTypeEnum.InspectionAppealDate,
				DisplayName = "Обжалование до",
				FilterParameterEditor = FilterParameterEditor.DatePicker,
				FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
				{
					// Same window logic, on the appeal date.
					var q = query as IQueryable<T_CASE_INSPECTION>;

					// Any other parameter type becomes null.
					DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

					// No parameter means no filter.
					if (prm != null)
					{
						// Nullable bounds.
						DateTime? start = null, end = null;
						// Fills the window.
						GetDateTime(prm, out start, out end);

						// Only date comparisons.
						switch (comparison)
						{
							// Inside the window.
							case ReportFilterComparison.Equal:
								// Inclusive.
								q = q.Where(x => x.AppealDate >= start && x.AppealDate <= end);
								break;
							// Outside the window.
							case ReportFilterComparison.NotEqual:
								// NULLs drop out.
								q = q.Where(x => x.AppealDate < start || x.AppealDate > end);
								break;
							// Before start.
							case ReportFilterComparison.LessThan:
								// Strict.
								q = q.Where(x => x.AppealDate < start);
								break;
							// After end.
							case ReportFilterComparison.GreaterThan:
								// Strict.
								q = q.Where(x => x.AppealDate > end);
								break;
							// Up to end.
							case ReportFilterComparison.LessThanOrEqual:
								// Inclusive.
								q = q.Where(x => x.AppealDate <= end);
								break;
							// From start.
							case ReportFilterComparison.GreaterThanOrEqual:
								// Inclusive.
								q = q.Where(x => x.AppealDate >= start);
								break;
						}
					}

					// Returns the deferred query.
					return q;
				},
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, DateTime?>(x => x.AppealDate)
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionRiskDescriptions,
DisplayName = "Описание рисков",
FilterParameterEditor = FilterParameterEditor.MultilineTextBox,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Multiline text.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // Any non-string parameter becomes null.
                                string prm = filterParameter as string;

                                // The four text comparisons.
                                switch (comparison)
                                {
                                    // Exact match.
                                    case ReportFilterComparison.Equal:
                                        // Equality.
                                        q = q.Where(x => x.RiskDescriptions == prm);
                                        break;
                                    // Not equal.
                                    case ReportFilterComparison.NotEqual:
                                        // NULLs drop out.
                                        q = q.Where(x => x.RiskDescriptions != prm);
                                        break;
                                    // Substring.
                                    case ReportFilterComparison.Contains:
                                        // LIKE.
                                        q = q.Where(x => x.RiskDescriptions.Contains(prm));
                                        break;
                                    // Negated substring.
                                    case ReportFilterComparison.NotContains:
                                        // NULLs drop out.
                                        q = q.Where(x => !x.RiskDescriptions.Contains(prm));
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => x.RiskDescriptions)
},

				new FieldType()
{
			FilterTypeEnum = FieldTypeEnum.InspectionMajorExecutor,
			DisplayName = "Ответственный исполнитель",
			FilterParameterEditor = FilterParameterEditor.ObjectSelector,
			ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
			ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
			FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
			{
				// The main executor is matched by employee id.
				var q = query as IQueryable<T_CASE_INSPECTION>;

				// A wrong parameter type becomes null and the next line throws.
				var p = filterParameter as ObjectSelectorFilterParameter;

				// The selected ids are copied into a list.
				List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

				// Only Equal and NotEqual.
				if (comparison == ReportFilterComparison.Equal)
				{
					// The null check excludes inspections with no executor.
					q = q.Where(x => x.T_MINISTRY_EMPLOYEE != null && ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
				}
				else if (comparison == ReportFilterComparison.NotEqual)
				{
					// A missing executor counts as not equal.
					q = q.Where(x => x.T_MINISTRY_EMPLOYEE == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
				}

				// Returns the deferred query.
				return q;
			},
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, EmployeeStruct>(x => new EmployeeStruct() { Surname = x.T_MINISTRY_EMPLOYEE.SURNAME, Name = x.T_MINISTRY_EMPLOYEE.NAME, Patronymic = x.T_MINISTRY_EMPLOYEE.PATRONYMIC })
},
			new FieldType()
			{
FilterTypeEnum = FieldTypeEnum.InspectionOrganization,
DisplayName = "Организация",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ORGANIZATIONS,
FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // The department and its first four ancestors are matched against
                                // the selection.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // A wrong parameter type becomes null and the next line throws.
                                var p = filterParameter as ObjectSelectorFilterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Five levels are checked.
                                if (comparison == ReportFilterComparison.Equal)
                                {
                                    // A missing parent yields NULL and does not match.
                                    q = q.Where(x => (x.T_MINISTRY_DEPARTMENT != null
                                    && (
                                    ids.Contains(x.T_MINISTRY_DEPARTMENT.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    || ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )));
                                }
                                else if (comparison == ReportFilterComparison.NotEqual)
                                {
                                    // A missing parent makes the negated chain fail under SQL null
                                    // rules.
                                    q = q.Where(x => (x.T_MINISTRY_DEPARTMENT == null
                                    || (
                                    !ids.Contains(x.T_MINISTRY_DEPARTMENT.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    && !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
                                    )));
                                }

                                // Returns the deferred query.
                                return q;
                            },
GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => x.T_MINISTRY_DEPARTMENT.NAME)
},
				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionExecutors,
DisplayName = "Исполнители",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
AllowGrouping = false,

                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Executor link rows (T_MINEMPLOYEE_CASE_INSPECTIONs of the executor type).
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // A direct cast.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // At least one selected executor.
                                    case ReportFilterComparison.Equal:
                                        // A subquery count.
                                        q = q.Where(x => x.T_MINEMPLOYEE_CASE_INSPECTIONs.Count(y => y.EmploeeTypeId == (int)EmployeeType.Executor && ids.Contains(y.EmployeeId)) > 0);
                                        break;
                                    // None selected.
                                    case ReportFilterComparison.NotEqual:
                                        // No executors counts as not equal.
                                        q = q.Where(x => x.T_MINEMPLOYEE_CASE_INSPECTIONs.Count(y => y.EmploeeTypeId == (int)EmployeeType.Executor && ids.Contains(y.EmployeeId)) == 0);
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, IEnumerable<EmployeeStruct>>(x => x.T_MINEMPLOYEE_CASE_INSPECTIONs.Where(y => y.EmploeeTypeId == (int)EmployeeType.Executor).Select(y => new EmployeeStruct() { Surname = y.T_MINISTRY_EMPLOYEE.SURNAME, Name = y.T_MINISTRY_EMPLOYEE.NAME, Patronymic = y.T_MINISTRY_EMPLOYEE.PATRONYMIC }))
},

				new FieldType()
{
FilterTypeEnum = FieldTypeEnum.InspectionCoexecutors,
DisplayName = "Соисполнители",
FilterParameterEditor = FilterParameterEditor.ObjectSelector,
ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES,
AllowGrouping = false,

                            // T_CASE_INSPECTION has no T_ACT_MINISTRY_GROUP; the co-executors come from T_MINEMPLOYEE_CASE_INSPECTIONs as in FieldType.InspectionAndExecutoryFields.
#if false
                            FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
                            {
                                // Co-executor group rows; closed rows count.
                                var q = query as IQueryable<T_CASE_INSPECTION>;

                                // A direct cast.
                                var p = (ObjectSelectorFilterParameter)filterParameter;

                                // The selected ids are copied into a list.
                                List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

                                // Only Equal and NotEqual.
                                switch (comparison)
                                {
                                    // At least one selected member.
                                    case ReportFilterComparison.Equal:
                                        // A subquery count.
                                        q = q.Where(x => x.T_ACT_MINISTRY_GROUP != null && x.T_ACT_MINISTRY_GROUP.Count(y => ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) > 0);
                                        break;
                                    // None selected.
                                    case ReportFilterComparison.NotEqual:
                                        // No group counts as not equal.
                                        q = q.Where(x => x.T_ACT_MINISTRY_GROUP == null || x.T_ACT_MINISTRY_GROUP.Count(y => ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) == 0);
                                        // Leaves the switch.
                                        break;
                                }

                                // Returns the deferred query.
                                return q;
                            },

                            GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_INSPECTION, string>(x => ((x.T_ACT_MINISTRY_GROUP != null && x.T_ACT_MINISTRY_GROUP.Count(y => y.DT_CLOSE == null) > 0) ? String.Join("; ", x.T_ACT_MINISTRY_GROUP.Where(y => y.DT_CLOSE == null).Select(y => y.T_MINISTRY_EMPLOYEE.FIO)) : null))
#endif
                            FilterCallback = ExecutorUniqueList.FilterCallback,
                            GetSelectorExpressionCallback = ExecutorUniqueList.GetSelectorExpressionCallback
}

}
},
#endregion

                #region Executory Process

				{
					ReportType.Executions,

					new List<FieldType>    
					{
						new FieldType()
						{
							// Enforcement fields filter T_CASE_EXECUTORY; Sum is read as a
							// non-nullable decimal.
							FilterTypeEnum = FieldTypeEnum.ExecutorySum,
							DisplayName = "Сумма",
							FilterParameterEditor = FilterParameterEditor.CurrencyBox,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// A query of another type becomes null.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// A direct cast.
								var p = (CostFilterParameter)filterParameter;

								// Only money comparisons.
								switch (comparison)
								{
									// Equal requires equal bounds.
									case ReportFilterComparison.Equal:
										// Both bounds are compared.
										q = q.Where(x => x.Sum == p.FromSum && x.Sum == p.ToSum);
										break;

									// Drops values equal to either bound.
									case ReportFilterComparison.NotEqual:
										// Joined with AND.
										q = q.Where(x => x.Sum != p.FromSum && x.Sum != p.ToSum);
										break;

									// Lower bound.
									case ReportFilterComparison.GreaterThanOrEqual:
										// Inclusive.
										q = q.Where(x => x.Sum >= p.FromSum);
										break;

									// Upper bound.
									case ReportFilterComparison.LessThanOrEqual:
										// Inclusive.
										q = q.Where(x => x.Sum <= p.ToSum);
										break;

									// Inclusive range.
									case ReportFilterComparison.Between:
										// Both ends inclusive.
										q = q.Where(x => x.Sum >= p.FromSum && x.Sum <= p.ToSum);
										break;
								}

								// Returns the deferred query.
								return q;
							}

							,
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, decimal>(x => x.Sum)
						},

						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryDate,
							DisplayName = "Дата получения исполнительного листа",
							FilterParameterEditor = FilterParameterEditor.DatePicker,

							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Same window logic.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Any other parameter type becomes null.
								DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

								// No parameter means no filter.
								if (prm != null)
								{
									// Nullable bounds.
									DateTime? start = null, end = null;
									// Fills the window.
									GetDateTime(prm, out start, out end);

									// Only date comparisons.
									switch (comparison)
									{
										// Inside the window.
										case ReportFilterComparison.Equal:
											// Inclusive.
											q = q.Where(x => x.ExecutoryDate >= start && x.ExecutoryDate <= end);
											break;
										// Outside the window.
										case ReportFilterComparison.NotEqual:
											// NULLs drop out.
											q = q.Where(x => x.ExecutoryDate < start || x.ExecutoryDate > end);
											break;
										// Before start.
										case ReportFilterComparison.LessThan:
											// Strict.
											q = q.Where(x => x.ExecutoryDate < start);
											break;
										// After end.
										case ReportFilterComparison.GreaterThan:
											// Strict.
											q = q.Where(x => x.ExecutoryDate > end);
											break;
										// Up to end.
										case ReportFilterComparison.LessThanOrEqual:
											// Inclusive.
											q = q.Where(x => x.ExecutoryDate <= end);
											break;
										// From start.
										case ReportFilterComparison.GreaterThanOrEqual:
											// Inclusive.
											q = q.Where(x => x.ExecutoryDate >= start);
											break;
									}
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, DateTime?>(x => x.ExecutoryDate)
						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryOtherActionToCommit,
							DisplayName = "Иные действия к совершению",
							FilterParameterEditor = FilterParameterEditor.MultilineTextBox,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Multiline text.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Any non-string parameter becomes null.
								string prm = filterParameter as string;

								// The four text comparisons.
								switch (comparison)
								{
									// Exact match.
									case ReportFilterComparison.Equal:
										// Equality.
										q = q.Where(x => x.OtherActionToCommit == prm);
										break;
									// Not equal.
									case ReportFilterComparison.NotEqual:
										// NULLs drop out.
										q = q.Where(x => x.OtherActionToCommit != prm);
										break;
									// Substring.
									case ReportFilterComparison.Contains:
										// LIKE.
										q = q.Where(x => x.OtherActionToCommit.Contains(prm));
										break;
									// Negated substring.
									case ReportFilterComparison.NotContains:
										// NULLs drop out.
										q = q.Where(x => !x.OtherActionToCommit.Contains(prm));
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.OtherActionToCommit)
						},
						
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryContragent,
							DisplayName = "Контрагент",
							FilterParameterEditor = FilterParameterEditor.ObjectSelector,
							ObjectSelectorType = typeof(Dictionary_ActPers_List),
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// The counterparty is matched by person id.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// A wrong parameter type becomes null and the next line throws.
								var p = filterParameter as ObjectSelectorFilterParameter;

								// The selected ids are copied into a list.
								List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

								// Only Equal and NotEqual.
								switch (comparison)
								{
									// Selected counterparty.
									case ReportFilterComparison.Equal:
										// The null check excludes rows without one.
										q = q.Where(x => x.T_ACT_PERSON != null && ids.Contains(x.T_ACT_PERSON.ID));
										break;
									// Missing or unselected.
									case ReportFilterComparison.NotEqual:
										// A missing counterparty counts as not equal.
										q = q.Where(x => x.T_ACT_PERSON == null || !ids.Contains(x.T_ACT_PERSON.ID));
										// Leaves the switch.
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.T_ACT_PERSON.SHORT_NAME)
						},
						
                        new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryAbonentNumber,
							DisplayName = "Номер абонента",
							FilterParameterEditor = FilterParameterEditor.TextBox,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Only the counterparty's number is searched.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Any non-string parameter becomes null.
								string prm = filterParameter as string;

								// The four text comparisons.
								switch (comparison)
								{
									// Exact match.
									case ReportFilterComparison.Equal:
										// A missing counterparty never matches.
										q = q.Where(x => x.T_ACT_PERSON.AbonentNumber == prm);
										break;
									// Not equal.
									case ReportFilterComparison.NotEqual:
										// NULLs drop out.
										q = q.Where(x => x.T_ACT_PERSON.AbonentNumber != prm);
										break;
									// Substring.
									case ReportFilterComparison.Contains:
										// LIKE.
										q = q.Where(x => x.T_ACT_PERSON.AbonentNumber.Contains(prm));
										break;
									// Negated substring.
									case ReportFilterComparison.NotContains:
										// NULLs drop out.
										q = q.Where(x => !x.T_ACT_PERSON.AbonentNumber.Contains(prm));
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.T_ACT_PERSON.AbonentNumber)
						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryIsEnforcement,
							DisplayName = "Не предъявлено к принудительному взысканию",
							FilterParameterEditor = FilterParameterEditor.Checker,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// A checkbox field; the comparison argument is ignored.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Unboxing: a null parameter throws.
								bool prm = (bool)filterParameter;

                                // Keeps rows whose flag equals the checkbox state, as stored; the
                                // caption's negative wording is not inverted here.
                                q = q.Where(x => x.IsEnforcement == prm);

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, bool>(x => x.IsEnforcement)
						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryForceingDate,
							DisplayName = "Дата предъявления",
							FilterParameterEditor = FilterParameterEditor.DatePicker,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Same window logic.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Any other parameter type becomes null.
								DateTimeRelativeValueEnumModel prm = filterParameter as DateTimeRelativeValueEnumModel;

								// No parameter means no filter.
								if (prm != null)
								{
									// Nullable bounds.
									DateTime? start = null, end = null;
									// Fills the window.
									GetDateTime(prm, out start, out end);

									// Only date comparisons.
									switch (comparison)
									{
										// Inside the window.
										case ReportFilterComparison.Equal:
											// Inclusive.
											q = q.Where(x => x.ForcingDate >= start && x.ForcingDate <= end);
											break;
										// Outside the window.
										case ReportFilterComparison.NotEqual:
											// NULLs drop out.
											q = q.Where(x => x.ForcingDate < start || x.ForcingDate > end);
											break;
										// Before start.
										case ReportFilterComparison.LessThan:
											// Strict.
											q = q.Where(x => x.ForcingDate < start);
											break;
										// After end.
										case ReportFilterComparison.GreaterThan:
											// Strict.
											q = q.Where(x => x.ForcingDate > end);
											break;
										// Up to end.
										case ReportFilterComparison.LessThanOrEqual:
											// Inclusive.
											q = q.Where(x => x.ForcingDate <= end);
											break;
										// From start.
										case ReportFilterComparison.GreaterThanOrEqual:
											// Inclusive.
											q = q.Where(x => x.ForcingDate >= start);
											break;
									}
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, DateTime?>(x => x.ForcingDate)
						},
						
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryIsTransferredToBanks,
							DisplayName = "Передано в банки",
							FilterParameterEditor = FilterParameterEditor.Checker,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// A checkbox field; the comparison argument is ignored.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Unboxing: a null parameter throws.
								bool prm = (bool)filterParameter;

                                // Keeps rows whose flag equals the checkbox state.
                                q = q.Where(x => x.IsTransferredToBanks == prm);

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, bool>(x => x.IsTransferredToBanks)
						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryIsTransferredToBanksComment,
							DisplayName = "Передано в банки: комментарий",
							FilterParameterEditor = FilterParameterEditor.TextBox,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Plain text.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Any non-string parameter becomes null.
								string prm = filterParameter as string;

								// The four text comparisons.
								switch (comparison)
								{
									// Exact match.
									case ReportFilterComparison.Equal:
										// Equality.
										q = q.Where(x => x.TransferredToBanksComment == prm);
										break;
									// Not equal.
									case ReportFilterComparison.NotEqual:
										// NULLs drop out.
										q = q.Where(x => x.TransferredToBanksComment != prm);
										break;
									// Substring.
									case ReportFilterComparison.Contains:
										// LIKE.
										q = q.Where(x => x.TransferredToBanksComment.Contains(prm));
										break;
									// Negated substring.
									case ReportFilterComparison.NotContains:
										// NULLs drop out.
										q = q.Where(x => !x.TransferredToBanksComment.Contains(prm));
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.TransferredToBanksComment)
						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryIsTransferredToBailiff,
							DisplayName = "Передано судебному приставу",
							FilterParameterEditor = FilterParameterEditor.Checker,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// A checkbox field; the comparison argument is ignored.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Unboxing: a null parameter throws.
								bool prm = (bool)filterParameter;

                                // Keeps rows whose flag equals the checkbox state.
                                q = q.Where(x => x.IsTransferredToBailiff == prm);
 
								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, bool>(x => x.IsTransferredToBailiff)
						},
						
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryBailiffName,
							DisplayName = "ФИО пристава",
							FilterParameterEditor = FilterParameterEditor.TextBox,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Plain text.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Any non-string parameter becomes null.
								string prm = filterParameter as string;

								// The four text comparisons.
								switch (comparison)
								{
									// Exact match.
									case ReportFilterComparison.Equal:
										// Equality.
										q = q.Where(x => x.BailiffName == prm);
										break;
									// Not equal.
									case ReportFilterComparison.NotEqual:
										// NULLs drop out.
										q = q.Where(x => x.BailiffName != prm);
										break;
									// Substring.
									case ReportFilterComparison.Contains:
										// LIKE.
										q = q.Where(x => x.BailiffName.Contains(prm));
										break;
									// Negated substring.
									case ReportFilterComparison.NotContains:
										// NULLs drop out.
										q = q.Where(x => !x.BailiffName.Contains(prm));
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.BailiffName)
						},
						
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryIsTransferredToTreasury,
							DisplayName = "Передано в казначейство (бюджет)",
							FilterParameterEditor = FilterParameterEditor.Checker,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// A checkbox field; the comparison argument is ignored.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Unboxing: a null parameter throws.
								bool prm = (bool)filterParameter;

                                // Keeps rows whose flag equals the checkbox state.
                                q = q.Where(x => x.IsTransferredToTreasury == prm);
 
								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, bool>(x => x.IsTransferredToTreasury)
						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryRecoveredSum,
							DisplayName = "Взысканная сумма",
							FilterParameterEditor = FilterParameterEditor.CurrencyBox,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// A non-nullable money field.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// A direct cast.
								var p = (CostFilterParameter)filterParameter;

								// Only money comparisons.
								switch (comparison)
								{
									// Equal requires equal bounds.
									case ReportFilterComparison.Equal:
										// Both bounds are compared.
										q = q.Where(x => x.RecoveredSum == p.FromSum && x.RecoveredSum == p.ToSum);
										break;

									// Drops values equal to either bound.
									case ReportFilterComparison.NotEqual:
										// Joined with AND.
										q = q.Where(x => x.RecoveredSum != p.FromSum && x.RecoveredSum != p.ToSum);
										break;

									// Lower bound.
									case ReportFilterComparison.GreaterThanOrEqual:
										// Inclusive.
										q = q.Where(x => x.RecoveredSum >= p.FromSum);
										break;

									// Upper bound.
									case ReportFilterComparison.LessThanOrEqual:
										// Inclusive.
										q = q.Where(x => x.RecoveredSum <= p.ToSum);
										break;

									// Inclusive range.
									case ReportFilterComparison.Between:
										// Both ends inclusive.
										q = q.Where(x => x.RecoveredSum >= p.FromSum && x.RecoveredSum <= p.ToSum);
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, decimal>(x => x.RecoveredSum)
						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryProcessResult,
							DisplayName = "Результат производства",
							FilterParameterEditor = FilterParameterEditor.Autocomplete,
							ObjectSelectorType = typeof(T_EXECUTORY_PRECESS_RESULT),
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// The process result is matched by name.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// The picked object gives its name.
								string prm = filterParameter?.ToString();

								// The four text comparisons.
								switch (comparison)
								{
									// Exact match.
									case ReportFilterComparison.Equal:
										// Rows with no result never match.
										q = q.Where(x => x.T_EXECUTORY_PRECESS_RESULT.NAME == prm);
										break;

									// Not equal.
									case ReportFilterComparison.NotEqual:
										// NULLs drop out.
										q = q.Where(x => x.T_EXECUTORY_PRECESS_RESULT.NAME != prm);
										break;

									// Substring.
									case ReportFilterComparison.Contains:
										// LIKE.
										q = q.Where(x => x.T_EXECUTORY_PRECESS_RESULT.NAME.Contains(prm));
										break;

									// Negated substring.
									case ReportFilterComparison.NotContains:
										// NULLs drop out.
										q = q.Where(x => !x.T_EXECUTORY_PRECESS_RESULT.NAME.Contains(prm));
										break;
								}

								// Returns the deferred query.
								return q;
							},

							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.T_EXECUTORY_PRECESS_RESULT.NAME)

						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryOtherActionCommited,
							DisplayName = "Иные действия совершены",
							FilterParameterEditor = FilterParameterEditor.MultilineTextBox,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Multiline text.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Any non-string parameter becomes null.
								string prm = filterParameter as string;

								// The four text comparisons.
								switch (comparison)
								{
									// Exact match.
									case ReportFilterComparison.Equal:
										// Equality.
										q = q.Where(x => x.OtherActionCommited == prm);
										break;
									// Not equal.
									case ReportFilterComparison.NotEqual:
										// NULLs drop out.
										q = q.Where(x => x.OtherActionCommited != prm);
										break;
									// Substring.
									case ReportFilterComparison.Contains:
										// LIKE.
										q = q.Where(x => x.OtherActionCommited.Contains(prm));
										break;
									// Negated substring.
									case ReportFilterComparison.NotContains:
										// NULLs drop out.
										q = q.Where(x => !x.OtherActionCommited.Contains(prm));
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.OtherActionCommited)
						},

						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryResultComment,
							DisplayName = "Комментарий",
							FilterParameterEditor = FilterParameterEditor.MultilineTextBox,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Multiline text.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// Any non-string parameter becomes null.
								string prm = filterParameter as string;

								// The four text comparisons.
								switch (comparison)
								{
									// Exact match.
									case ReportFilterComparison.Equal:
										// Equality.
										q = q.Where(x => x.ResultComment == prm);
										break;
									// Not equal.
									case ReportFilterComparison.NotEqual:
										// NULLs drop out.
										q = q.Where(x => x.ResultComment != prm);
										break;
									// Substring.
									case ReportFilterComparison.Contains:
										// LIKE.
										q = q.Where(x => x.ResultComment.Contains(prm));
										break;
									// Negated substring.
									case ReportFilterComparison.NotContains:
										// NULLs drop out.
										q = q.Where(x => !x.ResultComment.Contains(prm));
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.ResultComment)
						},

						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryMajorExecutor,
							DisplayName = "Ответственный исполнитель",
							FilterParameterEditor = FilterParameterEditor.ObjectSelector,
							ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
							ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// The main executor is matched by employee id.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// A wrong parameter type becomes null and the next line throws.
								var p = filterParameter as ObjectSelectorFilterParameter;

								// The selected ids are copied into a list.
								List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

								// Only Equal and NotEqual.
								if (comparison == ReportFilterComparison.Equal)
								{
									// The null check excludes rows without an executor.
									q = q.Where(x => x.T_MINISTRY_EMPLOYEE != null && ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
								}
								else if (comparison == ReportFilterComparison.NotEqual)
								{
									// A missing executor counts as not equal.
									q = q.Where(x => x.T_MINISTRY_EMPLOYEE == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = new DelegateGetSelectorExpression(ExecutorSelector)
						},
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryOrganization,
							DisplayName = "Организация",
							FilterParameterEditor = FilterParameterEditor.ObjectSelector,
							ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
							ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ORGANIZATIONS,
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// The department and its first four ancestors are matched against
								// the selection.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// A wrong parameter type becomes null and the next line throws.
								var p = filterParameter as ObjectSelectorFilterParameter;

								// The selected ids are copied into a list.
								List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

								// Five levels are checked.
								if (comparison == ReportFilterComparison.Equal)
								{
									// A missing parent yields NULL and does not match.
									q = q.Where(x => (x.T_MINISTRY_DEPARTMENT != null
									&& (
									ids.Contains(x.T_MINISTRY_DEPARTMENT.ID)
									|| ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
									|| ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
									|| ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
									|| ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
									)));
								}
								else if (comparison == ReportFilterComparison.NotEqual)
								{
									// A missing parent makes the negated chain fail under SQL null
									// rules.
									q = q.Where(x => (x.T_MINISTRY_DEPARTMENT == null
									|| (
									!ids.Contains(x.T_MINISTRY_DEPARTMENT.ID)
									&& !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.ID)
									&& !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
									&& !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
									&& !ids.Contains(x.T_MINISTRY_DEPARTMENT.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.T_MINISTRY_DEPARTMENT1.ID)
									)));
								}

								// Returns the deferred query.
								return q;
							},

							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => x.T_MINISTRY_DEPARTMENT.NAME)
						},
						
						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryExecutors,
							DisplayName = "Исполнители",
							FilterParameterEditor = FilterParameterEditor.ObjectSelector,
							ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
							ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
							AllowGrouping = false,

							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// For enforcement the "executors" field reads the same single
								// employee link as the main executor.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// A direct cast.
								var p = (ObjectSelectorFilterParameter)filterParameter;

								// The selected ids are copied into a list.
								List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

								// Only Equal and NotEqual.
								switch (comparison)
								{
									// The employee is selected.
									case ReportFilterComparison.Equal:
										// The null check excludes rows without one.
										q = q.Where(x => x.T_MINISTRY_EMPLOYEE != null && ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
										break;
									// Missing or unselected.
									case ReportFilterComparison.NotEqual:
										// A missing employee counts as not equal.
										q = q.Where(x => x.T_MINISTRY_EMPLOYEE == null || !ids.Contains(x.T_MINISTRY_EMPLOYEE.ID));
										// Leaves the switch.
										break;
								}

								// Returns the deferred query.
								return q;
							},

							GetSelectorExpressionCallback = new DelegateGetSelectorExpression(ExecutorSelector)
						},

						new FieldType()
						{
							FilterTypeEnum = FieldTypeEnum.ExecutoryCoexecutors,
							DisplayName = "Соисполнители",
							FilterParameterEditor = FilterParameterEditor.ObjectSelector,
							ObjectSelectorType = typeof(Dictionary_MinDepartment_List),
							ObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES,
							AllowGrouping = false,

							// T_CASE_EXECUTORY has no T_CASE_RECEIVING; the co-executors come from T_MINEMPLOYEE_CASE_EXECUTORies as in FieldType.ExecutoryExecutors.
#if false
							FilterCallback = delegate(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
							{
								// Co-executors come through the linked T_CASE_RECEIVING record's
								// ministry rows; closed rows count.
								var q = query as IQueryable<T_CASE_EXECUTORY>;

								// A direct cast.
								var p = (ObjectSelectorFilterParameter)filterParameter;

								// The selected ids are copied into a list.
								List<long> ids = p.ObjectDefinitions.Select(x => x.Id).ToList();

								// Only Equal and NotEqual.
								switch (comparison)
								{
									// At least one selected member on the linked record.
									case ReportFilterComparison.Equal:
										// The null check excludes rows without a linked record.
										q = q.Where(x => x.T_CASE_RECEIVING != null && x.T_CASE_RECEIVING.T_CASE_RECEIVING_MINISTRY.Count(y => ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) > 0);
										break;
									// No selected member, or no linked record.
									case ReportFilterComparison.NotEqual:
										// A missing record counts as not equal.
										q = q.Where(x => x.T_CASE_RECEIVING == null || x.T_CASE_RECEIVING.T_CASE_RECEIVING_MINISTRY.Count(y => ids.Contains(y.T_MINISTRY_EMPLOYEE.ID)) == 0);
										// Leaves the switch.
										break;
								}

								// Returns the deferred query.
								return q;
							},
							GetSelectorExpressionCallback = (VeltatecDataContext dataContext) => Caster.Expr<T_CASE_EXECUTORY, string>(x => ((x.T_CASE_RECEIVING != null && x.T_CASE_RECEIVING.T_CASE_RECEIVING_MINISTRY.Count(y => y.DT_CLOSE == null) > 0) ? String.Join("; ", x.T_CASE_RECEIVING.T_CASE_RECEIVING_MINISTRY.Where(y => y.DT_CLOSE == null).Select(y => y.T_MINISTRY_EMPLOYEE.FIO)) : null))
#endif
							FilterCallback = new DelegateFilter(EmployeeControllerFilter),
							GetSelectorExpressionCallback = new DelegateGetSelectorExpression(EmployeeControllerSelector)
						}
					}
				}

                #endregion
	        };

            #endregion

            // The custom-property cache starts empty and is filled later under the lock below.
            _CustomPropertiesFilterTypes = null;
            // The lock object has to exist before any other code can read the cache.
            _CustomPropertiesFilterTypesLocker = new object();
            // The instance is created and dropped at once; only its constructor runs.
            new ReportTemplateConfigurationInstancesFields();
            // Created only for its constructor, which builds the case template list; the instance
            // is not kept.
            new ReportTemplateFields2();
        }

    }
}
