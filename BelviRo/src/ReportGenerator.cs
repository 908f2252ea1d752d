using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BelleLor;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using TelraDor;
using WELVOLOR.Core;

namespace BelviRo
{
    /// <summary>
    /// Документы MS Word (.docx, пишутся через DocumentFormat.OpenXml): еженедельный отчет о
    /// судебных заседаниях и дело по шаблону документа. Готовый документ сохраняется во временную
    /// папку и открывается программой, связанной с .docx.
    /// </summary>
    public static class ReportGenerator
    {
        /// <summary>Сообщение о ходе формирования документа</summary>
        public delegate void ShowProgress(string message);

        /// <summary>Данные отчета о заседаниях</summary>
        public class GeneratorInfo
        {
            public DateTime FirstWeekBegin { get; set; }
            public DateTime FirstWeekEnd { get; set; }
            public List<Element> FirstRows { get; set; }
            public List<Element> SecondRows { get; set; }

            /// <summary>Строка отчета: одно заседание</summary>
            public class Element
            {
                public string JudgeName { get; set; }
                public string Executor { get; set; }
                public string Disput { get; set; }
                public string Applicant { get; set; }
                public string Result { get; set; }
            }
        }

        /// <summary>Заголовки колонок таблицы отчета о заседаниях</summary>
        public static readonly string[] ReportColumns = { "№", "Суд, номер дела", "Исполнитель", "Предмет спора", "Истец (заявитель)", "Результат" };

        /// <summary>
        /// Writes the hearings report into a new .docx and opens it. Returns an empty string on
        /// success and the error text otherwise, which WordReport shows to the user.
        /// </summary>
        public static string GenerateWordDocument(GeneratorInfo info, ShowProgress progress)
        {
            try
            {
                progress("Формирование документа MS Word...");
                var path = GetOutputPath(string.Format("Заседания {0:dd.MM.yyyy}-{1:dd.MM.yyyy}", info.FirstWeekBegin, info.FirstWeekEnd));
                using (var stream = File.Create(path))
                    WriteWordDocument(info, stream);
                progress("Открытие документа MS Word...");
                Process.Start(path);
                return string.Empty;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                return ex.Message;
            }
        }

        /// <summary>
        /// The report: a heading with the period, then a table of FirstRows and, when there are
        /// any, a second table of SecondRows. Rows are numbered from 1 in each table; a value
        /// with line breaks keeps one paragraph per line.
        /// </summary>
        public static void WriteWordDocument(GeneratorInfo info, Stream stream)
        {
            using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                var body = new Body();
                body.Append(new Paragraph(
                    new ParagraphProperties(new Justification { Val = JustificationValues.Center }),
                    new Run(new RunProperties(new Bold(), new FontSize { Val = "28" }),
                        new Text(string.Format("Судебные заседания с {0:dd.MM.yyyy} по {1:dd.MM.yyyy}", info.FirstWeekBegin, info.FirstWeekEnd)))));
                body.Append(CreateTable(info.FirstRows ?? new List<GeneratorInfo.Element>()));
                if (info.SecondRows != null && info.SecondRows.Count > 0)
                {
                    body.Append(new Paragraph());
                    body.Append(CreateTable(info.SecondRows));
                }
                // Landscape A4 with 2 cm margins: six columns do not fit a portrait page.
                body.Append(new SectionProperties(
                    new PageSize { Width = 16838U, Height = 11906U, Orient = PageOrientationValues.Landscape },
                    new PageMargin { Top = 1134, Bottom = 1134, Left = 1134U, Right = 1134U }));
                document.AddMainDocumentPart().Document = new Document(body);
                document.MainDocumentPart.Document.Save();
            }
        }

