/*
 * Reads back with OpenXml the Word output of ReportGenerator. WriteWordDocument writes a heading
 * with the week's dates, then a table for FirstRows. A second table is added only when SecondRows
 * has entries. Each table has a header row equal to ReportColumns, then one numbered row per
 * hearing, and a line break inside a value becomes a new paragraph in the cell. FillTemplate takes
 * the template's bytes and a T_ACT and fills the MERGEFIELDs with the case's values, both as
 * simple fields and as fields spread over runs. A dotted name reaches a related object, and a
 * field naming nothing known is left as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelviRo;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.BelviRo.CalendarReports
{
	/// <summary>
	/// The Word documents of the reports panel and of the case card, read back with OpenXml: the
	/// weekly hearings report and a document template filled with the case's data.
	/// </summary>
	public class WordDocumentsTests
	{
		/// <summary>
		/// JudgeName holds the court and the case number separated by a line break, so the cell
		/// gets two paragraphs; the space before the break stays at the end of the first.
		/// </summary>
		static ReportGenerator.GeneratorInfo.Element Hearing(string court, string applicant)
		{
			return new ReportGenerator.GeneratorInfo.Element
			{
				JudgeName = court + " " + Environment.NewLine + "№ Дела: А40-1/2015",
				Executor = "Иванов И. И.",
				Disput = "Взыскание долга",
				Applicant = applicant,
				Result = "Отложено (02.03.2015)"
			};
		}

		/// <summary>Each cell's paragraphs, one line each, of every row of the table.</summary>
		static List<string[][]> ReadTables(MemoryStream stream)
		{
			// The bytes are copied, so the caller's stream and its position are untouched. Each
			// cell's paragraphs are joined with "|", so "a|b" means two paragraphs.
			using (var document = WordprocessingDocument.Open(new MemoryStream(stream.ToArray()), false))
				return document.MainDocumentPart.Document.Body.Elements<Table>()
					.Select(t => t.Elements<TableRow>().Select(r => r.Elements<TableCell>().Select(c => string.Join("|", c.Elements<Paragraph>().Select(p => p.InnerText))).ToArray()).ToArray())
					.ToList();
		}

		[Fact]
		public void WeeklyReportHasThePeriodHeadingAndARowPerHearing()
		{
			var info = new ReportGenerator.GeneratorInfo
			{
				FirstWeekBegin = new DateTime(2015, 3, 2),
				FirstWeekEnd = new DateTime(2015, 3, 8),
				FirstRows = new List<ReportGenerator.GeneratorInfo.Element>
				{
					Hearing("АС г. Москвы", "ООО Ромашка" + Environment.NewLine + "ИП Петров" + Environment.NewLine),
					Hearing("АС Московской области", "")
				},
				SecondRows = new List<ReportGenerator.GeneratorInfo.Element>()
			};
			var stream = new MemoryStream();

			// The document is written into the caller's stream, which is later read through
			// ToArray whatever its position.
			ReportGenerator.WriteWordDocument(info, stream);

			// The heading is the body's first paragraph, with both dates in dd.MM.yyyy form.
			using (var document = WordprocessingDocument.Open(new MemoryStream(stream.ToArray()), false))
				Assert.Equal("Судебные заседания с 02.03.2015 по 08.03.2015", document.MainDocumentPart.Document.Body.Elements<Paragraph>().First().InnerText);
			var table = Assert.Single(ReadTables(stream));
			// One header row, then one row per hearing; an empty SecondRows adds no table, so
			// there is a single table.
			Assert.Equal(3, table.Length);
			Assert.Equal(ReportGenerator.ReportColumns, table[0]);
			// The trailing line break in Applicant leaves no empty paragraph: the two names become
			// exactly two paragraphs.
			Assert.Equal(new[] { "1", "АС г. Москвы |№ Дела: А40-1/2015", "Иванов И. И.", "Взыскание долга", "ООО Ромашка|ИП Петров", "Отложено (02.03.2015)" }, table[1]);
			Assert.Equal("2", table[2][0]);
			// An empty applicant reads back as an empty cell.
			Assert.Equal("", table[2][4]);
		}

		[Fact]
		public void SecondRowsGetTheirOwnTableNumberedFromOne()
		{
			var info = new ReportGenerator.GeneratorInfo
			{
				FirstWeekBegin = new DateTime(2015, 3, 2),
				FirstWeekEnd = new DateTime(2015, 3, 8),
				FirstRows = new List<ReportGenerator.GeneratorInfo.Element> { Hearing("АС г. Москвы", "ООО Ромашка") },
				SecondRows = new List<ReportGenerator.GeneratorInfo.Element> { Hearing("АС Московской области", "ИП Петров") }
			};
			var stream = new MemoryStream();

			ReportGenerator.WriteWordDocument(info, stream);

			var tables = ReadTables(stream);
			Assert.Equal(2, tables.Count);
			// Numbering starts again at 1 in the second table.
			Assert.Equal(new[] { "1", "АС Московской области |№ Дела: А40-1/2015" }, tables[1][1].Take(2));
		}

		[Fact]
		public void TemplateMergeFieldsAreFilledWithTheCaseValues()
		{
			var template = new MemoryStream();
			using (var document = WordprocessingDocument.Create(template, WordprocessingDocumentType.Document))
			{
				// The template covers three field shapes. The first is a SimpleField. The second
				// is a field spread over begin, code, separate, bold result and end runs, with two
				// spaces after MERGEFIELD. The third is a field whose name matches nothing in the
				// case.
				document.AddMainDocumentPart().Document = new Document(new Body(
					new Paragraph(
						new Run(new Text("Дело № ") { Space = SpaceProcessingModeValues.Preserve }),
						new SimpleField(new Run(new Text("«NUMBER»"))) { Instruction = " MERGEFIELD NUMBER \\* MERGEFORMAT " },
						new Run(new Text(", исполнитель ") { Space = SpaceProcessingModeValues.Preserve }),
						new Run(new FieldChar { FieldCharType = FieldCharValues.Begin }),
						new Run(new FieldCode(" MERGEFIELD  T_MINISTRY_EMPLOYEE.SURNAME ") { Space = SpaceProcessingModeValues.Preserve }),
						new Run(new FieldChar { FieldCharType = FieldCharValues.Separate }),
						new Run(new RunProperties(new Bold()), new Text("«T_MINISTRY_EMPLOYEE.SURNAME»")),
						new Run(new FieldChar { FieldCharType = FieldCharValues.End })),
					new Paragraph(
						new SimpleField(new Run(new Text("«Неизвестное»"))) { Instruction = " MERGEFIELD Неизвестное " })));
			}
			var act = new T_ACT { NUMBER = "А40-1/2015" };
			// The dotted field name T_MINISTRY_EMPLOYEE.SURNAME is resolved through this related
			// object.
			act.T_MINISTRY_EMPLOYEE = new T_MINISTRY_EMPLOYEE { SURNAME = "Иванов" };

			var filled = ReportGenerator.FillTemplate(template.ToArray(), act);

			using (var document = WordprocessingDocument.Open(new MemoryStream(filled), false))
			{
				var paragraphs = document.MainDocumentPart.Document.Body.Elements<Paragraph>().ToList();
				Assert.Equal("Дело № А40-1/2015, исполнитель Иванов", paragraphs[0].InnerText);
				// The spread-over field's markers are gone, leaving plain runs with the value.
				Assert.Empty(paragraphs[0].Descendants<FieldChar>());
				// The bold formatting of the result run carries over to the filled value.
				Assert.NotNull(paragraphs[0].Elements<Run>().Last().RunProperties.Bold);
				// The unknown field keeps both its placeholder text and its SimpleField element.
				Assert.Equal("«Неизвестное»", paragraphs[1].InnerText);
				Assert.Single(paragraphs[1].Elements<SimpleField>());
			}
		}
	}
}
