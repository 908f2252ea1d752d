/*
 * Extends the Cases report with five more filter fields by appending them to the list held in
 * FieldType._FieldsTypes under ReportType.Cases. Each entry pairs a display name and editor kind
 * with a FilterCallback and a GetSelectorExpressionCallback. The FilterCallback narrows an
 * IQueryable<T_ACT> by a comparison and a parameter, and the GetSelectorExpressionCallback returns
 * the expression that reads the field's value from an act. The entries are added only when the
 * static constructor runs, on first use of ReportTemplateFields2. EventTextResult carries one
 * chronology event's texts and renders them as a display line.
 */
using TelraDor; 
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.Windows; 
using System.Windows.Controls; 
using System.Linq.Dynamic; 
using System.ComponentModel.DataAnnotations;
using BelviRo.TemplatedReports.Models;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// Конфигурация полей для фильтра 
    /// </summary>
    public class ReportTemplateFields2
    {
        /// <summary>
        /// A static constructor runs at most once, so the five entries are appended once; the Cases
        /// list lacks them until this type has been touched.
        /// </summary>
        static ReportTemplateFields2()
        {
            #region 
            // The AddRange at the end changes the collection stored under ReportType.Cases, so
            // every later reader of that entry sees the new fields.
            var fields = FieldType._FieldsTypes[ReportType.Cases];



            #region Новые 
            var newFields = new List<FieldType>()
            {
                new FieldType()
                {
                    FilterTypeEnum = FieldTypeEnum.Judge,
                    DisplayName = "Судья",
                    FilterParameterEditor = FilterParameterEditor.ObjectSelector ,
                    ObjectSelectorType = typeof(Dictionary_Court_List),
                    FilterCallback = (query, comparison, filterParameter, dataContext) =>
                    {
                        // The query must be an IQueryable<T_ACT>; otherwise act is null and the
                        // Where call below throws.
                        var act = query as IQueryable<T_ACT>;

                        // The parameter must be an ObjectSelectorFilterParameter; a null or other
                        // value throws here. The ids are copied to a list so that Contains tests
                        // against a fixed set inside the query.
                        var ids = (filterParameter as ObjectSelectorFilterParameter).ObjectDefinitions.Select(x => x.Id).ToList(); 

                        // Equal keeps an act if any judge bound to any session of any of its
                        // instances is in ids; NotEqual keeps acts with no such judge, including
                        // acts with no sessions. For ids {5}, an act with judges 3 and 5 passes
                        // Equal and fails NotEqual. Other comparisons return the query unchanged.
                        if(comparison == ReportFilterComparison.Equal)
                            act = act.Where(x => x.T_INSTANCEs.Any(i => i.T_COURT_SESSION_CHRONOLOGies.Any(c => c.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Any(z => z.JudgeId != null && ids.Contains(z.JudgeId.Value)))));
                        else if(comparison == ReportFilterComparison.NotEqual)
                            act = act.Where(x => !x.T_INSTANCEs.Any(i => i.T_COURT_SESSION_CHRONOLOGies.Any(c => c.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Any(z => z.JudgeId != null && ids.Contains(z.JudgeId.Value)))));

                        return act;
                    },
                    GetSelectorExpressionCallback = (dataContext) =>
                    {
                        // Flattens instances, then sessions, then judge bindings to judge names,
                        // so one act yields several names and repeats a judge who sat in several
                        // sessions.
                        return Caster.Expr<T_ACT, IEnumerable<string>>(x => x.T_INSTANCEs.SelectMany(i => i.T_COURT_SESSION_CHRONOLOGies).SelectMany(z => z.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies).Select(z => z.T_JUDGE.Name));                    
                    },

                    ObjectSelectorParam1 = "judge" 
                },
                new FieldType()
                {
                    FilterTypeEnum = FieldTypeEnum.EventsText,
                    DisplayName = "Текст событий",
                    FilterParameterEditor = FilterParameterEditor.TextBox , 
                    FilterCallback = (query, comparison, filterParameter, dataContext) =>
                    {
                        var act = query as IQueryable<T_ACT>;
                        // A parameter that is not a string becomes null here.
                        var prm = filterParameter as string;


                        // Each case tests three texts of a session: its Comment, and the NAME and
                        // Description of its result. Equal needs an exact match on any one of
                        // them, and Contains needs a substring. The Not cases keep acts where no
                        // session of any instance matches. Comparisons not listed leave the query
                        // unfiltered.
                        switch(comparison)
                        {
                            case ReportFilterComparison.Equal:
                                act = act.Where(x => x.T_INSTANCEs.Any(i => i.T_COURT_SESSION_CHRONOLOGies.Any(z => z.Comment == prm || z.T_COURT_SESSION_RESULT.NAME == prm || z.T_COURT_SESSION_RESULT.Description == prm)));
                                break;
                            case ReportFilterComparison.NotEqual:
                                act = act.Where(x => !x.T_INSTANCEs.Any(i => i.T_COURT_SESSION_CHRONOLOGies.Any(z => z.Comment == prm || z.T_COURT_SESSION_RESULT.NAME == prm || z.T_COURT_SESSION_RESULT.Description == prm)));
                                break;
                            case ReportFilterComparison.Contains:
                                act = act.Where(x => x.T_INSTANCEs.Any(i => i.T_COURT_SESSION_CHRONOLOGies.Any(z => z.Comment.Contains(prm) || z.T_COURT_SESSION_RESULT.NAME.Contains(prm) || z.T_COURT_SESSION_RESULT.Description.Contains(prm))));
                                break;
                            case ReportFilterComparison.NotContains:
                                act = act.Where(x => !x.T_INSTANCEs.Any(i => i.T_COURT_SESSION_CHRONOLOGies.Any(z => z.Comment.Contains(prm) || z.T_COURT_SESSION_RESULT.NAME.Contains(prm) || z.T_COURT_SESSION_RESULT.Description.Contains(prm))));
                                break;
                        }


                        return act;
                    },
                    GetSelectorExpressionCallback = (dataContext) =>
                    {
                        // Returns one EventTextResult per session across all instances; its
                        // ToString gives the displayed text.
                        return Caster.Expr<T_ACT, IEnumerable<EventTextResult>>(x => x.T_INSTANCEs.SelectMany(i => i.T_COURT_SESSION_CHRONOLOGies).Select(z => new EventTextResult() { Name = z.T_COURT_SESSION_RESULT.NAME, Description = z.T_COURT_SESSION_RESULT.Description, Comment = z.Comment }));
                    }
                },
                new FieldType()
                {
                    FilterTypeEnum = FieldTypeEnum.CaseFirstExecutorSetDate,
                    DisplayName = "Исполнитель назначен впервые",
                    FilterParameterEditor = FilterParameterEditor.DatePicker,
                    FilterCallback = (query, comparison, filterParameter, dataContext) =>
                    {
                        var act = query as IQueryable<T_ACT>; 
                        var dtParam = filterParameter as DateTimeRelativeValueEnumModel;

                        // If the parameter is not a DateTimeRelativeValueEnumModel, the query is
                        // returned unfiltered.
                        if (dtParam != null)
                        {
                            DateTime? start = null;
                            DateTime? end = null;

                            FieldType.GetDateTime(dtParam, out start, out end); 

                            // Equal is the inclusive range from start to end, and NotEqual is
                            // outside it. LessThan compares with start and GreaterThan with end,
                            // so a date inside the range is neither. LessThanOrEqual uses end and
                            // GreaterThanOrEqual uses start. Comparisons on nullable values are
                            // false when either side is null, so acts without FirtsExecutorSetDate
                            // fail every case, NotEqual included.
                            switch (comparison)
                            {
                                case ReportFilterComparison.Equal:
                                    act = act.Where(x => x.FirtsExecutorSetDate >= start && x.FirtsExecutorSetDate <= end);
                                    break;
                                case ReportFilterComparison.NotEqual:
                                    act = act.Where(x => x.FirtsExecutorSetDate < start || x.FirtsExecutorSetDate > end);
                                    break;
                                case ReportFilterComparison.LessThan:
                                    act = act.Where(x => x.FirtsExecutorSetDate < start);
                                    break;
                                case ReportFilterComparison.GreaterThan:
                                    act = act.Where(x => x.FirtsExecutorSetDate > end);
                                    break;
                                case ReportFilterComparison.LessThanOrEqual:
                                    act = act.Where(x => x.FirtsExecutorSetDate <= end);
                                    break;
                                case ReportFilterComparison.GreaterThanOrEqual:
                                    act = act.Where(x => x.FirtsExecutorSetDate >= start);
                                    break;
                            }
                        }

                        return act;
                    },
                    GetSelectorExpressionCallback = (dataContext) =>
                    {
                        return Caster.Expr<T_ACT, DateTime?>(x => x.FirtsExecutorSetDate);
                    },
                },
                new FieldType()
                {
                    FilterTypeEnum = FieldTypeEnum.CaseIsBancruptcy,
                    DisplayName = "Банкротное дело",
                    FilterParameterEditor = FilterParameterEditor.Checker,
                    FilterCallback = (query, comparison, filterParameter, dataContext) =>
                    {
                        var act = query as IQueryable<T_ACT>;
                        // The unboxing cast throws if the parameter is null or not a bool. The
                        // comparison is ignored and the filter is always an equality test.
                        var prm = (bool)filterParameter;

                        // IsBankruptcy is nullable, so acts with no value are dropped whether prm
                        // is true or false.
                        act = act.Where(x => x.IsBankruptcy == prm);

                        return act;
                    },
                    GetSelectorExpressionCallback = (dataContext) =>
                    {
                        return Caster.Expr<T_ACT, bool?>(x => x.IsBankruptcy);
                    },
                },
                new FieldType()
                {
                    FilterTypeEnum = FieldTypeEnum.BankruptcyCaseState,
                    DisplayName = "Стадия банкротного дела",
                    FilterParameterEditor = FilterParameterEditor.Autocomplete , 
                    ObjectSelectorType = typeof(T_BANCRUPTCY_CASE_STATE),
                    FilterCallback = (query, comparison, filterParameter, dataContext) =>
                    {
                        var act = query as IQueryable<T_ACT>;

                        var ids = (filterParameter as ObjectSelectorFilterParameter).ObjectDefinitions.Select(x => x.Id).ToList();

                        // Equal drops acts with no stage, and NotEqual keeps them. For ids {2}, an
                        // act with stage 2 passes Equal only, and an act with no stage passes
                        // NotEqual only. Other comparisons leave the query unchanged.
                        if (comparison == ReportFilterComparison.Equal)
                            act = act.Where(x => x.BankruptcyCaseStateId != null && ids.Contains(x.BankruptcyCaseStateId.Value));
                        else if (comparison == ReportFilterComparison.NotEqual)
                            act = act.Where(x => x.BankruptcyCaseStateId == null || !ids.Contains(x.BankruptcyCaseStateId.Value));

                        return act;
                    },
                    GetSelectorExpressionCallback = (dataContext) =>
                    {
                        return Caster.Expr<T_ACT, string>(x => x.T_BANCRUPTCY_CASE_STATE.NAME);
                    }
                }, 
            };
            #endregion

            fields.AddRange(newFields);
            #endregion
        }

        /// <summary>
        /// Вспомогательный класс для фильтрации по событиям в хронологии
        /// </summary>
        public class EventTextResult
        {
            /// <summary>
            /// Название события
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Описание события
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// Сводка по событию
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// Joins the non-blank values in the order Name, Description, Comment with ", " and
            /// ends with a newline. For example, Name "A", blank Description and Comment "B" give
            /// "A, B\n".
            /// </summary>
            public override string ToString()
            {
                var all = new List<string>();

                if (!string.IsNullOrWhiteSpace(Name))
                    all.Add(Name);
                if (!string.IsNullOrWhiteSpace(Description))
                    all.Add(Description);
                if (!string.IsNullOrWhiteSpace(Comment))
                    all.Add(Comment);

                // Aggregate without a seed throws on an empty sequence, so the all-blank case
                // returns "" before reaching it.
                if (all.Count == 0)
                    return ""; 

                return all.Aggregate((x, c) => string.Format("{0}, {1}", x, c)) + "\n";
            }
        }
    }


}