        private static Table CreateTable(List<GeneratorInfo.Element> rows)
        {
            var border = new Func<BorderType, BorderType>(b => { b.Val = BorderValues.Single; b.Size = 4U; return b; });
            var table = new Table(new TableProperties(
                new TableWidth { Width = "5000", Type = TableWidthUnitValues.Pct },
                new TableBorders(border(new TopBorder()), border(new BottomBorder()), border(new LeftBorder()),
                    border(new RightBorder()), border(new InsideHorizontalBorder()), border(new InsideVerticalBorder()))));
            var header = new TableRow(new TableRowProperties(new TableHeader()));
            foreach (var column in ReportColumns)
                header.Append(CreateCell(column, true));
            table.Append(header);
            int index = 0;
            foreach (var row in rows)
            {
                index++;
                table.Append(new TableRow(
                    CreateCell(index.ToString(), false),
                    CreateCell(row.JudgeName, false),
                    CreateCell(row.Executor, false),
                    CreateCell(row.Disput, false),
                    CreateCell(row.Applicant, false),
                    CreateCell(row.Result, false)));
            }
            return table;
        }

        private static TableCell CreateCell(string text, bool bold)
        {
            var cell = new TableCell();
            // A trailing line break (each applicant ends with one) would leave an empty paragraph.
            var lines = (text ?? string.Empty).Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            foreach (var line in lines)
            {
                var run = new Run(new Text(line) { Space = SpaceProcessingModeValues.Preserve });
                if (bold) run.PrependChild(new RunProperties(new Bold()));
                cell.Append(new Paragraph(run));
            }
            return cell;
        }

        #region Template

        /// <summary>
        /// Fills the template's merge fields with the case's values, saves the result beside the
        /// other generated documents and opens it. Called by the case card for the template
        /// chosen in ExportCasesToWordCtrl (its ExportByTemplate event).
        /// </summary>
        public static void OpenTemplateDocument(T_DOCUMENT_TEMPLATE template, T_ACT act)
        {
            var bytes = FillTemplate(template.FileBytes.ToArray(), act);
            var path = GetOutputPath((string.IsNullOrWhiteSpace(template.FileName) ? template.Name : Path.GetFileNameWithoutExtension(template.FileName)) + " " + act.NUMBER);
            File.WriteAllBytes(path, bytes);
            Process.Start(path);
        }

        /// <summary>
        /// Replaces every MERGEFIELD of the .docx template (simple and complex fields, in the body,
        /// headers and footers) whose name is a property of the case, or a dotted path through its
        /// references such as T_MINISTRY_EMPLOYEE.SURNAME, by that property's value. Fields of
        /// other names stay as they are, so the user sees which names were not known.
        /// </summary>
        public static byte[] FillTemplate(byte[] template, T_ACT act)
        {
            using (var stream = new MemoryStream())
            {
                stream.Write(template, 0, template.Length);
                using (var document = WordprocessingDocument.Open(stream, true))
                {
                    var main = document.MainDocumentPart;
                    var roots = new List<OpenXmlPartRootElement> { main.Document };
                    roots.AddRange(main.HeaderParts.Select(x => (OpenXmlPartRootElement)x.Header));
                    roots.AddRange(main.FooterParts.Select(x => (OpenXmlPartRootElement)x.Footer));
                    foreach (var root in roots)
                    {
                        FillSimpleFields(root, act);
                        FillComplexFields(root, act);
                        root.Save();
                    }
                }
                return stream.ToArray();
            }
        }

        private static void FillSimpleFields(OpenXmlElement root, T_ACT act)
        {
            foreach (var field in root.Descendants<SimpleField>().ToList())
            {
                var value = GetFieldValue(act, GetMergeFieldName(field.Instruction));
                if (value == null) continue;
                var properties = field.Descendants<RunProperties>().FirstOrDefault();
                field.Parent.ReplaceChild(CreateRun(properties, value), field);
            }
        }

