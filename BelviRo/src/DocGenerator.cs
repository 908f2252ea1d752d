/*
 * Builds Word (.docx) reports with the Open XML SDK from T_CLAIM, T_ACT and T_INSTANCE objects and
 * opens each one with the shell. Each Generate method picks a unique path under the temp folder,
 * writes the document into a file stream through the matching Write method, and opens the file
 * once the stream is closed. Case and instance exports both go through Write, which takes pairs of
 * a case and its instances. For each pair it emits the case heading and table, then for each
 * instance a heading, a field table from StageRows and, when there are any, a table of sessions.
 * Every table is made by MakeTable from two-cell rows built by Row, with dates and sums formatted
 * in ru-RU by the Format overloads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Writes the cards of a case to a Word document (.docx) and opens it with the program the
    /// system has for such files. For each case: its card (number, dispute, parties, responsible
    /// employee), then the card of each instance given: court, the fields of its stage, judges and
    /// the court sessions.
    /// </summary>
    public static class DocGenerator
    {
        /// <summary>
        /// Shared by both Format overloads and the session timestamps, so numbers come out with
        /// ru-RU grouped thousands and a comma decimal separator, e.g. 1234.5 with "N2" gives 1
        /// 234,50.
        /// </summary>
        static readonly CultureInfo m_Culture = new CultureInfo("ru-RU");

        /// <summary>
        /// Exports the given instances, each under the card of its case.
        /// </summary>
        public static void GenerateInstanceDocument(List<T_INSTANCE> instances)
        {
            // The file name uses the first instance that has a case; if none has one, or the list
            // is empty, the generic name is used and the document holds only the closing empty
            // paragraph.
            T_ACT act = instances.Select(x => x.T_ACT).FirstOrDefault(x => x != null);
            string fileName = NewDocumentPath(act == null ? "Инстанции" : "Дело " + act.NUMBER);
            // File.Create replaces any file at that path, but NewDocumentPath makes the name
            // unique. Open runs after the using block, so the stream is closed and the file is
            // complete before the viewer reads it.
            using (FileStream stream = File.Create(fileName))
            {
                WriteInstanceDocument(stream, instances);
            }
            Open(fileName);
        }

        /// <summary>
        /// Exports the case card followed by the cards of the given instances.
        /// </summary>
        public static void GenerateCaseDocument(T_ACT act, List<T_INSTANCE> instances)
        {
            // A null NUMBER just leaves the name as the prefix, because string concatenation
            // treats null as empty.
            string fileName = NewDocumentPath("Дело " + act.NUMBER);
            using (FileStream stream = File.Create(fileName))
            {
                WriteCaseDocument(stream, act, instances);
            }
            Open(fileName);
        }

        /// <summary>
        /// Exports the card of a claim (the case card's "whole claim" export).
        /// </summary>
        public static void GenerateClaimDocument(T_CLAIM claim)
        {
            string fileName = NewDocumentPath("Претензия " + claim.ClaimNumber);
            using (FileStream stream = File.Create(fileName))
            {
                WriteClaimDocument(stream, claim);
            }
            Open(fileName);
        }

        public static void WriteClaimDocument(Stream stream, T_CLAIM claim)
        {
            // The package is built in memory and written to the stream when the document is
            // disposed at the end of this using.
            using (WordprocessingDocument document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                Body body = new Body();
                document.AddMainDocumentPart().Document = new Document(body);
                // Size 32 is in half-points, so the title is 16 pt.
                body.Append(Heading("Претензия № " + claim.ClaimNumber, 32));
                // Related objects that are missing give null values, which MakeTable shows as
                // empty cells, so the table always has these ten rows.
                body.Append(MakeTable(new List<string[]>
                {
                    Row("Дата претензии", Format(claim.ClaimDate)),
                    Row("Сумма претензии", Format(claim.ClaimSum)),
                    Row("Организация", claim.T_MINISTRY_DEPARTMENT == null ? null : claim.T_MINISTRY_DEPARTMENT.NAME),
                    Row("Вид спора", claim.T_DISPUT == null ? null : claim.T_DISPUT.NAME),
                    Row("Стадия", claim.T_CLAIMS_STAGE == null ? null : claim.T_CLAIMS_STAGE.NAME),
                    Row("Основные требования", claim.BasicRequirements),
                    Row("Прочие требования", claim.OtherRequirements),
                    Row("Куда направлена", claim.WhereSent),
                    Row("Оплачено", Format(claim.PaidSum)),
                    Row("Дата оплаты", Format(claim.PaidDate))
                }));
                body.Append(new Paragraph());
                document.MainDocumentPart.Document.Save();
            }
        }

        /// <summary>
        /// Writes the instances, grouped under their cases in the order the cases first appear.
        /// </summary>
        public static void WriteInstanceDocument(Stream stream, IEnumerable<T_INSTANCE> instances)
        {
            // GroupBy keeps the order in which each case first appears and the order of instances
            // within it. For example, A1 (case X), B1 (case Y), A2 (case X) gives X: A1, A2 and
            // then Y: B1. Instances without a case form a null group, which Write prints without a
            // case card.
            Write(stream, instances.GroupBy(x => x.T_ACT).Select(x => new KeyValuePair<T_ACT, IEnumerable<T_INSTANCE>>(x.Key, x)));
        }

        public static void WriteCaseDocument(Stream stream, T_ACT act, IEnumerable<T_INSTANCE> instances)
        {
            // A single pair, so the case card is written once, ahead of all the instances. A null
            // act gives only the instance cards.
            Write(stream, new[] { new KeyValuePair<T_ACT, IEnumerable<T_INSTANCE>>(act, instances) });
        }

        static void Write(Stream stream, IEnumerable<KeyValuePair<T_ACT, IEnumerable<T_INSTANCE>>> cases)
        {
            using (WordprocessingDocument document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                MainDocumentPart mainPart = document.AddMainDocumentPart();
                Body body = new Body();
                mainPart.Document = new Document(body);

                // Cards go into the body one after another in the order of the pairs. Nothing
                // separates them except the headings.
                foreach (var item in cases)
                {
                    // A null case skips only the card; its instances are still written.
                    if (item.Key != null)
                        WriteCase(body, item.Key);
                    foreach (T_INSTANCE instance in item.Value)
                        WriteInstance(body, instance);
                }
                // Word keeps a paragraph after a closing table.
                body.Append(new Paragraph());

                mainPart.Document.Save();
            }
        }

        /// <summary>
        /// Heading and table both use act.NUMBER, and a case without parties of a given type gets
        /// an empty cell, because Persons then joins nothing.
        /// </summary>
        static void WriteCase(Body body, T_ACT act)
        {
            body.Append(Heading("Дело № " + act.NUMBER, 32));
            body.Append(MakeTable(new List<string[]>
            {
                Row("Номер дела", act.NUMBER),
                Row("Дата поступления", Format(act.DT_START)),
                Row("Вид спора", act.T_DISPUT == null ? null : act.T_DISPUT.NAME),
                Row("Требования", act.DEMAND),
                Row("Сумма иска", Format(act.PRICE)),
                Row("Истцы", Persons(act, PersonType.Claimant)),
                Row("Ответчики", Persons(act, PersonType.Defendant)),
                Row("Третьи лица", Persons(act, PersonType.ThirdParty)),
                Row("Заинтересованные лица", Persons(act, PersonType.Interested)),
                Row("Ответственный сотрудник", act.T_MINISTRY_EMPLOYEE == null ? null : act.T_MINISTRY_EMPLOYEE.DisplayName),
                Row("Комментарий", act.Comment)
            }));
        }

        static void WriteInstance(Body body, T_INSTANCE instance)
        {
            // The heading text comes from the instance type. Size 28 half-points is 14 pt, one
            // step below the case heading.
            body.Append(Heading(Common.GetNameInstance((InstanceType)instance.INSTANCE_TYPE), 28));

            // Court first, then the stage fields, then the judges. When no judge is found,
            // string.Join gives an empty string and the row is still shown.
            List<string[]> rows = new List<string[]> { Row("Суд", instance.T_COURT == null ? null : instance.T_COURT.TITLE) };
            rows.AddRange(StageRows(instance));
            rows.Add(Row("Судьи", string.Join(", ", Judges(instance))));
            body.Append(MakeTable(rows));

            // Removed sessions are left out, and OrderBy puts sessions with no date before every
            // dated one.
            List<T_COURT_SESSION_CHRONOLOGY> sessions = instance.T_COURT_SESSION_CHRONOLOGies
                .Where(x => !x.IsRemoved)
                .OrderBy(x => x.DT_DATE)
                .ToList();
            // An instance without sessions ends after its field table, with no sessions heading.
            if (sessions.Count == 0) return;

            body.Append(Heading("Судебные заседания", 24));
            // The first row is the header, and its three cells fix the column count that MakeTable
            // reads from the first row.
            List<string[]> sessionRows = new List<string[]> { new[] { "Дата", "Результат", "Комментарий" } };
            sessionRows.AddRange(sessions.Select(x => new[]
            {
                x.DT_DATE.HasValue ? x.DT_DATE.Value.ToString("dd.MM.yyyy HH:mm", m_Culture) : "",
                x.T_COURT_SESSION_RESULT == null ? "" : x.T_COURT_SESSION_RESULT.NAME,
                x.Comment
            }));
            body.Append(MakeTable(sessionRows));
        }

        /// <summary>
        /// The fields of the instance's own card, by its stage.
        /// </summary>
        static IEnumerable<string[]> StageRows(T_INSTANCE instance)
        {
            // Each case takes the first stage record of its kind. If there is none, or the type
            // matches no case, break falls through to the empty result below, and the table then
            // holds only court and judges.
            switch ((InstanceType)instance.INSTANCE_TYPE)
            {
                case InstanceType.FirstInstance:
                    T_FIRST_INSTANCE first = instance.T_FIRST_INSTANCEs.FirstOrDefault();
                    if (first == null) break;
                    return new[]
                    {
                        Row("Номер дела", first.NUMBER),
                        Row("Дата начала", Format(first.DT_START)),
                        Row("Результат", first.T_FIRST_INSTANCE_RESULT == null ? null : first.T_FIRST_INSTANCE_RESULT.RESULT),
                        Row("Взыскано", Format(first.DEBT_RECOVERY)),
                        Row("Должники", string.Join("; ", first.T_FIRST_INSTANCE_DEPTORs.Select(x => (x.T_ACT_PERSON == null ? "" : x.T_ACT_PERSON.SHORT_NAME) + " " + x.DEBT_SUMM))),
                        Row("Дополнительно", first.ADDITION_INFO)
                    };
                case InstanceType.Appeal:
                    T_APPEAL appeal = instance.T_APPEALs.FirstOrDefault();
                    if (appeal == null) break;
                    return new[]
                    {
                        Row("Номер дела", appeal.NUMBER),
                        Row("Дата начала", Format(appeal.DT_START)),
                        Row("Жалоба", Join(appeal.APPEL_NAME, appeal.APPEL_NUMBER, Format(appeal.APPEL_DATA))),
                        Row("Результат", appeal.T_APPEAL_RESULT == null ? null : appeal.T_APPEAL_RESULT.NAME),
                        Row("Взыскано", Format(appeal.DEBT_RECOVERY)),
                        Row("Госпошлина", Join(Format(appeal.STATE_DUTY), appeal.STATE_DUTY_DOC, Format(appeal.STATE_DUTY_DATE))),
                        Row("Дополнительно", appeal.ADDITION_INFO)
                    };
                case InstanceType.Cassation:
                    T_CASSATION cassation = instance.T_CASSATIONs.FirstOrDefault();
                    if (cassation == null) break;
                    return new[]
                    {
                        Row("Номер дела", cassation.NUMBER),
                        Row("Дата начала", Format(cassation.DT_START)),
                        Row("Жалоба", Join(cassation.CASSATION_NAME, cassation.CASSATION_NUMBER, Format(cassation.CASSATION_DATA))),
                        Row("Результат", cassation.T_APPEAL_RESULT == null ? null : cassation.T_APPEAL_RESULT.NAME),
                        Row("Взыскано", Format(cassation.DEBT_RECOVERY)),
                        Row("Госпошлина", Join(Format(cassation.STATE_DUTY), cassation.STATE_DUTY_DOC, Format(cassation.STATE_DUTY_DATE))),
                        Row("Дополнительно", cassation.ADDITION_INFO)
                    };
                case InstanceType.WatchSubject:
                    T_WATCH_SUBJECT watch = instance.T_WATCH_SUBJECTs.FirstOrDefault();
                    if (watch == null) break;
                    return new[]
                    {
                        Row("Номер дела", watch.NUMBER),
                        Row("Дата начала", Format(watch.DT_START)),
                        Row("Жалоба", Join(watch.COMPLAINT, watch.COMPLAINT_NUM, Format(watch.DT_COMPLAINT))),
                        Row("Результат", watch.INSTANCE_RESULT),
                        Row("Взыскано", Format(watch.DEBT_RECOVERY)),
                        Row("Госпошлина", Join(Format(watch.STATE_DUTY), watch.STATE_DUTY_DOC, Format(watch.STATE_DUTY_DATE))),
                        Row("Дополнительно", watch.ADDITION_INF)
                    };
                case InstanceType.WatchSupCourt:
                    T_WATCH_SUP_COURT_RF supreme = instance.T_WATCH_SUP_COURT_RFs.FirstOrDefault();
                    if (supreme == null) break;
                    return new[]
                    {
                        Row("Номер дела", supreme.NUMBER),
                        Row("Дата начала", Format(supreme.DT_START)),
                        Row("Жалоба", Join(supreme.COMPLAINT, supreme.COMPLAINT_NUM, Format(supreme.DT_COMPLAINT))),
                        Row("Результат", supreme.INSTANCE_RESULT),
                        Row("Взыскано", Format(supreme.DEBT_RECOVERY)),
                        Row("Госпошлина", Join(Format(supreme.STATE_DUTY), supreme.STATE_DUTY_DOC, Format(supreme.STATE_DUTY_DATE))),
                        Row("Дополнительно", supreme.ADDITION_INF)
                    };
                case InstanceType.Execution:
                    T_EXECUTION execution = instance.T_EXECUTIONs.FirstOrDefault();
                    if (execution == null) break;
                    return new[]
                    {
                        Row("Исполнительный документ", Join(execution.DOC, execution.NUMBER, Format(execution.DT_NUMBER))),
                        Row("Кем выдан", execution.WHO),
                        Row("Дата предъявления", Format(execution.DT_FIRST)),
                        Row("Письмо в полицию", Join(execution.PoliceLetterNumber, Format(execution.PoliceLetterDate))),
                        Row("Постановление о возбуждении ИП", Join(execution.ExecProcessResolutionNumber, Format(execution.ExecProcessResolutionDate))),
                        Row("Документ о взыскании", Join(execution.PenaltyDocumentNumber, Format(execution.PenaltyDocumentDate))),
                        Row("Сумма взыскания", Format(execution.PenaltySum)),
                        Row("Дополнительно", execution.EXECUTION_INFO)
                    };
            }
            // An empty array rather than null, so AddRange in WriteInstance needs no check.
            return new string[0][];
        }

        /// <summary>
        /// Judges of the instance and of its sessions, each once, in the order first met.
        /// </summary>
        static IEnumerable<string> Judges(T_INSTANCE instance)
        {
            // Judges bound to the instance come first, then those of each session that is not
            // removed. Links without a judge are skipped, and Distinct compares names, so two
            // judges with the same Name show once.
            return instance.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies
                .Concat(instance.T_COURT_SESSION_CHRONOLOGies.Where(x => !x.IsRemoved).SelectMany(x => x.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies))
                .Where(x => x.T_JUDGE != null)
                .Select(x => x.T_JUDGE.Name)
                .Distinct();
        }

        static string Persons(T_ACT act, PersonType type)
        {
            // The PersonType value is compared as long with ACT_PERSON_TYPE. Ignored links and
            // links with no person are left out.
            return string.Join(", ", act.T_ACTPERSON_ACTs
                .Where(x => x.ACT_PERSON_TYPE == (long)type && !x.IsIgnored && x.T_ACT_PERSON != null)
                .Select(x => x.T_ACT_PERSON.SHORT_NAME));
        }

        static string[] Row(string name, string value)
        {
            return new[] { name, value };
        }

        /// <summary>
        /// The non-empty parts, separated by commas.
        /// </summary>
        static string Join(params string[] parts)
        {
            // Whitespace-only parts count as empty too, so no doubled commas appear.
            return string.Join(", ", parts.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        static string Format(DateTime? date)
        {
            // Date only, day.month.year. A missing date gives null, which Join drops and MakeTable
            // shows as an empty cell.
            return date.HasValue ? date.Value.ToString("dd.MM.yyyy", m_Culture) : null;
        }

        static string Format(decimal? sum)
        {
            // "N2" always gives two decimals, so 5 is written as 5,00.
            return sum.HasValue ? sum.Value.ToString("N2", m_Culture) : null;
        }

        /// <summary>
        /// A bold paragraph; the size is in half-points.
        /// </summary>
        static Paragraph Heading(string text, int size)
        {
            // A null text becomes an empty heading rather than an exception. The three sizes used
            // here, 32, 28 and 24, are 16, 14 and 12 pt.
            return new Paragraph(new Run(
                new RunProperties(new Bold(), new FontSize() { Val = size.ToString(CultureInfo.InvariantCulture) }),
                new Text(text ?? "")));
        }

        /// <summary>
        /// A table with single borders, one row per array; an empty value gives an empty cell.
        /// </summary>
        static Table MakeTable(List<string[]> rows)
        {
            // A Pct width is counted in fiftieths of a percent, so 5000 spans the full text width.
            // A border Size is in eighths of a point, so 4 draws half-point lines.
            Table table = new Table(new TableProperties(
                new TableWidth() { Type = TableWidthUnitValues.Pct, Width = "5000" },
                new TableBorders(
                    new TopBorder() { Val = BorderValues.Single, Size = 4 },
                    new LeftBorder() { Val = BorderValues.Single, Size = 4 },
                    new BottomBorder() { Val = BorderValues.Single, Size = 4 },
                    new RightBorder() { Val = BorderValues.Single, Size = 4 },
                    new InsideHorizontalBorder() { Val = BorderValues.Single, Size = 4 },
                    new InsideVerticalBorder() { Val = BorderValues.Single, Size = 4 })));
            // The grid gets one column per cell of the first row, so the list must not be empty;
            // every caller here passes at least two rows.
            table.Append(new TableGrid(rows.First().Select(x => new GridColumn())));

            foreach (string[] row in rows)
            {
                // Preserve keeps leading and trailing spaces that Word would otherwise drop, such
                // as the space before a debtor sum with no name.
                table.Append(new TableRow(row.Select(x =>
                    new TableCell(new Paragraph(new Run(new Text(x ?? "") { Space = SpaceProcessingModeValues.Preserve }))))));
            }
            return table;
        }

        static string NewDocumentPath(string name)
        {
            // All exports share one folder in the user's temp directory; it is created on first
            // use.
            string dir = Path.Combine(Path.GetTempPath(), "TelsaTia", "Jud");
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            // Characters not allowed in file names are replaced with '_', so a case number like
            // 12/34 gives 12_34.
            string safeName = new string(name.Select(x => Path.GetInvalidFileNameChars().Contains(x) ? '_' : x).ToArray());
            // A timestamp to the second plus six hex digits of a new GUID, so two exports of the
            // same case in the same second still get different files.
            return Path.Combine(dir, safeName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".docx");
        }

        static void Open(string fileName)
        {
            // UseShellExecute hands the path to the shell, which opens it with the program
            // registered for .docx files. Without it, Process.Start would try to run the document
            // as an executable.
            Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
        }
    }
}
