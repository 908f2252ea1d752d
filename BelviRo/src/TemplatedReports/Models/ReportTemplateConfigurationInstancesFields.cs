/*
 * Adds report fields for the court instances of a case to the shared field list for case reports.
 * There are five instance types: first instance, appeal, cassation and two supervisory kinds. Each
 * field pairs a filter callback with a selector expression. The filter narrows an IQueryable of
 * T_ACT by a comparison and a user-supplied parameter, and the selector reads the displayed value
 * from the same rows. Most values come from the instance of the given INSTANCE_TYPE with the
 * largest ID, then from a record of that instance's kind-specific table. Three helper methods
 * build the court-name, event-history and next-session fields that every instance type gets. The
 * static constructor calls these helpers once per type, defines the type-specific fields inline,
 * and appends everything in one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using TelraDor;

namespace BelviRo.TemplatedReports.Models
{
	/// <summary>
	/// Has no instance state. Its only effect is what the static constructor adds to the
	/// case-report field list, plus the nested view model used to render chronology entries.
	/// </summary>
	internal class ReportTemplateConfigurationInstancesFields
	{
		/// <summary>
		/// Runs once, before the class is first used, so these fields appear in the case field list
		/// only after something touches this type. Fields collect in a local list and are appended
		/// together at the end. If any initializer below throws, nothing is appended and the type
		/// stays unusable for the rest of the process.
		/// </summary>
		static ReportTemplateConfigurationInstancesFields()
		{
			// The shared list for ReportType.Cases. Adding to it changes the field set that any
			// later reader of this list sees.
			var reportCazesFields = FieldType._FieldsTypes[ReportType.Cases];
			// Order of addition is preserved: for each instance type, court name, history and next
			// session come first, then that type's own fields.
			var casesInstanceFields = new List<FieldType>();

			// Первая инстанция
			casesInstanceFields.Add(GetInstanceCourtNameFieldType(
				"Первая инстанция",
				FieldTypeEnum.CaseFirstInstanceCourtName,
				InstanceType.FirstInstance));
			// Each helper captures its InstanceType argument in the callbacks it builds, so this
			// call yields callbacks bound to FirstInstance only.
			casesInstanceFields.Add(GetInstanceHistoryFieldType(
				"Первая инстанция",
				FieldTypeEnum.CaseFirstInstanceHistory,
				InstanceType.FirstInstance));
			// The next-session value comes from the court-session chronology of the instance, not
			// from the T_FIRST_INSTANCEs records.
			casesInstanceFields.Add(GetInstanceNextCourtSessionFieldType(
				"Первая инстанция",
				FieldTypeEnum.CaseFirstInstanceNextMeeting,
				InstanceType.FirstInstance));
			// The inline fields below each read a table specific to their instance type and a
			// column that differs per type, which is why they do not go through the shared
			// helpers.
			casesInstanceFields.AddRange(new List<FieldType>
			{
				new FieldType
				{
					// ObjectSelectorType is set to the first-instance result lookup type. The
					// filter expects an ObjectSelectorFilterParameter whose ObjectDefinitions
					// carry the IDs of the chosen results.
					FilterTypeEnum = FieldTypeEnum.CaseFirstInstanceResult,
					DisplayName = "Первая инстанция - Результат рассмотрения",
					FilterParameterEditor = FilterParameterEditor.Autocomplete,
					ObjectSelectorType = typeof(T_FIRST_INSTANCE_RESULT),
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						// The query is treated as a query over T_ACT; an as-cast gives null for
						// any other element type.
						var instances = query as IQueryable<T_ACT>;
						var filter = filterParameter as ObjectSelectorFilterParameter;
						// The chosen IDs are copied into a list once, so the Contains tests below
						// check against a fixed set.
						var ids = filter.ObjectDefinitions.Select(x => x.Id).ToList();
						// Equal keeps an act if any of its first-instance instances has any record
						// whose result is in the set; every instance of the type is checked here,
						// not only the newest. NotEqual is the exact complement: every such record
						// must have no result or one outside the set. An act with no
						// first-instance records passes NotEqual, because All is true on an empty
						// set. An empty selection makes Equal match nothing and NotEqual keep
						// every act.
						if (comparison == ReportFilterComparison.Equal)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.FirstInstance).Any(c =>
									c.T_FIRST_INSTANCEs.Any(v => v.T_FIRST_INSTANCE_RESULT != null && ids.Contains(v.T_FIRST_INSTANCE_RESULT.ID))));
						else if (comparison == ReportFilterComparison.NotEqual)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.FirstInstance).All(c =>
									c.T_FIRST_INSTANCEs.All(v => v.T_FIRST_INSTANCE_RESULT == null || !ids.Contains(v.T_FIRST_INSTANCE_RESULT.ID))));
						// The selector shows the result of the first record of the newest
						// first-instance instance (highest ID). A row can therefore pass Equal
						// through an older instance while displaying another value.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.FirstInstance).OrderByDescending(c => c.ID).FirstOrDefault().
							T_FIRST_INSTANCEs.FirstOrDefault().T_FIRST_INSTANCE_RESULT.RESULT)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseFirstInstanceCaseNumber,
					DisplayName = "Первая инстанция - Номер дела в инстанции",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						// prm is used as given, with no trimming or case folding in this code.
						var prm = filterParameter as string;
						// Each branch walks the records of every first-instance instance of the
						// act. A number that is null or empty is never treated as a match by Equal
						// or Contains.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								// Equal needs one non-blank NUMBER equal to prm in full. With prm
								// "A12-3", a record numbered "A12-3" qualifies and one numbered
								// "A12-34" does not.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.FirstInstance).Any(c =>
										c.T_FIRST_INSTANCEs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER == prm)));
								break;
							case ReportFilterComparison.NotEqual:
								// NotEqual needs every record to be blank or different. An act
								// with no first-instance records, or with only blank numbers,
								// passes.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.FirstInstance).All(c =>
										c.T_FIRST_INSTANCEs.All(v => (v.NUMBER ?? "") == "" || v.NUMBER != prm)));
								break;
							case ReportFilterComparison.Contains:
								// Contains is a substring test: prm "12" matches a record numbered
								// "A12-3".
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.FirstInstance).Any(c =>
										c.T_FIRST_INSTANCEs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER.Contains(prm))));
								break;
							case ReportFilterComparison.NotContains:
								// NotContains keeps an act when at least one non-blank number
								// lacks prm. With records "A12-3" and "B7" and prm "12", the act
								// passes through "B7". Acts whose numbers are all blank are
								// dropped.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.FirstInstance).Any(c =>
										c.T_FIRST_INSTANCEs.Any(v => (v.NUMBER ?? "") != "" && !v.NUMBER.Contains(prm))));
								break;

						}
						// Comparisons outside these four, such as LessThan, leave the query
						// untouched.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.FirstInstance).OrderByDescending(c => c.ID).FirstOrDefault().
							T_FIRST_INSTANCEs.FirstOrDefault().NUMBER)
				},
				// Апелляция
				GetInstanceCourtNameFieldType("Апелляционная инстанция", FieldTypeEnum.CaseAppealInstanceCourtName, InstanceType.Appeal),
				GetInstanceHistoryFieldType("Апелляционная инстанция", FieldTypeEnum.CaseAppealInstanceHistory, InstanceType.Appeal),
				GetInstanceNextCourtSessionFieldType("Апелляционная инстанция", FieldTypeEnum.CaseAppealInstanceNextMeeting, InstanceType.Appeal),
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseAppealInstanceStartDate,
					DisplayName = "Апелляционная инстанция - Дата поступления судебного акта",
					FilterParameterEditor = FilterParameterEditor.DatePicker,
					AllowGrouping = false,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						// Filters on DT_START of the appeal records belonging only to the newest
						// appeal instance (highest ID), which is also the instance the selector
						// shows.
						var instances = query as IQueryable<T_ACT>;
						// A parameter of another type, or none, leaves filter null. The whole
						// block is then skipped and the query is returned unfiltered.
						var filter = filterParameter as DateTimeRelativeValueEnumModel;
						// Held in a local that every branch reads. The cassation and supervisory
						// blocks differ from this one only in this value and the record table.
						var instanceType = InstanceType.Appeal;
						if (filter != null)
						{
							DateTime? start, end;
							start = end = null;
							// GetDateTime fills the two bounds that every branch compares against.
							// A bound left null makes any lifted comparison with it false.
							FieldType.GetDateTime(filter, out start, out end);
							// Meaning of each branch relative to the period from start to end:
							// Equal is inside it, inclusive. NotEqual is every record outside it.
							// LessThan is strictly before start and GreaterThan strictly after
							// end. LessThanOrEqual runs up to end and GreaterThanOrEqual from
							// start on. If the bounds span one whole day, LessThanOrEqual includes
							// that day and LessThan excludes it.
							switch (comparison)
							{
								case ReportFilterComparison.Equal:
									// Count() > 0 asks whether any appeal record of that one
									// instance falls within the period.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_APPEALs.
											Where(c => c.DT_START >= start && c.DT_START <= end).Count() > 0);
									break;
								case ReportFilterComparison.NotEqual:
									// All is true on an empty set, so an act whose newest appeal
									// instance has no appeal records passes. A record without
									// DT_START fails both sides of the test, so its act is
									// dropped.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault()
											.T_APPEALs
											.All(c => c.DT_START < start || c.DT_START > end));
									break;
								case ReportFilterComparison.LessThan:
									// Compared with start, not end, so a record dated inside the
									// period does not count here.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_APPEALs.
											Where(c => c.DT_START < start).Count() > 0);
									break;
								case ReportFilterComparison.GreaterThan:
									// Compared with end, so the period itself is excluded and only
									// later records count.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_APPEALs.
											Where(c => c.DT_START > end).Count() > 0);
									break;
								case ReportFilterComparison.LessThanOrEqual:
									// Uses end, so records inside the period count as well as all
									// earlier ones.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_APPEALs.
											Where(c => c.DT_START <= end).Count() > 0);
									break;
								case ReportFilterComparison.GreaterThanOrEqual:
									// Uses start, covering the period and everything after it.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_APPEALs.
											Where(c => c.DT_START >= start).Count() > 0);
									break;
							}
						}
						// The displayed value is DT_START of the first appeal record of the newest
						// appeal instance, as a nullable date.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, DateTime?>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
							T_APPEALs.FirstOrDefault().DT_START)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseAppealInstanceResult,
					DisplayName = "Апелляционная инстанция - Результат рассмотрения",
					FilterParameterEditor = FilterParameterEditor.Autocomplete,
					ObjectSelectorType = typeof(T_APPEAL_RESULT),
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var filter = filterParameter as ObjectSelectorFilterParameter;
						// An empty selection gives an empty list, so Equal matches nothing and
						// NotEqual keeps every act.
						var ids = filter.ObjectDefinitions.Select(x => x.Id).ToList();
						// Unlike the first-instance result filter, only the newest appeal instance
						// is inspected. Equal needs one of its appeal records to carry a result in
						// the set; NotEqual needs all of them to have none or another.
						if (comparison == ReportFilterComparison.Equal)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().T_APPEALs.
									Any(v => v.T_APPEAL_RESULT != null && ids.Contains(v.T_APPEAL_RESULT.ID)));
						else if (comparison == ReportFilterComparison.NotEqual)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().T_APPEALs.
									All(v => v.T_APPEAL_RESULT == null || !ids.Contains(v.T_APPEAL_RESULT.ID)));
						// The selector shows the NAME of the result linked to the first appeal
						// record of that instance.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
							T_APPEALs.FirstOrDefault().T_APPEAL_RESULT.NAME)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseAppealInstanceCaseNumber,
					DisplayName = "Апелляционная инстанция - Номер дела в инстанции",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var prm = filterParameter as string;
						// These are the same four text comparisons as for the first-instance
						// number, restricted to the appeal records of the newest appeal instance.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								// (NUMBER ?? "") != "" excludes both null and empty numbers before
								// the equality test.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
										T_APPEALs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER == prm));
								break;
							case ReportFilterComparison.NotEqual:
								// An instance with no appeal records, or only blank numbers,
								// satisfies this All, so its act passes NotEqual.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
										T_APPEALs.All(v => (v.NUMBER ?? "") == "" || v.NUMBER != prm));
								break;
							case ReportFilterComparison.Contains:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
										T_APPEALs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER.Contains(prm)));
								break;
							case ReportFilterComparison.NotContains:
								// One non-blank number without prm is enough to keep the act.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
										T_APPEALs.Any(v => (v.NUMBER ?? "") != "" && !v.NUMBER.Contains(prm)));
								break;

						}
						// The selector shows NUMBER from the first appeal record of the newest
						// appeal instance.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
							T_APPEALs.FirstOrDefault().NUMBER)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseAppealInstanceApplicant,
					DisplayName = "Апелляционная инстанция - Заявитель в инстанции (апеллятор)",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var prm = filterParameter as string;
						// APPEL_NAME is matched as free text. A partial name works only with
						// Contains: prm "Trade" matches a stored "Trade House" under Contains but
						// not under Equal.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
										T_APPEALs.Any(v => (v.APPEL_NAME ?? "") != "" && v.APPEL_NAME == prm));
								break;
							case ReportFilterComparison.NotEqual:
								// NotEqual keeps acts where no non-blank applicant equals prm,
								// including acts whose newest appeal instance has no records.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
										T_APPEALs.All(v => (v.APPEL_NAME ?? "") == "" || v.APPEL_NAME != prm));
								break;
							case ReportFilterComparison.Contains:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
										T_APPEALs.Any(v => (v.APPEL_NAME ?? "") != "" && v.APPEL_NAME.Contains(prm)));
								break;
							case ReportFilterComparison.NotContains:
								// NotContains needs a non-blank applicant without prm, so an
								// instance with no appeal records is dropped here while NotEqual
								// keeps it.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
										T_APPEALs.Any(v => (v.APPEL_NAME ?? "") != "" && !v.APPEL_NAME.Contains(prm)));
								break;

						}
						// The displayed applicant is APPEL_NAME of the first appeal record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Appeal).OrderByDescending(c => c.ID).FirstOrDefault().
							T_APPEALs.FirstOrDefault().APPEL_NAME)
				},

				// Кассационная инстанция
				GetInstanceCourtNameFieldType("Кассационная инстанция", FieldTypeEnum.CaseCassationInstanceCourtName, InstanceType.Cassation),
				GetInstanceHistoryFieldType("Кассационная инстанция", FieldTypeEnum.CaseCassationInstanceHistory, InstanceType.Cassation),
				GetInstanceNextCourtSessionFieldType("Кассационная инстанция", FieldTypeEnum.CaseCassationInstanceNextMeeting, InstanceType.Cassation),
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseCassationInstanceStartDate,
					DisplayName = "Кассационная инстанция - Дата поступления судебного акта",
					FilterParameterEditor = FilterParameterEditor.DatePicker,
					AllowGrouping = false,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						// Follows the appeal start-date filter step for step, reading DT_START of
						// T_CASSATIONs under the newest cassation instance.
						var instances = query as IQueryable<T_ACT>;
						var filter = filterParameter as DateTimeRelativeValueEnumModel;
						var instanceType = InstanceType.Cassation;
						if (filter != null)
						{
							DateTime? start, end;
							start = end = null;
							// The bounds are computed once per call and reused by every branch.
							FieldType.GetDateTime(filter, out start, out end);
							switch (comparison)
							{
								case ReportFilterComparison.Equal:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_CASSATIONs.
											Where(c => c.DT_START >= start && c.DT_START <= end).Count() > 0);
									break;
								case ReportFilterComparison.NotEqual:
									// A cassation record with no DT_START makes this All false and
									// removes its act from a NotEqual result. An instance with no
									// cassation records passes.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault()
											.T_CASSATIONs
											.All(c => c.DT_START < start || c.DT_START > end));
									break;
								case ReportFilterComparison.LessThan:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_CASSATIONs.
											Where(c => c.DT_START < start).Count() > 0);
									break;
								// If start and end span one day, LessThan finds a record dated the
								// day before, and GreaterThan finds one dated the day after. A
								// record on that day itself satisfies neither.
								case ReportFilterComparison.GreaterThan:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_CASSATIONs.
											Where(c => c.DT_START > end).Count() > 0);
									break;
								case ReportFilterComparison.LessThanOrEqual:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_CASSATIONs.
											Where(c => c.DT_START <= end).Count() > 0);
									break;
								case ReportFilterComparison.GreaterThanOrEqual:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_CASSATIONs.
											Where(c => c.DT_START >= start).Count() > 0);
									break;

							}
						}
						// The selector shows DT_START of the first cassation record of the newest
						// cassation instance.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, DateTime?>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
							T_CASSATIONs.FirstOrDefault().DT_START)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseCassationInstanceResult,
					DisplayName = "Кассационная инстанция - Результат рассмотрения",
					FilterParameterEditor = FilterParameterEditor.Autocomplete,
					ObjectSelectorType = typeof(T_APPEAL_RESULT),
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						// The ID set is compared with the T_APPEAL_RESULT linked to each cassation
						// record. This is the same lookup type the appeal result field uses, and
						// ObjectSelectorType matches it.
						var instances = query as IQueryable<T_ACT>;
						var filter = filterParameter as ObjectSelectorFilterParameter;
						// An empty selection makes Equal match nothing and NotEqual keep every
						// act.
						var ids = filter.ObjectDefinitions.Select(x => x.Id).ToList();
						// Only the newest cassation instance's records are checked. Equal needs
						// one result in the set; NotEqual needs every record to have no result or
						// one outside it.
						if (comparison == ReportFilterComparison.Equal)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().T_CASSATIONs.
									Any(v => v.T_APPEAL_RESULT != null && ids.Contains(v.T_APPEAL_RESULT.ID)));
						else if (comparison == ReportFilterComparison.NotEqual)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().T_CASSATIONs.
									All(v => v.T_APPEAL_RESULT == null || !ids.Contains(v.T_APPEAL_RESULT.ID)));
						// The displayed value is the NAME of the result of the first cassation
						// record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
							T_CASSATIONs.FirstOrDefault().T_APPEAL_RESULT.NAME)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseCassationInstanceCaseNumber,
					DisplayName = "Кассационная инстанция - Номер дела в инстанции",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var prm = filterParameter as string;
						// Text comparisons on NUMBER of the cassation records under the newest
						// cassation instance. Blank numbers never match Equal or Contains.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								// prm must equal the whole stored number; "A12" does not match
								// "A12-3".
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
										T_CASSATIONs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER == prm));
								break;
							case ReportFilterComparison.NotEqual:
								// NotEqual passes when every record is blank or different,
								// including when there are no records.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
										T_CASSATIONs.All(v => (v.NUMBER ?? "") == "" || v.NUMBER != prm));
								break;
							case ReportFilterComparison.Contains:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
										T_CASSATIONs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER.Contains(prm)));
								break;
							case ReportFilterComparison.NotContains:
								// Any single non-blank number lacking prm keeps the act.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
										T_CASSATIONs.Any(v => (v.NUMBER ?? "") != "" && !v.NUMBER.Contains(prm)));
								break;

						}
						// The selector shows NUMBER from the first cassation record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
							T_CASSATIONs.FirstOrDefault().NUMBER)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseCassationInstanceApplicant,
					DisplayName = "Кассационная инстанция - Заявитель в инстанции (кассатор)",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var prm = filterParameter as string;
						// Matches CASSATION_NAME of the cassation records. Equal and Contains skip
						// blank names, and NotEqual treats them as non-matching.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
										T_CASSATIONs.Any(v => (v.CASSATION_NAME ?? "") != "" && v.CASSATION_NAME == prm));
								break;
							case ReportFilterComparison.NotEqual:
								// Equal needs the full stored name; use Contains for a fragment.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
										T_CASSATIONs.All(v => (v.CASSATION_NAME ?? "") == "" || v.CASSATION_NAME != prm));
								break;
							case ReportFilterComparison.Contains:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
										T_CASSATIONs.Any(v => (v.CASSATION_NAME ?? "") != "" && v.CASSATION_NAME.Contains(prm)));
								break;
							case ReportFilterComparison.NotContains:
								// With names "Trade House" and "Alpha" and prm "Trade", the act
								// passes through "Alpha".
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
										T_CASSATIONs.Any(v => (v.CASSATION_NAME ?? "") != "" && !v.CASSATION_NAME.Contains(prm)));
								break;

						}
						// The displayed applicant is CASSATION_NAME of the first cassation record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.Cassation).OrderByDescending(c => c.ID).FirstOrDefault().
							T_CASSATIONs.FirstOrDefault().CASSATION_NAME)
				},

				// Надзор
				GetInstanceCourtNameFieldType("Надзор", FieldTypeEnum.CaseWatchCourtName, InstanceType.WatchSubject),
				GetInstanceHistoryFieldType("Надзор", FieldTypeEnum.CaseWatchHistory, InstanceType.WatchSubject),
				GetInstanceNextCourtSessionFieldType("Надзор", FieldTypeEnum.CaseWatchNextMeeting, InstanceType.WatchSubject),
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseWatchStartDate,
					DisplayName = "Надзор - Дата поступления судебного акта",
					FilterParameterEditor = FilterParameterEditor.DatePicker,
					AllowGrouping = false,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						// The same date logic again, over DT_START of T_WATCH_SUBJECTs under the
						// newest WatchSubject instance.
						var instances = query as IQueryable<T_ACT>;
						var filter = filterParameter as DateTimeRelativeValueEnumModel;
						// The InstanceType here decides which instance is considered newest. The
						// record table in each branch must match it.
						var instanceType = InstanceType.WatchSubject;
						if (filter != null)
						{
							DateTime? start, end;
							start = end = null;
							// A null filter parameter never reaches this call, because of the
							// check above.
							FieldType.GetDateTime(filter, out start, out end);
							switch (comparison)
							{
								case ReportFilterComparison.Equal:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUBJECTs.
											Where(c => c.DT_START >= start && c.DT_START <= end).Count() > 0);
									break;
								case ReportFilterComparison.NotEqual:
									// All over an empty T_WATCH_SUBJECTs set is true, so an
									// instance without records passes NotEqual.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUBJECTs
											.All(c => c.DT_START < start || c.DT_START > end));
									break;
								case ReportFilterComparison.LessThan:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUBJECTs.
											Where(c => c.DT_START < start).Count() > 0);
									break;
								case ReportFilterComparison.GreaterThan:
									// Strictly after end; a record dated exactly at end does not
									// count.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUBJECTs.
											Where(c => c.DT_START > end).Count() > 0);
									break;
								case ReportFilterComparison.LessThanOrEqual:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUBJECTs.
											Where(c => c.DT_START <= end).Count() > 0);
									break;
								case ReportFilterComparison.GreaterThanOrEqual:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUBJECTs.
											Where(c => c.DT_START >= start).Count() > 0);
									break;

							}
						}
						// The selector shows DT_START of the first WatchSubject record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, DateTime?>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
							T_WATCH_SUBJECTs.FirstOrDefault().DT_START)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseWatchResult,
					DisplayName = "Надзор - Результат рассмотрения",
					FilterParameterEditor = FilterParameterEditor.Autocomplete,
					ObjectSelectorType = typeof(T_WATCH_STAGE),
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						// The selectable values are T_WATCH_STAGE rows, and the filter compares
						// their IDs with the stage linked to each record.
						var instances = query as IQueryable<T_ACT>;
						var filter = filterParameter as ObjectSelectorFilterParameter;
						// An empty selection makes Equal match nothing and NotEqual keep every
						// act.
						var ids = filter.ObjectDefinitions.Select(x => x.Id).ToList();
						// Equal needs a record with a stage in the set. NotEqual needs every
						// record to have no stage or another one; records with no stage never
						// block NotEqual.
						if (comparison == ReportFilterComparison.Equal)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUBJECTs.
									Any(v => v.T_WATCH_STAGE != null && ids.Contains(v.T_WATCH_STAGE.ID)));
						else if (comparison == ReportFilterComparison.NotEqual)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUBJECTs.
									All(v => v.T_WATCH_STAGE == null || !ids.Contains(v.T_WATCH_STAGE.ID)));
						// The displayed value is the NAME of the stage of the first WatchSubject
						// record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
							T_WATCH_SUBJECTs.FirstOrDefault().T_WATCH_STAGE.NAME)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseWatchCaseNumber,
					DisplayName = "Надзор - Номер дела в инстанции",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var prm = filterParameter as string;
						// NUMBER comparisons over the WatchSubject records of the newest instance
						// of that type.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								// Blank numbers are excluded, so an empty prm cannot match a blank
								// number here.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUBJECTs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER == prm));
								break;
							case ReportFilterComparison.NotEqual:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUBJECTs.All(v => (v.NUMBER ?? "") == "" || v.NUMBER != prm));
								break;
							case ReportFilterComparison.Contains:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUBJECTs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER.Contains(prm)));
								break;
							case ReportFilterComparison.NotContains:
								// Keeps the act when at least one non-blank number lacks prm.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUBJECTs.Any(v => (v.NUMBER ?? "") != "" && !v.NUMBER.Contains(prm)));
								break;

						}
						// The selector shows NUMBER from the first WatchSubject record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
							T_WATCH_SUBJECTs.FirstOrDefault().NUMBER)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseWatchApplicant,
					DisplayName = "Надзор - Заявитель в инстанции",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var prm = filterParameter as string;
						// The applicant for this instance type is read from the COMPLAINT column.
						// Blank values are skipped by Equal and Contains.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUBJECTs.Any(v => (v.COMPLAINT ?? "") != "" && v.COMPLAINT == prm));
								break;
							case ReportFilterComparison.NotEqual:
								// Every record must be blank or differ from prm for NotEqual to
								// keep the act.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUBJECTs.All(v => (v.COMPLAINT ?? "") == "" || v.COMPLAINT != prm));
								break;
							case ReportFilterComparison.Contains:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUBJECTs.Any(v => (v.COMPLAINT ?? "") != "" && v.COMPLAINT.Contains(prm)));
								break;
							case ReportFilterComparison.NotContains:
								// One non-blank COMPLAINT value without prm is enough to keep the
								// act.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUBJECTs.Any(v => (v.COMPLAINT ?? "") != "" && !v.COMPLAINT.Contains(prm)));
								break;

						}
						// The displayed applicant is COMPLAINT of the first WatchSubject record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSubject).OrderByDescending(c => c.ID).FirstOrDefault().
							T_WATCH_SUBJECTs.FirstOrDefault().COMPLAINT)
				},

				// Надзор (Верховный суд РФ)
				GetInstanceCourtNameFieldType("Надзор (ВС РФ)", FieldTypeEnum.CaseSuperWatchCourtName, InstanceType.WatchSupCourt),
				GetInstanceHistoryFieldType("Надзор (ВС РФ)", FieldTypeEnum.CaseSuperWatchHistory, InstanceType.WatchSupCourt),
				GetInstanceNextCourtSessionFieldType("Надзор (ВС РФ)", FieldTypeEnum.CaseSuperWatchNextMeeting, InstanceType.WatchSupCourt),
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseSuperWatchStartDate,
					DisplayName = "Надзор (ВС РФ) - Дата поступления судебного акта",
					FilterParameterEditor = FilterParameterEditor.DatePicker,
					AllowGrouping = false,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						// The same date logic, over DT_START of T_WATCH_SUP_COURT_RFs under the
						// newest WatchSupCourt instance.
						var instances = query as IQueryable<T_ACT>;
						var filter = filterParameter as DateTimeRelativeValueEnumModel;
						// The InstanceType must agree with the T_WATCH_SUP_COURT_RFs table used in
						// each branch.
						var instanceType = InstanceType.WatchSupCourt;
						if (filter != null)
						{
							DateTime? start, end;
							start = end = null;
							// A bound left null by GetDateTime makes every comparison against it
							// false.
							FieldType.GetDateTime(filter, out start, out end);
							switch (comparison)
							{
								case ReportFilterComparison.Equal:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUP_COURT_RFs.
											Where(c => c.DT_START >= start && c.DT_START <= end).Count() > 0);
									break;
								case ReportFilterComparison.NotEqual:
									// A record with no DT_START fails this All; no records at all
									// passes it.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUP_COURT_RFs
											.All(c => c.DT_START < start || c.DT_START > end));
									break;
								case ReportFilterComparison.LessThan:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUP_COURT_RFs.
											Where(c => c.DT_START < start).Count() > 0);
									break;
								case ReportFilterComparison.GreaterThan:
									// GreaterThan compares with end and LessThan with start, so
									// neither includes the period itself.
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUP_COURT_RFs.
											Where(c => c.DT_START > end).Count() > 0);
									break;
								case ReportFilterComparison.LessThanOrEqual:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUP_COURT_RFs.
											Where(c => c.DT_START <= end).Count() > 0);
									break;
								case ReportFilterComparison.GreaterThanOrEqual:
									instances = instances.Where(x =>
										x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUP_COURT_RFs.
											Where(c => c.DT_START >= start).Count() > 0);
									break;

							}
						}
						// The selector shows DT_START of the first WatchSupCourt record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, DateTime?>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
							T_WATCH_SUP_COURT_RFs.FirstOrDefault().DT_START)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseSuperWatchResult,
					DisplayName = "Надзор (ВС РФ) - Результат рассмотрения",
					FilterParameterEditor = FilterParameterEditor.Autocomplete,
					ObjectSelectorType = typeof(T_WATCH_STAGE),
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						// Compares chosen T_WATCH_STAGE IDs with the stage of each WatchSupCourt
						// record, as the WatchSubject result field does for its own table.
						var instances = query as IQueryable<T_ACT>;
						var filter = filterParameter as ObjectSelectorFilterParameter;
						var ids = filter.ObjectDefinitions.Select(x => x.Id).ToList();
						// Only the newest WatchSupCourt instance is examined. An empty selection
						// drops every act under Equal and keeps every act under NotEqual.
						if (comparison == ReportFilterComparison.Equal)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUP_COURT_RFs.
									Any(v => v.T_WATCH_STAGE != null && ids.Contains(v.T_WATCH_STAGE.ID)));
						else if (comparison == ReportFilterComparison.NotEqual)
							instances = instances.Where(x =>
								x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().T_WATCH_SUP_COURT_RFs.
									All(v => v.T_WATCH_STAGE == null || !ids.Contains(v.T_WATCH_STAGE.ID)));
						// The displayed value is the NAME of the stage of the first WatchSupCourt
						// record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
							T_WATCH_SUP_COURT_RFs.FirstOrDefault().T_WATCH_STAGE.NAME)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseSuperWatchCaseNumber,
					DisplayName = "Надзор (ВС РФ) - Номер дела в инстанции",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var prm = filterParameter as string;
						// NUMBER comparisons for the WatchSupCourt records. Blank numbers never
						// match Equal or Contains.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUP_COURT_RFs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER == prm));
								break;
							case ReportFilterComparison.NotEqual:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUP_COURT_RFs.All(v => (v.NUMBER ?? "") == "" || v.NUMBER != prm));
								break;
							case ReportFilterComparison.Contains:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUP_COURT_RFs.Any(v => (v.NUMBER ?? "") != "" && v.NUMBER.Contains(prm)));
								break;
							case ReportFilterComparison.NotContains:
								// NotContains succeeds through any one non-blank number that lacks
								// prm.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUP_COURT_RFs.Any(v => (v.NUMBER ?? "") != "" && !v.NUMBER.Contains(prm)));
								break;

						}
						// The selector shows NUMBER from the first WatchSupCourt record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
							T_WATCH_SUP_COURT_RFs.FirstOrDefault().NUMBER)
				},
				new FieldType
				{
					FilterTypeEnum = FieldTypeEnum.CaseSuperWatchApplicant,
					DisplayName = "Надзор (ВС РФ) - Заявитель в инстанции",
					FilterParameterEditor = FilterParameterEditor.TextBox,
					FilterCallback = (query, comparison, filterParameter, dataContext) =>
					{
						var instances = query as IQueryable<T_ACT>;
						var prm = filterParameter as string;
						// The applicant comes from COMPLAINT, as for WatchSubject, but from the
						// WatchSupCourt records.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUP_COURT_RFs.Any(v => (v.COMPLAINT ?? "") != "" && v.COMPLAINT == prm));
								break;
							case ReportFilterComparison.NotEqual:
								// Acts with no records, or only blank complaints, pass NotEqual.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUP_COURT_RFs.All(v => (v.COMPLAINT ?? "") == "" || v.COMPLAINT != prm));
								break;
							case ReportFilterComparison.Contains:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUP_COURT_RFs.Any(v => (v.COMPLAINT ?? "") != "" && v.COMPLAINT.Contains(prm)));
								break;
							case ReportFilterComparison.NotContains:
								// With complaints "Trade House" and "Alpha" and prm "Trade", the
								// act is kept because of "Alpha".
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
										T_WATCH_SUP_COURT_RFs.Any(v => (v.COMPLAINT ?? "") != "" && !v.COMPLAINT.Contains(prm)));
								break;

						}
						// The displayed applicant is COMPLAINT of the first WatchSupCourt record.
						return instances;
					},
					GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
						x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)InstanceType.WatchSupCourt).OrderByDescending(c => c.ID).FirstOrDefault().
							T_WATCH_SUP_COURT_RFs.FirstOrDefault().COMPLAINT)
				}
			});
			reportCazesFields.AddRange(casesInstanceFields);
		}

		/// <summary>
		/// Builds the court-name field for one instance type. The filter keeps acts whose newest
		/// instance of instanceType (highest ID) has its COURT id in the chosen set of
		/// Dictionary_Court_List entries, or not in it for NotEqual. The selector shows the TITLE
		/// of that instance's T_COURT. Both lambdas capture instanceType, so each call yields
		/// callbacks bound to its own type. Grouping is allowed on this field, unlike the date
		/// fields in this class.
		/// </summary>
		private static FieldType GetInstanceCourtNameFieldType(string instanceDisplayName,
			FieldTypeEnum fieldTypeEnum, InstanceType instanceType)
		{
			return new FieldType()
			{
				FilterTypeEnum = fieldTypeEnum,
				DisplayName = instanceDisplayName + " - Наименование суда",
				FilterParameterEditor = FilterParameterEditor.ObjectSelector,
				ObjectSelectorType = typeof (Dictionary_Court_List),
				AllowGrouping = true,
				FilterCallback = (query, comparison, filterParameter, dataContext) =>
				{
					var instances = query as IQueryable<T_ACT>;
					var filter = filterParameter as ObjectSelectorFilterParameter;
					// An empty selection makes the Equal test false for every act.
					var ids = filter.ObjectDefinitions.Select(x => x.Id).ToList();
					// Only the newest instance's COURT is compared; courts of older instances of
					// the same type are ignored.
					if (comparison == ReportFilterComparison.Equal)
						instances = instances.Where(x => ids.Contains(
							x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).OrderByDescending(c => c.ID).
								FirstOrDefault().COURT.Value));
					else if (comparison == ReportFilterComparison.NotEqual)
						instances = instances.Where(x => !ids.Contains(
							x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).OrderByDescending(c => c.ID).
								FirstOrDefault().COURT.Value));
					// Comparisons other than Equal and NotEqual have no effect on this field.
					return instances;
				},
				GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, string>(x =>
					x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).OrderByDescending(c => c.ID).
						FirstOrDefault().T_COURT.TITLE)
			};
		}

		/// <summary>
		/// Builds the events-and-sessions field for one instance type from the court-session
		/// chronology of the newest instance of instanceType. Entries with IsRemoved == true are
		/// ignored everywhere; a null flag counts as not removed, because the test is != true. The
		/// filter applies the same period comparisons as the start-date fields to DT_DATE. The
		/// selector yields every remaining entry, newest date first, as ChronologyViewModel items.
		/// </summary>
		private static FieldType GetInstanceHistoryFieldType(string instanceDisplayName,
			FieldTypeEnum fieldTypeEnum, InstanceType instanceType)
		{
			return new FieldType
			{
				FilterTypeEnum = fieldTypeEnum,
				DisplayName = instanceDisplayName + " - События и заседания",
				FilterParameterEditor = FilterParameterEditor.DatePicker,
				AllowGrouping = false,
				FilterCallback = (query, comparison, filterParameter, dataContext) =>
				{
					var instances = query as IQueryable<T_ACT>;
					// Any other parameter type leaves filter null, and the query is returned
					// unchanged.
					var filter = filterParameter as DateTimeRelativeValueEnumModel;
					if (filter != null)
					{
						DateTime? start, end;
						start = end = null;
						FieldType.GetDateTime(filter, out start, out end);
						// If the bounds cover one day, Equal keeps an act with any non-removed
						// entry on that day, while LessThan needs an entry dated before that day.
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.IsRemoved != true && c.DT_DATE >= start && c.DT_DATE <= end).Count() > 0);
								break;
							case ReportFilterComparison.NotEqual:
								// Removed entries are filtered out before the All, so they cannot
								// block the act. An instance with no remaining entries passes.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.IsRemoved != true).
										All(c => c.DT_DATE < start || c.DT_DATE > end));
								break;
							case ReportFilterComparison.LessThan:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.IsRemoved != true && c.DT_DATE < start).Count() > 0);
								break;
							case ReportFilterComparison.GreaterThan:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.IsRemoved != true && c.DT_DATE > end).Count() > 0);
								break;
							case ReportFilterComparison.LessThanOrEqual:
								// Inclusive of the whole period: any non-removed entry up to end
								// counts.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.IsRemoved != true && c.DT_DATE <= end).Count() > 0);
								break;
							case ReportFilterComparison.GreaterThanOrEqual:
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.IsRemoved != true && c.DT_DATE >= start).Count() > 0);
								break;
						}
					}
					// The selector projects each entry's date, session result name and comment. An
					// entry without a linked result contributes a null name.
					return instances;
				},
				GetSelectorExpressionCallback = dataContext => Caster.Expr<T_ACT, IEnumerable<ChronologyViewModel>>(x =>
					x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).OrderByDescending(c => c.ID).
						FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
						Where(c => c.IsRemoved != true).
						OrderByDescending(c => c.DT_DATE).
						Select(c => new ChronologyViewModel
						{
							DateTime = c.DT_DATE,
							ResultName = c.T_COURT_SESSION_RESULT.NAME,
							ResultComment = c.Comment
						}))
			};
		}

		/// <summary>
		/// Builds the next-session field. Its value is the earliest DT_DATE among the chronology
		/// entries of the newest instance of instanceType that have a date, are not removed, fall
		/// on or after today at midnight, and whose session result has KadId equal to the fixed
		/// identifier string used in every branch. The filter compares that one date with the
		/// period, and the selector returns it. The subquery is repeated in each branch and in the
		/// selector, so a change to the entry criteria has to be made in all of them to keep filter
		/// and display consistent.
		/// </summary>
		private static FieldType GetInstanceNextCourtSessionFieldType(string instanceDisplayName,
			FieldTypeEnum fieldTypeEnum, InstanceType instanceType)
		{
			return new FieldType
			{
				FilterTypeEnum = fieldTypeEnum,
				DisplayName = instanceDisplayName + " - Дата следующего заседания",
				FilterParameterEditor = FilterParameterEditor.DatePicker,
				AllowGrouping = false,
				FilterCallback = (query, comparison, filterParameter, dataContext) =>
				{
					var instances = query as IQueryable<T_ACT>;
					var filter = filterParameter as DateTimeRelativeValueEnumModel;
					// now is the date reported by the data context with the time cut off, so an
					// entry at 10:00 today still counts as upcoming. It is read each time the
					// filter runs.
					var now = dataContext.GetSystemDate().Date;
					if (filter != null)
					{
						DateTime? start, end;
						start = end = null;
						FieldType.GetDateTime(filter, out start, out end);
						switch (comparison)
						{
							case ReportFilterComparison.Equal:
								// Equal requires the upcoming date to lie within the period; the
								// subquery appears twice, once per bound. With no upcoming entry
								// the date is null, both lifted comparisons are false, and the act
								// is dropped.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE >= start &&
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE <= end
									);
								break;
							case ReportFilterComparison.NotEqual:
								// NotEqual keeps acts whose next session falls before start or
								// after end. A missing date makes both comparisons false, so acts
								// without an upcoming session are dropped here too.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE < start ||
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE > end
									);
								break;
							case ReportFilterComparison.LessThan:
								// With start on a day next week, LessThan keeps acts whose next
								// session falls between today and the day before start. Earlier
								// dates are already excluded by the >= now condition.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE <
									start);
								break;
							case ReportFilterComparison.GreaterThan:
								// Strictly after end, so a next session within the period does not
								// count.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE > end);
								break;
							case ReportFilterComparison.LessThanOrEqual:
								// Covers the period and everything from today up to it.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE <= end);
								break;
							case ReportFilterComparison.GreaterThanOrEqual:
								// Keeps acts whose next session is on or after start.
								instances = instances.Where(x =>
									x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long) instanceType).
										OrderByDescending(c => c.ID).FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
										Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE >= start);
								break;
						}
					}
					// Comparisons without a branch, and a missing filter parameter, return the
					// query as received.
					return instances;
				},
				GetSelectorExpressionCallback = dataContext =>
				{
					// The selector reads now when the expression is built, separately from the
					// filter's reading, and captures it in the expression. The date shown is
					// therefore relative to when GetSelectorExpressionCallback was invoked.
					var now = dataContext.GetSystemDate().Date;
					return Caster.Expr<T_ACT, DateTime?>(x =>
					x.T_INSTANCEs.Where(c => c.INSTANCE_TYPE == (long)instanceType).OrderByDescending(c => c.ID).
						FirstOrDefault().T_COURT_SESSION_CHRONOLOGies.
						Where(c => c.DT_DATE != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.IsRemoved != true && c.DT_DATE >= now).OrderBy(c => c.DT_DATE).FirstOrDefault().DT_DATE);
				}
			};
		}

		/// <summary>
		/// Holds one chronology entry for display: the entry's date, the name of its session
		/// result, and its comment, as projected by the history selector.
		/// </summary>
		internal class ChronologyViewModel
		{
			public DateTime? DateTime { get; set; }
			public string ResultName { get; set; }
			public string ResultComment { get; set; }

			/// <summary>
			/// Renders "date - result", adding ": comment" when the comment has non-whitespace
			/// text. The time is shown only when the hour or minute is non-zero: an entry at 14:30
			/// shows the short date plus the short time, and one at midnight shows the date alone.
			/// A null DateTime leaves the part before " - " empty. Environment.NewLine is removed
			/// from the comment part, joining multi-line comments with no separator. Date and time
			/// formats follow the current culture.
			/// </summary>
			public override string ToString()
			{
				return string.Format("{0} - {1}{2}",
					DateTime.HasValue ? (DateTime.Value.ToShortDateString() + (DateTime.Value.Hour != 0 || DateTime.Value.Minute != 0
						? " " + DateTime.Value.ToShortTimeString()
						: "")) : "", ResultName,
					(string.IsNullOrWhiteSpace(ResultComment) ? "" : ": " + ResultComment).Replace(Environment.NewLine, ""));
			}
		}
	}
}
