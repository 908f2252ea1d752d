/*
 * Runs TemplatedReportRunner over in-memory entities for each report type. The helpers build
 * filters and columns and number them in order through Configuration. Entities are tied together
 * by setting both navigation properties of link objects, which the runner then follows from each
 * root entity. Each test hands Run a queryable over its list and checks the table's headers, rows
 * and totals. One test also builds the workbook, saves it to memory and reads it back with
 * ClosedXML. Tests marked CatalogueFact are skipped where the field catalogue cannot be built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelviRo;
using BelviRo.TemplatedReports.Models;
using BelviRo.TemplatedReports.Services;
using ClosedXML.Excel;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.BelviRo.TemplatedReports
{
	/// <summary>
	/// The run of a report template over objects built here (LINQ to Objects in place of the data
	/// context's tables): the catalogue's filters and column selectors of each report type, the
	/// archive mode, Or groups, grouping with sums, and the workbook the user gets.
	/// </summary>
	public class TemplatedReportRunTests
	{
		static ReportFilter Filter(FieldTypeEnum field, ReportFilterComparison comparison, object parameter, ReportFilterLogic logic = ReportFilterLogic.And)
		{
			return new ReportFilter { FilterType = field, Comparison = comparison, Parameter = parameter, Logic = logic };
		}

		static ReportColumn Column(FieldTypeEnum field, bool group = false, bool sum = false)
		{
			return new ReportColumn { ColumnType = field, GroupByThisColumn = group, SumInThisColumn = sum };
		}

		/// <summary>
		/// The order of the arrays becomes Order, counting from 0, for filters and columns alike;
		/// subscriptions are left out of every run.
		/// </summary>
		static ReportTemplateConfiguration Configuration(ReportType reportType, ReportFilter[] filters, params ReportColumn[] columns)
		{
			for (int i = 0; i < filters.Length; i++)
				filters[i].Order = i;
			for (int i = 0; i < columns.Length; i++)
				columns[i].Order = i;
			return new ReportTemplateConfiguration { ReportType = reportType, ConsiderSubscriptions = false, Filters = filters, Columns = columns };
		}

		/// <summary>
		/// Each object gets its Id from ids and the display name "#id", so these filters can match
		/// only by Id.
		/// </summary>
		static ObjectSelectorFilterParameter Objects(params long[] ids)
		{
			return new ObjectSelectorFilterParameter { ObjectDefinitions = ids.Select(x => new ObjectSelectorFilterParameter.ObjectDefinition { Id = x, DisplayName = "#" + x }).ToList() };
		}

		/// <summary>
		/// The object picked in an autocomplete box.
		/// </summary>
		static ObjectSelectorFilterParameter Picked(string displayName)
		{
			// Id is always 1 here, so only the display name tells which object was picked.
			return new ObjectSelectorFilterParameter { ObjectDefinitions = new List<ObjectSelectorFilterParameter.ObjectDefinition> { new ObjectSelectorFilterParameter.ObjectDefinition { Id = 1, DisplayName = displayName } } };
		}

		static T_MINISTRY_EMPLOYEE Employee(long id, string surname)
		{
			// Every full name reads as the surname followed by "Иван Иванович", as the columns
			// show it.
			return new T_MINISTRY_EMPLOYEE { ID = id, SURNAME = surname, NAME = "Иван", PATRONYMIC = "Иванович" };
		}

		static T_ACT Act(string number, decimal price, CaseState state, string defendant, string jurisdiction)
		{
			// Ids come from string hash codes. These can differ between processes, but each test
			// computes its filter ids with the same GetHashCode in the same run, so they match.
			var act = new T_ACT { ID = number.GetHashCode(), NUMBER = number, PRICE = price, ACT_STATE = (int)state };
			act.T_JURISDICTION = new T_JURISDICTION { ID = jurisdiction.GetHashCode(), NAME = jurisdiction };
			var link = new T_ACTPERSON_ACT { ACT_PERSON_TYPE = (long)PersonType.Defendant };
			link.T_ACT_PERSON = new T_ACT_PERSON { ID = defendant.GetHashCode(), SHORT_NAME = defendant };
			// The link is stored nowhere else: assigning both of its ends is what ties the
			// defendant to the act for the runner to find.
			link.T_ACT = act;
			return act;
		}

		static List<T_ACT> Acts()
		{
			// Four cases shared by three tests: only А40-3 is archived, only А40-4 is from 2022,
			// and Ромашка is the defendant in two of them.
			return new List<T_ACT>
			{
				Act("А40-1/2023", 100m, CaseState.Active, "ООО Ромашка", "Арбитражный суд"),
				Act("А40-2/2023", 500m, CaseState.Active, "ИП Петров", "Арбитражный суд"),
				Act("А40-3/2023", 150m, CaseState.Archive, "ООО Ромашка", "Суд общей юрисдикции"),
				Act("А40-4/2022", 120m, CaseState.Active, "ООО Лютик", "Суд общей юрисдикции"),
			};
		}

		static T_CASE_EXECUTORY Executory(long id, decimal sum, string bailiff, DateTime date, bool removed = false)
		{
			return new T_CASE_EXECUTORY { ID = id, Sum = sum, BailiffName = bailiff, ExecutoryDate = date, IsRemoved = removed };
		}

		static List<T_CASE_EXECUTORY> Executories()
		{
			// 15:30 on 17 May; number 2 falls at 05:30 on the same day and number 5 on the next
			// day.
			var may17 = new DateTime(2023, 5, 17, 15, 30, 0);
			var list = new List<T_CASE_EXECUTORY>
			{
				Executory(1, 300m, "Сидоров", may17),
				Executory(2, 200.5m, "Сидоров", may17.AddHours(-10)),
				Executory(3, 700m, "Кузнецов", may17),
				Executory(4, 5000m, "Кузнецов", may17),
				Executory(5, 100m, "Сидоров", may17.AddDays(1)),
				Executory(6, 100m, "Сидоров", may17, removed: true),
			};
			// Links Орлов, with type 2, to executory 3, Кузнецов's, which fills the co-executor
			// column of his group.
			var coexecutor = new T_MINEMPLOYEE_CASE_EXECUTORY { EmploeeTypeId = 2 };
			coexecutor.T_MINISTRY_EMPLOYEE = Employee(31, "Орлов");
			coexecutor.T_CASE_EXECUTORY = list[2];
			return list;
		}

		static ReportTemplateConfiguration ExecutoriesOfMay17GroupedByBailiff()
		{
			// The date filter names a day with no time, yet both 17 May times pass it, so it holds
			// over the whole day.
			return Configuration(ReportType.Executions,
				new[]
				{
					Filter(FieldTypeEnum.ExecutoryDate, ReportFilterComparison.Equal, new DateTimeRelativeValue { ValueEnum = DateTimeRelativeValueEnum.DateTime, DateTime = new DateTime(2023, 5, 17) }),
					Filter(FieldTypeEnum.ExecutorySum, ReportFilterComparison.LessThanOrEqual, new CostFilterParameter { ToSum = 1000m }),
				},
				Column(FieldTypeEnum.ExecutoryBailiffName, group: true),
				Column(FieldTypeEnum.ExecutorySum, sum: true),
				Column(FieldTypeEnum.ExecutoryCoexecutors));
		}

		[CatalogueFact]
		public void CasesAreFilteredByNumberAndPriceAndShowTheirDefendants()
		{
			var configuration = Configuration(ReportType.Cases,
				new[]
				{
					Filter(FieldTypeEnum.CaseNumber, ReportFilterComparison.Contains, "/2023"),
					Filter(FieldTypeEnum.CaseCost, ReportFilterComparison.Between, new CostFilterParameter { FromSum = 90m, ToSum = 200m }),
				},
				Column(FieldTypeEnum.CaseNumber), Column(FieldTypeEnum.CaseCost), Column(FieldTypeEnum.CaseDefendant));

			var table = TemplatedReportRunner.Run("Дела", configuration, Acts().AsQueryable(), null);

			// Headers are the display names of the columns' fields.
			Assert.Equal(new[] { "Номер дела", "Цена иска", "Ответчик" }, table.Headers);
			// А40-3/2023 is archived and the default archive mode takes current cases only.
			var row = Assert.Single(table.Rows);
			// Worked case: "/2023" drops А40-4/2022 and the 90–200 range drops А40-2 at 500; with
			// А40-3 gone as well, only А40-1 at 100 remains.
			Assert.Equal(new object[] { "А40-1/2023", 100m, "ООО Ромашка" }, row);
			// No column sums, so there is no totals row.
			Assert.Null(table.Totals);
		}

		[CatalogueFact]
		public void CasesAreFilteredByTheirClaimantAndExecutorAndShowTheirPartiesAndExecutors()
		{
			var acts = Acts();
			// Adds claimants to the first two cases, plus an interested party and a third party to
			// the first.
			foreach (var party in new[] { new { Act = 0, Type = PersonType.Claimant, Name = "АО Истец" }, new { Act = 1, Type = PersonType.Claimant, Name = "ООО Другой" },
				new { Act = 0, Type = PersonType.Interested, Name = "Минфин" }, new { Act = 0, Type = PersonType.ThirdParty, Name = "ИП Третий" } })
			{
				var link = new T_ACTPERSON_ACT { ACT_PERSON_TYPE = (long)party.Type };
				link.T_ACT_PERSON = new T_ACT_PERSON { ID = party.Name.GetHashCode(), SHORT_NAME = party.Name };
				link.T_ACT = acts[party.Act];
			}
			var employees = new[] { Employee(11, "Смирнов"), Employee(12, "Попов") };
			// Смирнов is the executor of the first two cases and Попов a co-executor of the first.
			foreach (var pair in new[] { new { Act = 0, Employee = 0, Type = EmployeeType.Executor }, new { Act = 0, Employee = 1, Type = EmployeeType.CoExecutor }, new { Act = 1, Employee = 0, Type = EmployeeType.Executor } })
			{
				var link = new T_MINEMPLOYEE_ACT { MINEMPLOYEE_TYPE = (int)pair.Type };
				link.T_MINISTRY_EMPLOYEE = employees[pair.Employee];
				link.T_ACT = acts[pair.Act];
			}
			var configuration = Configuration(ReportType.Cases,
				new[]
				{
					Filter(FieldTypeEnum.CaseClaimant, ReportFilterComparison.Equal, Objects("АО Истец".GetHashCode())),
					Filter(FieldTypeEnum.CaseExecutor, ReportFilterComparison.Equal, Objects(11)),
				},
				Column(FieldTypeEnum.CaseNumber), Column(FieldTypeEnum.CaseClaimant), Column(FieldTypeEnum.CaseInterested), Column(FieldTypeEnum.CaseThirdParty),
				Column(FieldTypeEnum.CaseExecutor), Column(FieldTypeEnum.CaseCoexecutor));

			var table = TemplatedReportRunner.Run("Дела", configuration, acts.AsQueryable(), null);

			// А40-2 has the executor too, but another claimant.
			Assert.Equal(new object[] { "А40-1/2023", "АО Истец", "Минфин", "ИП Третий", "Смирнов Иван Иванович", "Попов Иван Иванович" }, Assert.Single(table.Rows));
		}

		[CatalogueFact]
		public void OrJoinsGroupsOfAndedFiltersAndTheArchiveModeChoosesTheCases()
		{
			// Worked case: the Or on the first filter gives (defendant Ромашка) or (general court
			// and price from 110). А40-1 and А40-3 pass the first group; А40-3 and А40-4 at 120
			// pass the second.
			var configuration = Configuration(ReportType.Cases,
				new[]
				{
					Filter(FieldTypeEnum.CaseDefendant, ReportFilterComparison.Equal, Objects("ООО Ромашка".GetHashCode()), ReportFilterLogic.Or),
					Filter(FieldTypeEnum.CaseJurisdiction, ReportFilterComparison.Equal, Picked("Суд общей юрисдикции")),
					Filter(FieldTypeEnum.CaseCost, ReportFilterComparison.GreaterThanOrEqual, new CostFilterParameter { FromSum = 110m }),
				},
				Column(FieldTypeEnum.CaseNumber));

			configuration.ArchMode = ArchMode.CurrentAndArchive;
			var all = TemplatedReportRunner.Run("Дела", configuration, Acts().AsQueryable(), null);
			configuration.ArchMode = ArchMode.ArchiveOnly;
			var archived = TemplatedReportRunner.Run("Дела", configuration, Acts().AsQueryable(), null);

			// Ромашка's two cases, or the case of the general court priced from 110 (А40-3 is both).
			Assert.Equal(new[] { "А40-1/2023", "А40-3/2023", "А40-4/2022" }, all.Rows.Select(x => (string)x[0]).OrderBy(x => x));
			Assert.Equal(new[] { "А40-3/2023" }, archived.Rows.Select(x => (string)x[0]));
		}

		[CatalogueFact]
		public void ClaimsAreFilteredByTheirExecutorsAndFee()
		{
			var claims = new List<T_CLAIM>
			{
				new T_CLAIM { ID = 1, ClaimNumber = "П-1", FeeSum = 10m },
				new T_CLAIM { ID = 2, ClaimNumber = "П-2", FeeSum = 30m },
				new T_CLAIM { ID = 3, ClaimNumber = "П-3", FeeSum = 2m },
			};
			var executors = new[] { Employee(11, "Смирнов"), Employee(12, "Попов") };
			// As the assertion shows, type 1 links an executor and type 2 a co-executor. Смирнов
			// executes П-1 and П-3 and Попов П-2, with Смирнов as its co-executor.
			foreach (var pair in new[] { new { Claim = 0, Employee = 0, Type = 1 }, new { Claim = 1, Employee = 1, Type = 1 }, new { Claim = 2, Employee = 0, Type = 1 }, new { Claim = 1, Employee = 0, Type = 2 } })
			{
				var link = new T_MINEMPLOYEE_CLAIM { EmploeeTypeId = pair.Type };
				link.T_MINISTRY_EMPLOYEE = executors[pair.Employee];
				link.T_CLAIM = claims[pair.Claim];
			}
			// All three payments go to П-1: 100 in, 30 out, and 50 removed.
			foreach (var payment in new[] { new T_PAYMENT { PaymentSum = 100m }, new T_PAYMENT { PaymentSum = 30m, IsOutgoing = true }, new T_PAYMENT { PaymentSum = 50m, IsRemoved = true } })
				payment.T_CLAIM = claims[0];
			var configuration = Configuration(ReportType.Claims,
				new[]
				{
					Filter(FieldTypeEnum.ClaimExecutors, ReportFilterComparison.Equal, Objects(11)),
					Filter(FieldTypeEnum.ClaimFeeSum, ReportFilterComparison.GreaterThanOrEqual, new CostFilterParameter { FromSum = 5m }),
				},
				Column(FieldTypeEnum.ClaimOutgoingNumber), Column(FieldTypeEnum.ClaimExecutors), Column(FieldTypeEnum.ClaimCoexecutors), Column(FieldTypeEnum.ClaimPaymentsBalance));

			var table = TemplatedReportRunner.Run("Претензии", configuration, claims.AsQueryable(), null);

			// Смирнов is only a co-executor of П-2, and the fee of П-3 is below 5; the balance leaves out
			// the removed payment.
			Assert.Equal(new object[] { "П-1", "Смирнов Иван Иванович", "", 70m }, Assert.Single(table.Rows));
		}

		[CatalogueFact]
		public void InspectionsAreFilteredByTheFlagAndExecutorAndShowTheirExecutors()
		{
			var inspections = new List<T_CASE_INSPECTION>
			{
				new T_CASE_INSPECTION { ID = 1, PrescriptionNumber = "1-П", Unscheduled = true },
				new T_CASE_INSPECTION { ID = 2, PrescriptionNumber = "2-П", Unscheduled = false },
				new T_CASE_INSPECTION { ID = 3, PrescriptionNumber = "3-П", Unscheduled = true, IsRemoved = true },
				new T_CASE_INSPECTION { ID = 4, PrescriptionNumber = "4-П", Unscheduled = true },
			};
			// The major executor is set on the inspection itself, not through a link.
			inspections[0].T_MINISTRY_EMPLOYEE = Employee(43, "Лебедев");
			foreach (var pair in new[] { new { Inspection = 0, Employee = Employee(41, "Зайцев") }, new { Inspection = 3, Employee = Employee(42, "Козлов") } })
			{
				var link = new T_MINEMPLOYEE_CASE_INSPECTION { EmploeeTypeId = (int)EmployeeType.Executor };
				link.T_MINISTRY_EMPLOYEE = pair.Employee;
				link.T_CASE_INSPECTION = inspections[pair.Inspection];
			}
			// Two co-executors on 1-П; their names are joined by a new line in the order they were
			// added.
			foreach (var surname in new[] { "Орлов", "Белов" })
			{
				var link = new T_MINEMPLOYEE_CASE_INSPECTION { EmploeeTypeId = 2 };
				link.T_MINISTRY_EMPLOYEE = Employee(surname.GetHashCode(), surname);
				link.T_CASE_INSPECTION = inspections[0];
			}
			var configuration = Configuration(ReportType.Inspections,
				new[] { Filter(FieldTypeEnum.InspectionUnscheduled, ReportFilterComparison.Equal, true), Filter(FieldTypeEnum.InspectionExecutors, ReportFilterComparison.Equal, Objects(41)) },
				Column(FieldTypeEnum.InspectionPrescriptionNumber), Column(FieldTypeEnum.InspectionUnscheduled), Column(FieldTypeEnum.InspectionCoexecutors),
				Column(FieldTypeEnum.InspectionExecutors), Column(FieldTypeEnum.InspectionMajorExecutor));

			// 2-П fails the unscheduled flag and 3-П is removed; a true flag shows as "Да".
			var table = TemplatedReportRunner.Run("Проверки", configuration, inspections.AsQueryable(), null);

			// 4-П has another executor.
			Assert.Equal(new object[] { "1-П", "Да", "Орлов Иван Иванович\nБелов Иван Иванович", "Зайцев Иван Иванович", "Лебедев Иван Иванович" }, Assert.Single(table.Rows));
		}

		[CatalogueFact]
		public void ExecutoriesAreGroupedByBailiffWithTheirSumsAddedUp()
		{
			// Worked case: of the 17 May executories up to 1000 and not removed, Кузнецов has
			// number 3 at 700. Сидоров has numbers 1 and 2, 300 + 200.5 = 500.5, so the total is
			// 1200.5.
			var table = TemplatedReportRunner.Run("Производства", ExecutoriesOfMay17GroupedByBailiff(), Executories().AsQueryable(), null);

			// The 5000 sum is above the limit, the 18th is another day, and a removed one is left out.
			Assert.Equal(new[] { "ФИО пристава", "Сумма", "Соисполнители" }, table.Headers);
			Assert.Equal(2, table.Rows.Count);
			Assert.Equal(new object[] { "Кузнецов", 700m, "Орлов Иван Иванович" }, table.Rows[0]);
			// Сидоров's executories have no co-executor, so his cell is null.
			Assert.Equal(new object[] { "Сидоров", 500.5m, null }, table.Rows[1]);
			// Totals hold a value only in the summed column.
			Assert.Equal(new object[] { null, 1200.5m, null }, table.Totals);
		}

		[CatalogueFact]
		public void TheWorkbookHasTheRowsAndTheTotalOfTheRun()
		{
			// The title holds a colon, which Excel does not allow in sheet names; it comes back as
			// a space, hence the two spaces before "май".
			var table = TemplatedReportRunner.Run("Производства: май", ExecutoriesOfMay17GroupedByBailiff(), Executories().AsQueryable(), null);

			// Saving and reading back through a stream checks the file itself, not the objects in
			// memory.
			var stream = new MemoryStream();
			using (var workbook = TemplatedReportRunner.BuildWorkbook(new[] { table }))
				workbook.SaveAs(stream);
			stream.Position = 0;

			using (var workbook = new XLWorkbook(stream))
			{
				var sheet = Assert.Single(workbook.Worksheets);
				Assert.Equal("Производства  май", sheet.Name);
				Assert.Equal(new object[] { "ФИО пристава", "Сумма", "Соисполнители" }, Enumerable.Range(1, 3).Select(c => sheet.Cell(1, c).Value));
				Assert.Equal("Кузнецов", sheet.Cell(2, 1).Value);
				// Numbers come back from the cells as doubles.
				Assert.Equal(700.0, sheet.Cell(2, 2).Value);
				Assert.Equal("Орлов Иван Иванович", sheet.Cell(2, 3).Value);
				Assert.Equal("Сидоров", sheet.Cell(3, 1).Value);
				Assert.Equal(500.5, sheet.Cell(3, 2).Value);
				// The totals row follows the last group row and is labelled in the first column;
				// the row after it is empty.
				Assert.Equal("Итого", sheet.Cell(4, 1).Value);
				Assert.Equal(1200.5, sheet.Cell(4, 2).Value);
				Assert.True(sheet.Cell(5, 1).IsEmpty());
			}
		}

		/// <summary>
		/// A custom number field whose default was typed and then erased counts as no number, and
		/// its cell as zero, rather than stopping the run.
		/// </summary>
		[Fact]
		public void ABlankCustomNumberIsACellOfZero()
		{
			// Only the adapter's type and default are set, and the result is the decimal 0.
			Assert.Equal(0m, TemplatedReportRunner.ToCellValue(new FieldType.CustomPropertySelectorAdapter { PropertyType = PropertyType.Integer, DefaultValue = "" }));
		}

	}
}
