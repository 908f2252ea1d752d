/*
 * Imports private persons from the first sheet of an xlsx workbook into T_ACT_PERSON rows. Rows
 * are read from row 1 down until one whose first three cells are all empty, and each row becomes
 * one new person. Its organization is looked up by the name in column 10 and cached for the rest
 * of the import. All inserts are queued on one data context and submitted together after the loop.
 * Any failure while reading therefore stops the import before anything is saved, and it is
 * reported as a single user error describing the expected layout.
 */
namespace BelviRo.PrivatePersons.Services
{
    using ClosedXML.Excel;
    using TelraDor;
    using WELVOLOR.Core;
    using BelleLor;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class PrivatePersonsXlsxImportService : IPrivatePersonsXlsxImportService
    {
        /// <summary>
        /// После того, как все неправильные xlsx-файлы из бухгалтерии выброшены, импорт осуществляется предельно просто :)
        /// </summary>
        public void ImportPersons(string xlsxPath)
        {
            using (var dc = new VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
            {
                try
                {
                    // Cache of organizations already found, keyed by the trimmed name from column
                    // 10; names not found in the database are not cached and are queried again on
                    // each row that uses them.
                    var  organizations = new Dictionary<string, T_MINISTRY_DEPARTMENT>();
                    var curLine = 1;
                    using (var wb = new XLWorkbook(xlsxPath))
                    {
                        if (wb.Worksheets.Count == 0)
                            throw new UserErrorException("В файле xlsx отсутствуют листы");
                        var ws = wb.Worksheet(1);
                        // Row 1 is read as data, not skipped as a header. A row continues the loop
                        // if any of surname, name or patronymic is filled; e.g. with rows 1 to 3
                        // filled and row 4 empty, three persons are imported and anything below
                        // row 4 is ignored.
                        while (!ws.Cell(curLine, 1).IsEmpty() || !ws.Cell(curLine, 2).IsEmpty() || !ws.Cell(curLine, 3).IsEmpty())
                        {
                            T_MINISTRY_DEPARTMENT organization = null;
                            var organizationName = (ws.Cell(curLine, 10).Value ?? "").ToString().Trim();
                            if (!string.IsNullOrWhiteSpace(organizationName))
                            {
                                if (organizations.ContainsKey(organizationName))
                                {
                                    organization = organizations[organizationName];
                                }
                                else
                                {
                                    // Only organizations that are not removed and are flagged as
                                    // organizations match, by short name or full name, and the
                                    // first match wins.
                                    organization = dc.T_MINISTRY_DEPARTMENTs.Where(x => x.IsRemoved != true && x.IsOrganization == true)
                                        .Where(x => x.ShortName == organizationName || x.NAME == organizationName).FirstOrDefault();
                                    if (organization != null)
                                    {
                                        organizations.Add(organizationName, organization);
                                    }
                                }

                            }
                            // Name parts are not trimmed; LONG_NAME and SHORT_NAME both join them
                            // with single spaces, e.g. "A B C".
                            var lastName = (ws.Cell(curLine, 1).Value ?? "").ToString();
                            var name = (ws.Cell(curLine, 2).Value ?? "").ToString();
                            var middleName = (ws.Cell(curLine, 3).Value ?? "").ToString();
                            // Column 5 counts as a private household only when its trimmed,
                            // lower-cased text equals the Russian word for yes. A null cell value
                            // makes the sums in columns 6 and 7 default to 0 and the dates in
                            // columns 8, 9, 11, 12 and 13 default to null; otherwise they are
                            // parsed culture-independently.
                            var actPerson = new T_ACT_PERSON
                            {
                                CreationDate = DateTime.Now,
                                Surname = lastName,
                                Name = name,
                                Patronomyc = middleName,
                                ADDRESS = (ws.Cell(curLine, 4).Value ?? "").ToString(),
                                LONG_NAME = lastName + " " + name + " " + middleName,
                                SHORT_NAME = lastName + " " + name + " " + middleName,
                                PrivateHousehold = ws.Cell(curLine, 5).Value != null && ws.Cell(curLine, 5).Value.ToString().Trim().ToLower() == "да",
                                DebtSum = (ws.Cell(curLine, 6).Value == null) ? new decimal(0) : ws.Cell(curLine, 6).Value.ToString().ToDecimalCultureIndependent(),
                                FeeSum = (ws.Cell(curLine, 7).Value == null) ? new decimal(0) : ws.Cell(curLine, 7).Value.ToString().ToDecimalCultureIndependent(),
                                PassedToCollectorsDate = (ws.Cell(curLine, 8).Value == null) ? null : ws.Cell(curLine, 8).Value.ToString().ToDateTimeCultureIndependent(null),
                                PassedToCourtDate = (ws.Cell(curLine, 9).Value == null) ? null : ws.Cell(curLine, 9).Value.ToString().ToDateTimeCultureIndependent(null),
                                T_MINISTRY_DEPARTMENT = organization,
                                ExecutiveDocumentsDate = (ws.Cell(curLine, 11).Value == null) ? null : ws.Cell(curLine, 11).Value.ToString().ToDateTimeCultureIndependent(null),
                                ReturnedByCourtDate = (ws.Cell(curLine, 12).Value == null) ? null : ws.Cell(curLine, 12).Value.ToString().ToDateTimeCultureIndependent(null),
                                RejectedDate = (ws.Cell(curLine, 13).Value == null) ? null : ws.Cell(curLine, 13).Value.ToString().ToDateTimeCultureIndependent(null),
                            };
                            // Nothing is written yet; the insert only runs at SubmitChanges.
                            dc.T_ACT_PERSONs.InsertOnSubmit(actPerson);
                            curLine++;
                        }
                    }
                }
                catch (Exception e)
                {
                    L.Exception(e, "");
                    // Every exception, including the one for a workbook with no sheets, is logged
                    // and replaced by this message; throwing it skips SubmitChanges, so no row
                    // from the file is stored.
                    throw new UserErrorException(String.Format(
                        @"Не удалось импортировать данные из файла '{0}'. Поддерживаются только файлы формата xlsx. Данные берутся с первого по порядку листа. На листе должны присутствовать колонки в следующем порядке:
 Фамилия, Имя, Отчество, Адрес, Частный сектор (да/нет), Сумма долга, Сумма госпошлины, Дата передачи в ОВДЗ, Дата передачи в суд, Наименование организации (как в базе), Дата поступления исполнительного документа (судебного приказа), Дата возврата судом без рассмотрения, Дата отказа в вынесении судебного приказа",
                        xlsxPath));
                }

                // Reached only when every row was read without error; all queued persons are
                // inserted in one submit.
                dc.SubmitChanges();
            }

        }
    }
}
