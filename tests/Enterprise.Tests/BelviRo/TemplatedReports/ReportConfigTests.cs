/*
 * Checks ReportConfigSerializer, which turns a ReportTemplateConfiguration into text and back. The
 * first test saves every kind of filter parameter and reads each back with its own type. The
 * second shows that a parameter of a type outside that set fails both when saved and when loaded.
 * The third turns loaded date filters into from–to ranges counted from today's date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviRo.TemplatedReports.Models;
using BelviRo.TemplatedReports.Services;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests.BelviRo.TemplatedReports
{
	/// <summary>
	/// A template's configuration is kept as text in T_REPORT_TEMPLATE.ReportConfig; the filter
	/// parameter is an object whose type the filter relies on, so it must come back as the type
	/// it was saved as.
	/// </summary>
	public class ReportConfigTests
	{
		[Fact]
		public void ConfigurationSurvivesSaveAndLoadWithTheTypesOfItsParameters()
		{
			// One filter per parameter type the filters use: string, CostFilterParameter, bool,
			// DateTimeRelativeValue, ObjectSelectorFilterParameter, long and decimal.
			var configuration = new ReportTemplateConfiguration
			{
				ReportType = ReportType.Executions,
				ArchMode = ArchMode.ArchiveOnly,
				ConsiderSubscriptions = true,
				Filters = new List<ReportFilter>
				{
					new ReportFilter { FilterType = FieldTypeEnum.ExecutoryBailiffName, Comparison = ReportFilterComparison.Contains, Parameter = "Петров", Order = 0, Logic = ReportFilterLogic.Or },
					new ReportFilter { FilterType = FieldTypeEnum.ExecutorySum, Comparison = ReportFilterComparison.Between, Parameter = new CostFilterParameter { FromSum = 10.5m, ToSum = 20m }, Order = 1 },
					new ReportFilter { FilterType = FieldTypeEnum.ExecutoryIsEnforcement, Comparison = ReportFilterComparison.Equal, Parameter = true, Order = 2 },
					new ReportFilter { FilterType = FieldTypeEnum.ExecutoryDate, Comparison = ReportFilterComparison.Equal, Parameter = new DateTimeRelativeValue { ValueEnum = DateTimeRelativeValueEnum.DateTime, DateTime = new DateTime(2023, 5, 17) }, Order = 3 },
					new ReportFilter { FilterType = FieldTypeEnum.ExecutoryCoexecutors, Comparison = ReportFilterComparison.NotEqual, Order = 4,
						Parameter = new ObjectSelectorFilterParameter { ObjectDefinitions = new List<ObjectSelectorFilterParameter.ObjectDefinition> { new ObjectSelectorFilterParameter.ObjectDefinition { Id = 7, DisplayName = "Иванов И. И." } } } },
					new ReportFilter { FilterType = FieldTypeEnum.CustomProperty, CustomPropertyId = 12, Comparison = ReportFilterComparison.Equal, Parameter = 3L, Order = 5 },
					new ReportFilter { FilterType = FieldTypeEnum.CustomProperty, CustomPropertyId = 13, Comparison = ReportFilterComparison.GreaterThan, Parameter = 2.75m, Order = 6 },
				},
				Columns = new List<ReportColumn>
				{
					new ReportColumn { ColumnType = FieldTypeEnum.ExecutoryBailiffName, Order = 0, GroupByThisColumn = true },
					new ReportColumn { ColumnType = FieldTypeEnum.CustomProperty, CustomPropertyId = 12, Order = 1, SumInThisColumn = true },
				}
			};

			// Saves to text and loads it back, as a template's ReportConfig column would be.
			var loaded = ReportConfigSerializer.Deserialize(ReportConfigSerializer.Serialize(configuration));

			Assert.Equal(ReportType.Executions, loaded.ReportType);
			Assert.Equal(ArchMode.ArchiveOnly, loaded.ArchMode);
			Assert.True(loaded.ConsiderSubscriptions);
			var filters = loaded.Filters.ToList();
			// Anonymous types compare by value, so this checks the plain fields of every filter
			// pairwise and in order.
			Assert.Equal(configuration.Filters.Select(x => new { x.FilterType, x.Comparison, x.Order, x.Logic, x.CustomPropertyId }),
				filters.Select(x => new { x.FilterType, x.Comparison, x.Order, x.Logic, x.CustomPropertyId }));
			Assert.Equal("Петров", filters[0].Parameter);
			var cost = Assert.IsType<CostFilterParameter>(filters[1].Parameter);
			Assert.Equal(10.5m, cost.FromSum);
			Assert.Equal(20m, cost.ToSum);
			Assert.Equal(true, filters[2].Parameter);
			var date = Assert.IsType<DateTimeRelativeValue>(filters[3].Parameter);
			Assert.Equal(DateTimeRelativeValueEnum.DateTime, date.ValueEnum);
			Assert.Equal(new DateTime(2023, 5, 17), date.DateTime);
			var objects = Assert.IsType<ObjectSelectorFilterParameter>(filters[4].Parameter);
			// Passes only if ObjectDefinition compares by value, since a new instance is built for
			// the comparison.
			Assert.Equal(new ObjectSelectorFilterParameter.ObjectDefinition { Id = 7, DisplayName = "Иванов И. И." }, Assert.Single(objects.ObjectDefinitions));
			// Plain JSON would read 3 as a long and 2.75 as a double, so the saved type is what
			// brings 2.75m back as a decimal.
			Assert.Equal(3L, Assert.IsType<long>(filters[5].Parameter));
			Assert.Equal(2.75m, Assert.IsType<decimal>(filters[6].Parameter));
			Assert.Equal(configuration.Columns.Select(x => new { x.ColumnType, x.CustomPropertyId, x.Order, x.GroupByThisColumn, x.SumInThisColumn }),
				loaded.Columns.Select(x => new { x.ColumnType, x.CustomPropertyId, x.Order, x.GroupByThisColumn, x.SumInThisColumn }));
		}

		[Fact]
		public void AParameterOfAnUnknownTypeIsNeitherSavedNorLoaded()
		{
			var configuration = new ReportTemplateConfiguration
			{
				Filters = new List<ReportFilter> { new ReportFilter { Parameter = new Uri("http://localhost/") } },
				Columns = new List<ReportColumn>()
			};

			// A Uri is not among the parameter types, so saving throws.
			Assert.ThrowsAny<JsonSerializationException>(() => ReportConfigSerializer.Serialize(configuration));
			// A stored parameter carries a type name beside its value; naming System.Uri there
			// makes loading throw as well.
			Assert.ThrowsAny<JsonSerializationException>(() => ReportConfigSerializer.Deserialize(
				"{\"ReportType\":0,\"Filters\":[{\"FilterType\":4,\"Comparison\":0,\"Parameter\":{\"Type\":\"System.Uri\",\"Value\":\"x\"}}],\"Columns\":[]}"));
		}

		/// <summary>
		/// A loaded date filter turns into whole days: the weeks start on a Monday at midnight, the
		/// periods take in today and their last day, and a date filter saved without its date gives
		/// no range. Two filters with no option chosen are alike.
		/// </summary>
		[Fact]
		public void DateFiltersGiveWholeDaysOrNoRange()
		{
			DateTime? from, to;
			new DateTimeRelativeValueEnumModel(null, new DateTimeRelativeValue { ValueEnum = DateTimeRelativeValueEnum.DateTime }).GetDateTime(out from, out to);
			Assert.Null(from);
			Assert.Null(to);

			var today = DateTime.Now.Date;
			foreach (var week in new[] { DateTimeRelativeValueEnum.ThisWeek, DateTimeRelativeValueEnum.NextWeek, DateTimeRelativeValueEnum.LastWeek })
			{
				new DateTimeRelativeValueEnumModel(null, new DateTimeRelativeValue { ValueEnum = week }).GetDateTime(out from, out to);
				// Days back to Monday: ((int)DayOfWeek + 6) % 7 gives 0 on Monday, 2 on Wednesday
				// and 6 on Sunday (DayOfWeek 0). The next and last week then move that Monday by
				// seven days either way.
				var monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7) + (week == DateTimeRelativeValueEnum.NextWeek ? 7 : week == DateTimeRelativeValueEnum.LastWeek ? -7 : 0));
				Assert.Equal(monday, from);
				// Only the date of the end is compared: the week ends on the Sunday six days on,
				// at whatever time of day.
				Assert.Equal(monday.AddDays(6), to.Value.Date);
			}
			foreach (var period in new[] { DateTimeRelativeValueEnum.NextWeekPeriod, DateTimeRelativeValueEnum.NextMonthPeriod, DateTimeRelativeValueEnum.YearPeriod })
			{
				new DateTimeRelativeValueEnumModel(null, new DateTimeRelativeValue { ValueEnum = period }).GetDateTime(out from, out to);
				// The year period starts a year back; the other two periods start today.
				Assert.Equal(period == DateTimeRelativeValueEnum.YearPeriod ? today.AddYears(-1) : today, from);
				// Each end is midnight after the last day, less 3 ms. The next-week period uses
				// today+8, so its last day is today+7. The month uses today+31, so its last day is
				// today+30. The year uses today+1, ending with today.
				Assert.Equal((period == DateTimeRelativeValueEnum.NextWeekPeriod ? today.AddDays(8) : period == DateTimeRelativeValueEnum.NextMonthPeriod ? today.AddDays(31) : today.AddDays(1)).AddMilliseconds(-3), to);
			}

			Assert.True(new DateTimeRelativeValueEnumModel(null).Equals(new DateTimeRelativeValueEnumModel(null)));
		}
	}
}
