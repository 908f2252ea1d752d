/*
 * Builds a court-act report filter over participant groups and a report field that lists those
 * groups' names. The filter callback receives an untyped query, narrows it to T_ACT and collects
 * the ids of the selected objects. For Equal it keeps acts where at least one participant's group,
 * or one of that group's ancestors, has a selected id. For NotEqual it keeps acts where every
 * participant avoids them. An id of -1 also matches participants with no group. The field returns
 * an expression, not values, which maps each act to the distinct group names of its participants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using TelraDor;
using BelviRo;
using ClosedXML.Excel;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        // Класс для работы со списком ЮЛ и ФЛ в шаблонных отчётах
        public class ObjectSelector
        {
            // Объявляет параметр фильтра по участникам дела
            public static readonly FieldType FilterSides = new FieldType
            {
                DisplayName = "Список участников судебного дела",
                // Значения, которые можно будет выбрать в качестве параметра фильтра: редактор выбора
                // объектов даёт Equal ("Содержит хотя бы одного из") и NotEqual ("Не содержит ни одного из")
                FilterParameterEditor = FilterParameterEditor.ObjectSelector,
                // Функция, выполняющая фильтрацию
                FilterCallback = (query, comparison, filterParameter, dataContext) =>
                {
                    // The callback is typed loosely, so the query is cast here to reach the T_ACT
                    // navigation properties used in the Where clauses below.
                    IQueryable<T_ACT> queryActs = query as IQueryable<T_ACT>;

                    // Получение выбранных объектов
                    ObjectSelectorFilterParameter typedFilterParameter = filterParameter as ObjectSelectorFilterParameter;
                    // Duplicate ids change nothing, because they are only tested with Contains and
                    // Any. Example: selecting group 5 and "no group" gives [5, -1], so noGroup is
                    // true below.
                    List<long> objectIds = typedFilterParameter.ObjectDefinitions.Select(x => x.Id).ToList();
                    // An id of -1 in the selection stands for "no group", beside the other ids.
                    bool noGroup = objectIds.Any(x => x == -1);

                    // Each participant's group is tested at ten levels: the group itself and nine
                    // steps up through T_ACT_PERSON_GROUP1. Example: a participant sits in group
                    // 12, whose parent is group 5. Selecting 5 matches through the second term, so
                    // subgroups up to nine levels below a selected group count as that group.
                    // Groups deeper than that are not reached. Equal uses Any, so an act with no
                    // participants never matches. NotEqual uses All, so such an act always passes.
                    if (comparison == ReportFilterComparison.Equal)
                    {
                        // With "no group" selected, a participant without a group also makes
                        // the act match.
                        queryActs = queryActs.Where(x => x.T_ACTPERSON_ACTs.Any(c => (noGroup && c.T_ACT_PERSON.T_ACT_PERSON_GROUP == null) || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            || objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)));
                    }
                    else if (comparison == ReportFilterComparison.NotEqual)
                    {
                        // With "no group" selected, acts with any ungrouped participant are
                        // dropped as well.
                        queryActs = queryActs.Where(x => x.T_ACTPERSON_ACTs.All(c => (!noGroup || c.T_ACT_PERSON.T_ACT_PERSON_GROUP != null) && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)
                            && !objectIds.Contains(c.T_ACT_PERSON.T_ACT_PERSON_GROUP.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.T_ACT_PERSON_GROUP1.Id)));
                    }

                    // Comparisons other than Equal and NotEqual get no Where clause, so the query
                    // comes back unfiltered.
                    return queryActs;
                }
            };

            // Поле "Присутствующие участники"
            public static DelegateGetSelectorExpression ReportField_Present =>
                        (dataContext) =>
                        {
                            // Присутствующие на судебном заседании
                            Expression persons = System.Linq.Dynamic.Caster.Expr<T_ACT, IEnumerable<string>>(x =>
                                x.T_ACTPERSON_ACTs.GroupBy(c => c.T_ACT_PERSON.T_ACT_PERSON_GROUP.Name).Select(c => c.Key));
                            // The expression is handed back unevaluated for the caller to compose
                            // into its selector. GroupBy on the group name followed by Select(Key)
                            // yields each name once per act. Example: participants in groups "A",
                            // "A" and "B" give "A" and "B".
                            return persons;
                        };
        }
    }
}