        /// <summary>
        /// A complex field is a run with the begin mark, runs of its instruction, a run with the
        /// separate mark, runs of the shown result and a run with the end mark, all in one
        /// paragraph. The runs from begin to end become one run with the value, formatted as the
        /// first run of the result. Nested fields are left alone.
        /// </summary>
        private static void FillComplexFields(OpenXmlElement root, T_ACT act)
        {
            var begins = root.Descendants<FieldChar>().Where(x => x.FieldCharType != null && x.FieldCharType.Value == FieldCharValues.Begin).ToList();
            foreach (var begin in begins)
            {
                var beginRun = begin.Parent as Run;
                if (beginRun == null || beginRun.Parent == null) continue;
                var fieldRuns = new List<Run> { beginRun };
                var instruction = string.Empty;
                Run firstResultRun = null;
                bool separated = false, ended = false, nested = false;
                foreach (var run in beginRun.ElementsAfter().OfType<Run>())
                {
                    fieldRuns.Add(run);
                    var mark = run.GetFirstChild<FieldChar>();
                    if (mark != null && mark.FieldCharType != null)
                    {
                        if (mark.FieldCharType.Value == FieldCharValues.Begin) { nested = true; break; }
                        if (mark.FieldCharType.Value == FieldCharValues.Separate) { separated = true; continue; }
                        if (mark.FieldCharType.Value == FieldCharValues.End) { ended = true; break; }
                    }
                    if (!separated)
                        instruction += string.Concat(run.Elements<FieldCode>().Select(x => x.Text));
                    else if (firstResultRun == null)
                        firstResultRun = run;
                }
                if (nested || !ended) continue;
                var value = GetFieldValue(act, GetMergeFieldName(instruction));
                if (value == null) continue;
                var properties = (firstResultRun ?? beginRun).RunProperties;
                beginRun.InsertBeforeSelf(CreateRun(properties, value));
                foreach (var run in fieldRuns)
                    run.Remove();
            }
        }

        /// <summary>
        /// The field name of a MERGEFIELD instruction such as " MERGEFIELD NUMBER \* MERGEFORMAT "
        /// or MERGEFIELD "Номер дела"; null for other fields.
        /// </summary>
        private static string GetMergeFieldName(string instruction)
        {
            var text = (instruction ?? string.Empty).Trim();
            if (!text.StartsWith("MERGEFIELD", StringComparison.OrdinalIgnoreCase)) return null;
            text = text.Substring("MERGEFIELD".Length).Trim();
            if (text.StartsWith("\""))
            {
                var end = text.IndexOf('"', 1);
                return end < 0 ? text.Substring(1) : text.Substring(1, end - 1);
            }
            var space = text.IndexOfAny(new[] { ' ', '\t' });
            return space < 0 ? text : text.Substring(0, space);
        }

        /// <summary>
        /// The shown value of the case's property path, or null when the path names no property.
        /// An empty reference on the way gives an empty value; dates show without a midnight
        /// time, money with two decimals, flags as "Да"/"Нет".
        /// </summary>
        private static string GetFieldValue(object source, string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return null;
            object value = source;
            foreach (var name in path.Split('.'))
            {
                if (value == null) return string.Empty;
                var property = value.GetType().GetProperty(name.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null || property.GetIndexParameters().Length > 0) return null;
                value = property.GetValue(value, null);
            }
            if (value == null) return string.Empty;
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToShortDateString() : date.ToString("g");
            }
            if (value is decimal) return ((decimal)value).ToString("N2");
            if (value is bool) return ((bool)value).ToYesNoString();
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static Run CreateRun(RunProperties properties, string value)
        {
            var run = new Run();
            if (properties != null) run.Append(properties.CloneNode(true));
            var lines = value.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.Append(new Break());
                run.Append(new Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            return run;
        }

        #endregion

        /// <summary>
        /// A new file in %TEMP%\TelsaTia\Jud named after the document and the time of creation,
        /// so a report still open in Word does not block the next one.
        /// </summary>
        private static string GetOutputPath(string name)
        {
            var directory = Path.Combine(Path.GetTempPath(), "TelsaTia", "Jud");
            Directory.CreateDirectory(directory);
            foreach (var c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return Path.Combine(directory, string.Format("{0} {1:yyyyMMdd HHmmss}.docx", name, DateTime.Now));
        }
    }
}
