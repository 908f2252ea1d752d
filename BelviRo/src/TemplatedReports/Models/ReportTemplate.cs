using System;
using System.Collections.Generic;
using System.Linq.Dynamic;
using BelviRo.TemplatedReports.Results;
using BelviRo.TemplatedReports.Fetchs;
using TelraDor.Models;
using BelviRo.TemplatedReports.ViewModels;
using BelviRo.TemplatedReports.Controllers;
using TelraDor.BusinessObjects;
using TelraDor;
using TelraDor.Common;
using System.Data.Linq;
using BelleLor.Win32;

namespace BelviRo.TemplatedReports.Models
{
	/// <summary>
	/// The list of template columns for the case report.
	/// </summary>
	public class ReportTemplateFields2
	{
		/// <summary>
		/// Filled by the constructor; each entry pairs a field kind with its display, sort and
		/// fetch settings.
		/// </summary>
		public List<ReportField> ReportBasicFields { get; set; }

		/// <summary>
		/// Reads the NUMBER property of the record by reflection, whatever column the entry
		/// describes.
		/// </summary>
		private static T GetValue<T>(T_CASE_RECEIVING source)
		{
			// The property name comes from the serializer helper, so renaming NUMBER follows it;
			// the cast to T throws unless NUMBER has that type.
			return (T)source.GetType().GetProperty(WELVOLOR.Core.Common.SystemEntitySerializer.Serializer.SerializeMemberName<T_CASE_RECEIVING>(x => x.NUMBER)).GetValue(source);

		}

		/// <summary>
		/// Builds the column list afresh each time; the entries are not shared between instances.
		/// </summary>
		public ReportTemplateFields2()
		{
			{
				// List order is column order; FilterTypeNumber and FilterActions choose the filter
				// block, as several blocks can exist for one field kind.
				ReportBasicFields = new List<ReportField> {

									new TemplateField()
									{
										// Only the first entry lists FetchSelectors; the others
										// use the "Default" fetch with none.
										IsSortable = true,
										FilterTypeEnum = FieldTypeEnum.CaseNumber,
										DisplayName = "Номер дела",
										FilterTypeNumber=0,
										FilterActions=0,
										Class="width-30",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default",
											 FetchSelectors=new List<string>{
												 WELVOLOR.Core.Common.SystemEntitySerializer.Serializer.SerializeMemberName<T_ACT>(x=>x.NUMBER)
											 }

										},
										GetValueCallback = GetValue<String>,
									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum = FieldTypeEnum.CaseClaimant,
										DisplayName = "Истец",
										FilterTypeNumber=12,
										FilterActions=12,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum = FieldTypeEnum.CaseDefendant,
										DisplayName = "Ответчик",
										FilterTypeNumber=13,
										FilterActions=12,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,


									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum = FieldTypeEnum.CaseInterested,
										DisplayName = "Заинтересованное лицо",
										FilterTypeNumber=14,
										FilterActions=12,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,


									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum= FieldTypeEnum.CaseThirdParty,
										DisplayName = "Третье лицо",
										FilterTypeNumber=15,
										FilterActions=12,
										Class="width-15",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,
									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum= FieldTypeEnum.CaseAbonentNumber,
										DisplayName = "Номер абонента",
										FilterTypeNumber=1,
										FilterActions=2,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,


									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseJurisdiction,
										DisplayName = "Подведомственность",
										FilterTypeNumber=18,
										FilterActions=18,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,


									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum= FieldTypeEnum.CaseCourt,
										DisplayName = "Наименование суда",
										FilterTypeNumber=19,
										FilterActions=19,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,


									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseOurStatus,
										DisplayName = "Наш статус в деле",
										FilterTypeNumber=31,
										FilterActions=31,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,


									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseDisput,
										DisplayName = "Вид спора",
										FilterTypeNumber=21,
										FilterActions=21,
										Class="width-30",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,


									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseActIssue,
										DisplayName = "Предмет спора",
										FilterTypeNumber=20,
										FilterActions=20,
										Class="width-30",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,


									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseActStatus,
										DisplayName = "Текущая стадия",
										FilterTypeNumber=24,
										FilterActions=24,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,
									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseDemand,
										DisplayName = "Предмет требований",
										FilterTypeNumber=1,
										FilterActions=2,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseImpactAssessment,
										DisplayName = "Оценка последствий",
										FilterTypeNumber=1,
										FilterActions=2,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseComment,
										DisplayName = "Комментарий",
										FilterTypeNumber=1,
										FilterActions=2,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseCost,
										DisplayName = "Цена иска",
										FilterTypeNumber=2,
										FilterActions=3,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseActualCost,
										DisplayName = "Актуальная стоимость",
										FilterTypeNumber=2,
										FilterActions=3,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseDamageCost,
										DisplayName = "Штрафные санкции",
										FilterTypeNumber=2,
										FilterActions=3,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseStartDate,
										DisplayName = "Дата поступления иска в суд",
										FilterTypeNumber=3,
										FilterActions=4,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseResolutionDate,
										DisplayName = "Дата решения",
										FilterTypeNumber=3,
										FilterActions=4,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseAppealDeadlineDate,
										DisplayName = "Срок обжалования истекает",
										FilterTypeNumber=3,
										FilterActions=4,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseForceDate,
										DisplayName = "Решение вступает в силу",
										FilterTypeNumber=3,
										FilterActions=4,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseClosedDate,
										DisplayName = "Производство по делу закончено",
										FilterTypeNumber=3,
										FilterActions=4,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseNextSessionDate,
										DisplayName = "Дата следующего заседания",
										FilterTypeNumber=3,
										FilterActions=4,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseMajorSetDate,
										DisplayName = "Дата назначения ответственного исполнителя",
										FilterTypeNumber=4,
										FilterActions=4,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseMeasures,
										DisplayName = "Описание мер",
										FilterTypeNumber=1,
										FilterActions=2,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseCounterCaseNumber,
										DisplayName = "Номер встречного иска",
										FilterTypeNumber=1,
										FilterActions=2,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseCounterCaseStartDate,
										DisplayName = "Дата открытия встречного иска",
										FilterTypeNumber=3,
										FilterActions=4,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseCounterCaseSum,
										DisplayName = "Сумма встречного иска",
										FilterTypeNumber=2,
										FilterActions=3,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseMeasuresComment,
										DisplayName = "Комментарии к встречным мерам",
										FilterTypeNumber=1,
										FilterActions=2,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseMajorExecutor,
										DisplayName = "Ответственный исполнитель",
										FilterTypeNumber=37,
										FilterActions=37,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseOrganization,
										DisplayName = "Организация",
										FilterTypeNumber=34,
										FilterActions=34,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseDepartment,
										DisplayName = "Подразделение отв. исполнителя",
										FilterTypeNumber=35,
										FilterActions=35,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseExecutor,
										DisplayName = "Исполнитель",
										FilterTypeNumber=40,
										FilterActions=40,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CaseCoexecutor,
										DisplayName = "Соисполнители",
										FilterTypeNumber=39,
										FilterActions=39,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum= FieldTypeEnum.CaseParticipantGroup,
										DisplayName = "Группа участника дела",
										FilterTypeNumber=12,
										FilterActions=12,
										Class="width-20",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
									new TemplateField()
									{
										IsSortable = true,
										FilterTypeEnum=FieldTypeEnum.CasePaymentsBalance,
										DisplayName = "Баланс по платежам",
										FilterTypeNumber =2,
										FilterActions=3,
										Class="width-10",
										ValueFetch= new BasicFetch {
											 IsActive= true,
											 FetchName="Default"
										},
										GetValueCallback = GetValue<String>,

									},
				};
			}
		}
	}



