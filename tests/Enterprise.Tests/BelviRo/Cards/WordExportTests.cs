/*
 * Builds cases and court stages in memory, has DocGenerator.WriteInstanceDocument write them into
 * a MemoryStream, then reopens the .docx with OpenXml, validates it against the schema and reads
 * it back. The non-empty paragraphs are read as headings and each table as rows of cell texts.
 * Value looks up a two-column card row by the label in its first cell, so a label must appear
 * exactly once in its table. The tests check that stages are grouped under their case, which
 * parties and sessions are left out, and how dates, sums and judges are formatted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BelviRo;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.BelviRo.Cards
{
	/// <summary>
	/// The cards' "Вывод в MS Word": the .docx DocGenerator writes, read back with OpenXml.
	/// </summary>
	public class WordExportTests
	{
		[Fact]
		public void AnInstanceCardIsWrittenUnderItsCaseWithCourtJudgesAndSessions()
		{
			// Two claimants and one defendant; the second claimant is marked ignored, so the case
			// table must list only the first.
			var act = new T_ACT { NUMBER = "А40-1/2020", DEMAND = "Взыскание долга", PRICE = 1500.5m };
			AddParty(act, "ООО Ромашка", PersonType.Claimant, false);
			AddParty(act, "ООО Лютик", PersonType.Claimant, true);
			AddParty(act, "ИП Петров", PersonType.Defendant, false);

			var instance = new T_INSTANCE { INSTANCE_TYPE = (long)InstanceType.FirstInstance, T_COURT = new T_COURT { TITLE = "АС г. Москвы" } };
			instance.T_ACT = act;
			// One judge is bound to the stage itself and another, below, to a session; the "Судьи"
			// row expects both names joined by a comma, the stage's judge first.
			instance.T_FIRST_INSTANCEs.Add(new T_FIRST_INSTANCE { NUMBER = "А40-1/2020-1", DT_START = new DateTime(2020, 2, 3) });
			instance.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Add(new T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY { T_JUDGE = new T_JUDGE { Name = "Иванов И.И." } });
			// Sessions are added out of date order (10 April before 1 March), and the 2 March one
			// is removed, so the sessions table proves both sorting by date and filtering on
			// IsRemoved.
			var later = new T_COURT_SESSION_CHRONOLOGY { DT_DATE = new DateTime(2020, 4, 10, 14, 30, 0), T_COURT_SESSION_RESULT = new T_COURT_SESSION_RESULT { NAME = "Решение принято" } };
			later.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Add(new T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY { T_JUDGE = new T_JUDGE { Name = "Сидоров С.С." } });
			instance.T_COURT_SESSION_CHRONOLOGies.Add(later);
			instance.T_COURT_SESSION_CHRONOLOGies.Add(new T_COURT_SESSION_CHRONOLOGY { DT_DATE = new DateTime(2020, 3, 1, 10, 0, 0), Comment = "отложено", T_COURT_SESSION_RESULT = new T_COURT_SESSION_RESULT { NAME = "Отложено" } });
			instance.T_COURT_SESSION_CHRONOLOGies.Add(new T_COURT_SESSION_CHRONOLOGY { DT_DATE = new DateTime(2020, 3, 2), IsRemoved = true, Comment = "удалено" });

			Body body = Write(s => DocGenerator.WriteInstanceDocument(s, new List<T_INSTANCE> { instance }));

			Assert.Equal(new[] { "Дело № А40-1/2020", "Первая инстанция", "Судебные заседания" }, Headings(body));
			var tables = body.Elements<Table>().Select(Rows).ToList();
			// One table for the case, one for the first-instance card and one for the sessions.
			Assert.Equal(3, tables.Count);

			// The ignored claimant is left out; the sum is written in the Russian format.
			Assert.Equal("ООО Ромашка", Value(tables[0], "Истцы"));
			Assert.Equal("ИП Петров", Value(tables[0], "Ответчики"));
			// The expected text is built with the ru-RU culture rather than written as a literal,
			// so it matches whatever separators that culture uses; N2 keeps two decimals.
			Assert.Equal(1500.5m.ToString("N2", new CultureInfo("ru-RU")), Value(tables[0], "Сумма иска"));

			Assert.Equal("АС г. Москвы", Value(tables[1], "Суд"));
			Assert.Equal("А40-1/2020-1", Value(tables[1], "Номер дела"));
			Assert.Equal("03.02.2020", Value(tables[1], "Дата начала"));
			Assert.Equal("Иванов И.И., Сидоров С.С.", Value(tables[1], "Судьи"));

			// Sessions in date order under a header row; the removed one is not exported.
			Assert.Equal(new[]
			{
				new[] { "Дата", "Результат", "Комментарий" },
				new[] { "01.03.2020 10:00", "Отложено", "отложено" },
				new[] { "10.04.2020 14:30", "Решение принято", "" }
			}, tables[2]);
		}

		/// <summary>
		/// Stages are passed as case 1's appeal, case 2's first instance, then case 1's execution,
		/// so the headings show that a case gathers its stages even when another case's stage lies
		/// between them.
		/// </summary>
		[Fact]
		public void InstancesOfSeveralCasesAreGroupedUnderTheirCasesAndEachStageWritesItsOwnCard()
		{
			var first = new T_ACT { NUMBER = "1" };
			var second = new T_ACT { NUMBER = "2" };
			var appeal = Instance(first, InstanceType.Appeal);
			appeal.T_APPEALs.Add(new T_APPEAL { NUMBER = "10АП-1", APPEL_NAME = "Ответчик", APPEL_NUMBER = "15", T_APPEAL_RESULT = new T_APPEAL_RESULT { NAME = "Оставлено без изменения" } });
			var firstInstance = Instance(second, InstanceType.FirstInstance);
			var execution = Instance(first, InstanceType.Execution);
			execution.T_EXECUTIONs.Add(new T_EXECUTION { DOC = "Исполнительный лист", NUMBER = "ФС 1", PenaltySum = 100m });

			Body body = Write(s => DocGenerator.WriteInstanceDocument(s, new List<T_INSTANCE> { appeal, firstInstance, execution }));

			Assert.Equal(new[] { "Дело № 1", "Апелляция", "Исполнительное производство", "Дело № 2", "Первая инстанция" }, Headings(body));
			// Tables are case 1, the appeal, the execution, case 2 and the first instance, which
			// has no T_FIRST_INSTANCE row.
			var tables = body.Elements<Table>().Select(Rows).ToList();
			Assert.Equal("Ответчик, 15", Value(tables[1], "Жалоба"));
			Assert.Equal("Оставлено без изменения", Value(tables[1], "Результат"));
			Assert.Equal("Исполнительный лист, ФС 1", Value(tables[2], "Исполнительный документ"));
			// A stage whose own card is missing still writes its court and judges.
			Assert.Equal(new[] { "Суд", "Судьи" }, tables[4].Select(x => x[0]).ToArray());
		}

		static T_INSTANCE Instance(T_ACT act, InstanceType type)
		{
			var instance = new T_INSTANCE { INSTANCE_TYPE = (long)type };
			instance.T_ACT = act;
			return instance;
		}

		static void AddParty(T_ACT act, string name, PersonType type, bool ignored)
		{
			act.T_ACTPERSON_ACTs.Add(new T_ACTPERSON_ACT { T_ACT_PERSON = new T_ACT_PERSON { SHORT_NAME = name }, ACT_PERSON_TYPE = (long)type, IsIgnored = ignored });
		}

		/// <summary>
		/// The stream is rewound before it is read back. The body is deep-cloned so it can still be
		/// used after the document is disposed at the end of the using block.
		/// </summary>
		static Body Write(Action<Stream> write)
		{
			var stream = new MemoryStream();
			write(stream);
			stream.Position = 0;
			using (var document = WordprocessingDocument.Open(stream, false))
			{
				// Word refuses a document that breaks the schema.
				Assert.Empty(new OpenXmlValidator().Validate(document).Select(x => x.Description));
				return (Body)document.MainDocumentPart.Document.Body.CloneNode(true);
			}
		}

		/// <summary>
		/// The text of the paragraphs outside the tables, which are the headings.
		/// </summary>
		static string[] Headings(Body body)
		{
			// Empty paragraphs are dropped, so only paragraphs with text are compared.
			return body.Elements<Paragraph>().Select(x => x.InnerText).Where(x => x != "").ToArray();
		}

		static string[][] Rows(Table table)
		{
			return table.Elements<TableRow>().Select(r => r.Elements<TableCell>().Select(c => c.InnerText).ToArray()).ToArray();
		}

		static string Value(string[][] rows, string name)
		{
			// Single throws if the label is missing or repeated, which also fails the test.
			return rows.Single(x => x[0] == name)[1];
		}
	}
}
