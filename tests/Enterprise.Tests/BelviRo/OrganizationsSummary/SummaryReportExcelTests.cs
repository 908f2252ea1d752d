/*
 * Builds the organisations summary workbook from the figures of two organisations over one
 * quarter. The returned bytes are reopened with ClosedXML, and the title, both header rows, the
 * data lines and the total line are checked cell by cell.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using OrganizationsSummary;
using Xunit;

namespace Enterprise.Tests.BelviRo.OrganizationsSummary
{
	public class SummaryReportExcelTests
	{
		[Fact]
		public void WorkbookHasThePeriodALinePerOrganisationAndABoldTotal()
		{
			var bytes = SummaryReportService.BuildExcel(new DateTime(2023, 1, 1), new DateTime(2023, 3, 31), new[]
			{
				new SummaryReportFigures { Name = "Водоканал", GotInWorkCount = 3, GotInWorkSum = 1500.50m, PassedToCourtsCount = 1,
					RecoveredCount = 2, RecoveredSum = 300m, TotalInCourts = 1, TotalSumInCourts = 700m },
				new SummaryReportFigures { Name = "Теплосеть", GotInWorkCount = 1, GotInWorkSum = 99.50m, ExecutoryCount = 1, ExecutorySum = 250m },
			});

			using (var workbook = new XLWorkbook(new MemoryStream(bytes)))
			{
				var sheet = workbook.Worksheet(1);
				var title = sheet.Cell(1, 1).GetString();
				Assert.Contains(new DateTime(2023, 1, 1).ToShortDateString(), title);
				Assert.Contains(new DateTime(2023, 3, 31).ToShortDateString(), title);
				Assert.Equal("Организация", sheet.Cell(2, 1).GetString());
				// Each section header sits in every second column from column 2 and spans a count
				// column and a sum column; columns 10 and 11 are the in-courts pair.
				Assert.Equal(new[] { "Получено в работу", "Передано в суды", "Взыскано", "Исполнительное производство", "Всего в судах" },
					new[] { 2, 4, 6, 8, 10 }.Select(x => sheet.Cell(2, x).GetString()));
				Assert.Equal("Кол-во (шт.)", sheet.Cell(3, 10).GetString());
				Assert.Equal("Сумма (руб.)", sheet.Cell(3, 11).GetString());

				Assert.Equal("Водоканал", sheet.Cell(4, 1).GetString());
				// The first organisation's line is row 4, right under the two header rows and the
				// title.
				Assert.Equal(3, sheet.Cell(4, 2).GetDouble());
				Assert.Equal(1500.5, sheet.Cell(4, 3).GetDouble());
				Assert.Equal(700, sheet.Cell(4, 11).GetDouble());
				// A count without a known sum leaves the sum empty rather than 0.
				Assert.Equal(1, sheet.Cell(4, 4).GetDouble());
				Assert.True(sheet.Cell(4, 5).IsEmpty());
				Assert.Equal("Теплосеть", sheet.Cell(5, 1).GetString());
				Assert.False(sheet.Cell(5, 1).Style.Font.Bold);

				// The total line adds up counts and sums; a sum no organisation has stays empty.
				Assert.Equal("Итого", sheet.Cell(6, 1).GetString());
				Assert.True(sheet.Cell(6, 1).Style.Font.Bold);
				// Totals are 3+1=4 for counts and 1500.50+99.50=1600 for sums. PassedToCourtsCount
				// is set only on the first line, which gives a total of 1 with its sum still
				// empty.
				Assert.Equal(4, sheet.Cell(6, 2).GetDouble());
				Assert.Equal(1600, sheet.Cell(6, 3).GetDouble());
				Assert.Equal(1, sheet.Cell(6, 4).GetDouble());
				Assert.True(sheet.Cell(6, 5).IsEmpty());
				Assert.Equal(300, sheet.Cell(6, 7).GetDouble());
				Assert.Equal(250, sheet.Cell(6, 9).GetDouble());
				// Nothing is written below the total line.
				Assert.True(sheet.Cell(7, 1).IsEmpty());
			}
		}
	}
}