	/// <summary>
	/// The common shape of a report column: its kind, its filter-block numbers, its title and its
	/// CSS class.
	/// </summary>
	public abstract class ReportField
	{
		/// <summary>
		/// Links the column to the matching FieldType in the catalogue.
		/// </summary>
		public FieldTypeEnum FilterTypeEnum { get; set; }
		/// <summary>
		/// Отдельный тип, для создания блоков фильтрации.
		/// Так как даже для одного типа могут создаваться различные блоки.
		/// </summary>
		public int FilterTypeNumber { get; set; }
		/// <summary>
		/// Paired with FilterTypeNumber; in the template list most text fields use 1 and 2, money 2
		/// and 3, dates 3 and 4.
		/// </summary>
		public int FilterActions { get; set; }
		/// <summary>
		/// Whether the user may sort by this column.
		/// </summary>
		public bool IsSortable { get; set; }
		/// <summary>
		/// The column header text.
		/// </summary>
		public string DisplayName { get; set; }
		/// <summary>
		/// A CSS width class such as "width-10".
		/// </summary>
		public string Class { get; set; }
		/// <summary>
		/// Определяем условие показа свойства в качестве свойства.
		/// </summary>
		public bool ShowCondition { get; set; }
		/// <summary>
		/// Определяем условие возможности сортировки по свойству
		/// </summary>
		public bool SortableCondition { get; set; }
	}

	/// <summary>
	/// Представляет общий класс полей шаблона
	/// </summary>
	public class TemplateField : ReportField
	{
		#region Properties
		/// <summary>
		/// A wrapper over the protected field, so subclasses can set the fetch directly.
		/// </summary>
		public Fetch ValueFetch
		{
			// Returns whatever fetch was last set; it may be null.
			get
			{
				// No copy is made; the caller gets the stored instance.
				return fetchValue;
			}
			// Stores the reference as given.
			set
			{
				// Replaces the previous fetch.
				fetchValue = value;
			}
		}

		/// <summary>
		/// Turns a T_CASE_RECEIVING record into the text shown in the cell.
		/// </summary>
		public Func<T_CASE_RECEIVING, string> GetValueCallback { get; set; }
		#endregion
					#region BusinessLogic
			#region  Data Members
			/// <summary>
			/// The backing field for ValueFetch.
			/// </summary>
			protected Fetch fetchValue;
			#endregion
		#endregion

	}

}
