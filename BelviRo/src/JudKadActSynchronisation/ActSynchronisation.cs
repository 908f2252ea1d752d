/*
 * Synchronize refreshes one stored case, dbAct, from the full case record that
 * actInfo.ParsedPreInfo returns. It copies the case's own fields and then matches or creates the
 * reference rows: dispute type, category, courts, judges and result kinds. Each is looked up by
 * Kad id first, then by name, and a stored row with an empty Kad id gets the incoming one. It
 * rebuilds the party links, then handles each instance: an instance row, a child record for its
 * level, chronology rows for its documents with judge and party bindings, file links, hearings and
 * session dates. A last pass over the instances, taken in reverse order, derives the resolution
 * date, the appeal deadline and the start date. SubmitChanges runs after the party links and once
 * per instance, and later edits stay pending in the passed context; every exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using BelviRo;
using Newtonsoft.Json;
using BelleLor;
using WELVOLOR.Interop.Cases;
using TelraDor;
using System.Web;
using System.Text.RegularExpressions;
using WELVOLOR.Interop.Nalog;
using BelviRo.Services;
using Item = WELVOLOR.Interop.Cases.ArbitrParser.Item;

namespace JudKadActSynchronisation
{
    /// <summary>
    /// Класс для синхронизации дела с сайта Kad.arbitr.ru
    /// </summary>
    public class ActSynchronisation
    {
        /// <summary>
        /// Ссинхронизовать объект дела с информацией с Kad.arbitr.ru
        /// </summary>
        /// <param name="dbAct">Объект дела вносимый в базу данных более точные данные по делу</param>
        /// <param name="dataContext">Датаконтекст базы данных</param>
        /// <param name="synchronisationParameters">Параметры исполнения синхронизации</param>
        public T_ACT Synchronize(T_ACT dbAct, ActInfo actInfo, VeltatecDataContext dataContext, Action<string> progressCallback = null, SynchronisationParameters synchronisationParameters = null)
        {
            // The finally block makes the matching "Leave method" calls, so they run whether the
            // method returns or throws.
            L.Debug("");
            L.Debug($"Enter method:");

            try
            {
                // A null argument is replaced with a default instance, so every flag check and
                // ConvertDateTime call below can use it without a null test.
                if (synchronisationParameters == null)
                {
                    synchronisationParameters = new SynchronisationParameters();
                }

                ReportProgerss(progressCallback, "Загрузка информации о деле из kad.arbitr.ru...");

                // The full case record read here feeds every step below. A KadCaptchaException
                // thrown anywhere in the body is caught by its own handler at the end and
                // rethrown.
                var actFullInfo = actInfo.ParsedPreInfo.GetFullInfo();

                ReportProgerss(progressCallback, $"Заполнение информации по делу №{actFullInfo.Number}...");

                // The number and registration date are overwritten on every run. The price is
                // taken only when DoNotImportCasePrice is off, and if it ends up null or zero, a
                // fallback after the instance loop tries the instances and their documents.
                dbAct.NUMBER = actFullInfo.Number;
                dbAct.DT_SRC_DOC = synchronisationParameters.ConvertDateTime(actFullInfo.RegistrationDate);

                if (!synchronisationParameters.DoNotImportCasePrice)
                    dbAct.PRICE = actFullInfo.ClaimSum;

                // This import stamp comes from dataContext.GetSystemDate, while the person and
                // file stamps set below use the local DateTime.Now.
                dbAct.KadImportDateTime = dataContext.GetSystemDate();
                
                // The dispute type is set only when the source gives a type name and
                // DoNotCreateDisputTypes is off. Otherwise the case keeps whatever dispute type it
                // already had.
                if (!string.IsNullOrEmpty(actFullInfo.CaseType) && !synchronisationParameters.DoNotCreateDisputTypes)
                {
                    T_DISPUT t = null;

                    // With a Kad id, only non-removed rows with that id match. Without one, the
                    // first lookup is by name alone and does not exclude removed rows, so a
                    // removed row with the same name can be picked and is revived when IsRemoved
                    // is cleared below.
                    if (!string.IsNullOrWhiteSpace(actFullInfo.CaseTypeId))
                    {
                        t = dataContext.T_DISPUTs.FirstOrDefault(issue => !issue.IsRemoved && issue.KadId == actFullInfo.CaseTypeId);
                    }
                    else
                    {
                        t = dataContext.T_DISPUTs.FirstOrDefault(issue => issue.NAME == actFullInfo.CaseType);
                    }

                    if (t == null)
                    {
                        // Fallback by name among non-removed rows. A row found this way receives
                        // the incoming Kad id only when its own is empty, so a stored id that
                        // differs is never overwritten.
                        t = dataContext.T_DISPUTs.FirstOrDefault(issue => !issue.IsRemoved && issue.NAME == actFullInfo.CaseType);

                        if (t != null && String.IsNullOrEmpty(t.KadId))
                            t.KadId = actFullInfo.CaseTypeId;
                    }

                    if (t == null)
                    {
                        // The new row is not passed to InsertOnSubmit. It becomes reachable
                        // through the dbAct.T_DISPUT association assigned below, and LINQ to SQL
                        // inserts such rows on submit.
                        t = new T_DISPUT();
                        t.KadId = actFullInfo.CaseTypeId;
                    }
                    // The name and the IsRemoved flag are rewritten on matched rows too, so the
                    // stored name follows the source and a matched removed row becomes active
                    // again.
                    t.NAME = actFullInfo.CaseType;
                    t.IsRemoved = false;
                    dbAct.T_DISPUT = t;
                }

                // Case categories follow the same order: Kad id, then name among non-removed rows
                // with the Kad id filled in when empty, then a new row reached through
                // dbAct.T_ACT_ISSUE.
                if (!synchronisationParameters.DoNotImportActIssue && !string.IsNullOrEmpty(actFullInfo.CaseCategory))
                {
                    T_ACT_ISSUE t = null;

                    if (!string.IsNullOrWhiteSpace(actFullInfo.CaseCategoryId))
                    {
                        t = dataContext.T_ACT_ISSUEs.FirstOrDefault(issue => !issue.IsRemoved && issue.KadId == actFullInfo.CaseCategoryId);
                    }
                    else
                    {
                        t = dataContext.T_ACT_ISSUEs.FirstOrDefault(issue => !issue.IsRemoved && issue.Name == actFullInfo.CaseCategory);
                    }

                    if (t == null)
                    {
                        t = dataContext.T_ACT_ISSUEs.FirstOrDefault(issue => !issue.IsRemoved && issue.Name == actFullInfo.CaseCategory);

                        if (t != null && String.IsNullOrEmpty(t.KadId))
                            t.KadId = actFullInfo.CaseCategoryId;
                    }

                    if (t == null)
                    {
                        t = new T_ACT_ISSUE();
                        t.KadId = actFullInfo.CaseCategoryId;
                    }
                    t.Name = actFullInfo.CaseCategory;
                    t.IsRemoved = false;
                    dbAct.T_ACT_ISSUE = t;
                }

                // Gathers every person row linked to the case in this run, whether reused or new.
                // The document loop falls back to this list when a declarer's KadGuid matches no
                // non-removed stored person. It stays empty when DoNotImportActPersons is set.
                var addedActPersons = new List<T_ACT_PERSON>();

                if (!synchronisationParameters.DoNotImportActPersons)
                {
                    // The loop walks backwards so that removing an item does not shift the items
                    // still to be visited. Links flagged IsIgnored survive, and every other link
                    // is dropped and rebuilt from the source parties below.
                    for (int i = dbAct.T_ACTPERSON_ACTs.Count - 1; i >= 0; i--)
                    {
                        if (!dbAct.T_ACTPERSON_ACTs[i].IsIgnored)
                            dbAct.T_ACTPERSON_ACTs.Remove(dbAct.T_ACTPERSON_ACTs[i]);
                    }

                    // Fills the name fields of a new person. PERSON_TYPE is the negation of
                    // isPhisical, so it is true for organisations and false for individuals.
                    Action<T_ACT_PERSON, string, bool> fillNameInfo = (person, name, isPhisical) =>
                    {
                        person.PERSON_TYPE = !isPhisical;
                        person.KadImportDateTime = DateTime.Now;

                        if (isPhisical)
                        {
                            // The pattern takes an optional leading Cyrillic word and then three
                            // capitalised Cyrillic words. For "ИП Петров Петр Петрович", group 1
                            // is "ИП" and groups 2 to 4 hold the surname, given name and
                            // patronymic. For "Петров Петр Петрович", group 1 is empty. Any name
                            // that does not fit, such as two words or Latin letters, goes whole
                            // into Surname.
                            var matches = Regex.Match(name, @"^([а-яА-Я]*)\s*([А-Я][а-яА-Я]*)\s+([А-Я][а-яА-Я]*)\s+([А-Я][а-яА-Я]*)$");

                            if (matches.Success)
                            {
                                person.Surname = matches.Groups[2].Value;
                                person.Name = matches.Groups[3].Value;
                                person.Patronomyc = matches.Groups[4].Value;
                            }
                            else
                            {
                                person.Surname = name;
                            }

                            person.SHORT_NAME = name;
                        }
                        else
                        {
                            // For organisations the source name is kept as the short name, and the
                            // long name comes from
                            // EgrulLegalFormClassificator.ShortToFullOrganuzationName applied to
                            // it.
                            person.LONG_NAME = EgrulLegalFormClassificator.ShortToFullOrganuzationName(name);
                            person.SHORT_NAME = name;
                        }
                    };

                    // Looks up an existing person for a source party. With a Kad id it searches by
                    // KadGuid and never falls back to INN or OGRN. Without one it uses INN and
                    // OGRN, and with neither it returns a result wrapping null, which makes the
                    // caller create a new person.
                    Func<string, string, string, DbActPerson> findDbActPerson = (id, inn, ogrn) =>
                    {
                        if (!string.IsNullOrEmpty(id))
                        {
                            // Persons already linked to this case, which after the purge above
                            // means the IsIgnored links, are left out of the candidates so the
                            // same person is not bound twice.
                            var personActIds = dbAct.T_ACTPERSON_ACTs.Where(x => x.ACT_PERSON != null)
                                .Select(x => x.ACT_PERSON.Value);
                            var dbPersons = dataContext.T_ACT_PERSONs.Where(p =>
                                p.KadGuid == id && !p.IsRemoved &&
                                !personActIds.Contains(p.ID));

                            // With several unmerged matches and none merged, the first unmerged
                            // one is taken, with no merged record.
                            if (dbPersons.Count() > 1)
                            {
                                // Here a candidate counts as merged when it has child rows in
                                // T_ACT_PERSONs. Exactly one merged candidate is returned alone,
                                // as the matched person.
                                var mergedPersons = dbPersons.Where(x => x.T_ACT_PERSONs.Any()).ToList();

                                if (mergedPersons.Count == 1)
                                {
                                    return new DbActPerson(mergedPersons[0], null);
                                }

                                return new DbActPerson( dbPersons.FirstOrDefault(x => !x.T_ACT_PERSONs.Any()), mergedPersons.FirstOrDefault());
                            }

                            return new DbActPerson(dbPersons.FirstOrDefault(), null);
                        }

                        if (string.IsNullOrEmpty(inn) && string.IsNullOrEmpty(ogrn)) return new DbActPerson(null);

                        {
                            // An INN that does not parse as a decimal becomes null for the
                            // comparison. The OGRN is compared as the raw string.
                            var innNumber = decimal.TryParse(inn, out var parsedInn) ? parsedInn : (decimal?)null;
                            var dbPersons =
                                dataContext.T_ACT_PERSONs.Where(p => p.INN == innNumber &&
                                                                     p.OGRN == ogrn &&
                                                                     !p.IsRemoved);

                            if (dbPersons.Count() > 1)
                            {
                                // Among several INN and OGRN matches, the first one with child
                                // rows wins. If none has any, the first candidate is returned.
                                var mergedPerson = dbPersons.FirstOrDefault(x => x.T_ACT_PERSONs.Any());

                                if (mergedPerson != null)
                                {
                                    return new DbActPerson(mergedPerson, null);
                                }

                                return new DbActPerson(dbPersons.FirstOrDefault(), dbPersons.FirstOrDefault(x => x.T_ACT_PERSONs.Any()));
                            }

                            return new DbActPerson(dbPersons.FirstOrDefault(), null);
                        }
                    };

                    // Processes one role group. When the lookup says an existing link can be
                    // reused, that link is re-added, with BindMergedPerson preferred over
                    // BindPerson. Otherwise a new link flagged IsKadLink is built, typed by pt,
                    // and points at the merged person, the plain person, or a newly built one.
                    Action<List<Item>, PersonType> l = (items, pt) =>
                    {
                        items.ForEach(d =>
                            {
                                var res = findDbActPerson.Invoke(d.Id, d.Inn, d.Ogrn);

                                if (res != null && res.IsBindPerson)
                                {
                                    if (res.BindMergedPerson != null)
                                    {
                                        dbAct.T_ACTPERSON_ACTs.Add(res.BindMergedPerson);
                                    }
                                    else if (res.BindPerson != null)
                                    {
                                        dbAct.T_ACTPERSON_ACTs.Add(res.BindPerson);
                                    }

                                    // In the reuse branch, a person is recorded for the declarer
                                    // fallback only when the result carries one, and the merged
                                    // person is preferred.
                                    if (res.IsPerson)
                                        addedActPersons.Add(res.MergedPerson != null ? res.MergedPerson : res.Person);
                                }
                                else
                                {
                                    var ap = new T_ACTPERSON_ACT();
                                    ap.IsKadLink = true;
                                    ap.ACT_PERSON_TYPE = (int) pt;

                                    if (res != null && res.IsPerson)
                                    {
                                        if (res.MergedPerson != null)
                                        {
                                            ap.T_ACT_PERSON = res.MergedPerson;
                                        }
                                        else if (res.Person != null)
                                        {
                                            ap.T_ACT_PERSON = res.Person;
                                        }
                                    }
                                    else
                                    {
                                        // A new person copies KadGuid, address and OGRN from the
                                        // source item. CreationDate uses the local clock.
                                        var newActPerson = new T_ACT_PERSON
                                            {
                                                CreationDate = DateTime.Now,
                                                KadGuid = d.Id,
                                                ADDRESS = d.Address,
                                                OGRN = d.Ogrn
                                            };

                                        decimal inn;

                                        // The INN is stored only when it parses as a decimal.
                                        // Otherwise it stays unset rather than failing.
                                        if (Decimal.TryParse(d.Inn, out inn))
                                            newActPerson.INN = inn;

                                        fillNameInfo.Invoke(newActPerson, d.Name, d.IsPhysical);
                                        ap.T_ACT_PERSON = newActPerson;
                                    }

                                    // The link and its person are both recorded here, so a person
                                    // created in this run can still be found as a declarer later.
                                    dbAct.T_ACTPERSON_ACTs.Add(ap);
                                    addedActPersons.Add(ap.T_ACT_PERSON);
                                }
                            }
                        );
                    };

                    // The role groups are processed in a fixed order: defendants, claimants, third
                    // parties, then others as interested parties. Each missing group or item list
                    // is skipped. This order decides which duplicate survives the pass below.
                    if (actFullInfo.Sides != null)
                    {
                        if (actFullInfo.Sides.Defendants != null && actFullInfo.Sides.Defendants.Items != null)
                        {
                            l.Invoke(actFullInfo.Sides.Defendants.Items, PersonType.Defendant);
                        }

                        if (actFullInfo.Sides.Plaintiffs != null && actFullInfo.Sides.Plaintiffs.Items != null)
                        {
                            l.Invoke(actFullInfo.Sides.Plaintiffs.Items, PersonType.Claimant);
                        }

                        if (actFullInfo.Sides.Third != null && actFullInfo.Sides.Third.Items != null)
                        {
                            l.Invoke(actFullInfo.Sides.Third.Items, PersonType.ThirdParty);
                        }

                        if (actFullInfo.Sides.Others != null && actFullInfo.Sides.Others.Items != null)
                        {
                            l.Invoke(actFullInfo.Sides.Others.Items, PersonType.Interested);
                        }
                    }

                    // Deduplication runs only when some link already points at a stored person.
                    // New persons all share the zero key, so links to them are never taken for
                    // one another.
                    var isEmpty = true;

                    // The flag becomes false as soon as any link carries a non-zero ACT_PERSON.
                    foreach (var actPersonAct in dbAct.T_ACTPERSON_ACTs)
                    {
                        if (actPersonAct.ACT_PERSON != 0)
                        {
                            isEmpty = false;
                            break;
                        }
                    }

                    if (!isEmpty)
                    {
                        // For each link, taken from the end, the earlier links are scanned for the
                        // same non-zero person. On the first match the later link is removed,
                        // unless it is IsIgnored, in which case the earlier one goes. Example:
                        // person 42 linked as defendant at index 0 and as claimant at index 2
                        // keeps only the defendant link, unless the claimant link is IsIgnored.
                        for (var i = dbAct.T_ACTPERSON_ACTs.Count - 1; i >= 0; i--)
                        {
                            for (var j = i - 1; j >= 0; j--)
                            {
                                if (j == i || j < 0) break;

                                if (dbAct.T_ACTPERSON_ACTs[i].ACT_PERSON != 0 && dbAct.T_ACTPERSON_ACTs[i].ACT_PERSON == dbAct.T_ACTPERSON_ACTs[@j].ACT_PERSON)
                                {
                                    dbAct.T_ACTPERSON_ACTs.Remove(dbAct.T_ACTPERSON_ACTs[dbAct.T_ACTPERSON_ACTs[i].IsIgnored ? @j : i]);
                                    break;
                                }

                            }
                        }
                    }

                    // Saves the rebuilt links and new persons. The declarer lookup in the document
                    // loop queries T_ACT_PERSONs in the database, so persons created above can be
                    // found there. When party import is off, nothing is saved at this point.
                    dataContext.SubmitChanges();
                }

                // These lists cache rows matched or created in this run. dCourts stops a court Tag
                // from being handled twice and is reused for instances. dJudges backs up the judge
                // binding, and results lets several documents share one new session-result row
                // before it is saved.
                var dCourts = new List<T_COURT>();
                var dJudges = new List<T_JUDGE>();
                var results = new List<T_COURT_SESSION_RESULT>();

                // Each entry of Judges is a court with its own judge list. Nameless entries, and
                // entries whose Tag matches a court already handled here, are skipped.
                foreach (var court in actFullInfo.Judges)
                {
                    if (string.IsNullOrEmpty(court.Name)) continue;

                    if (dCourts.Any(x=>x.KadId == court.Tag)) continue;

                    // Courts are matched by Kad id, which is the entry's Tag, then by title, with
                    // the Kad id filled in when empty. Otherwise a new court is built. It is not
                    // passed to InsertOnSubmit, and it becomes reachable through the judges and
                    // instances that reference it.
                    var dCourt =
                        dataContext.T_COURTs.FirstOrDefault(
                            dbCourt => !dbCourt.IsRemoved && dbCourt.KadId == court.Tag);

                    if (dCourt == null)
                    {
                        dCourt = dataContext.T_COURTs.FirstOrDefault(
                            dbCourt => !dbCourt.IsRemoved && dbCourt.TITLE == court.Name);

                        if (dCourt != null && string.IsNullOrEmpty(dCourt.KadId))
                            dCourt.KadId = court.Tag;
                    }

                    if (dCourt == null)
                    {
                        dCourt = new T_COURT { KadId = court.Tag };
                    }

                    // Title and URL are overwritten on matched courts too. The instance loop later
                    // overwrites them again from the instance data for the same Tag.
                    dCourt.TITLE = court.Name;
                    dCourt.Url = court.CourtUrl;

                    dCourts.Add(dCourt);

                    // Takes the first entry with this Tag and walks its judge list.
                    var judges = actFullInfo.Judges.Where(j => j.Tag == court.Tag).FirstOrDefault();

                    if (dCourt == null || judges == null) continue;

                    foreach (var judge in judges.Judges)
                    {
                        if (string.IsNullOrEmpty(judge.Name)) continue;

                        // Judges are matched by Kad id, then by name with the Kad id filled in
                        // when empty. Only a new judge gets dCourt as its court, so an existing
                        // judge keeps its stored court. The name is rewritten either way.
                        var dJudge = dataContext.T_JUDGEs.FirstOrDefault(dbJudge => !dbJudge.IsRemoved && dbJudge.KadId == judge.Id);

                        if (dJudge == null)
                        {
                            dJudge = dataContext.T_JUDGEs.FirstOrDefault(dbJudge => !dbJudge.IsRemoved && dbJudge.Name == judge.Name);
                            if (dJudge != null && string.IsNullOrEmpty(dJudge.KadId))
                                dJudge.KadId = judge.Id;
                        }

                        if (dJudge == null)
                        {
                            dJudge = new T_JUDGE
                            {
                                KadId = judge.Id,
                                T_COURT = dCourt
                            };

                            dataContext.T_JUDGEs.InsertOnSubmit(dJudge);
                        }

                        dJudge.Name = judge.Name;

                        dJudges.Add(dJudge);
                    }
                }

                // Each source instance becomes or refreshes one instance row of this case. Entries
                // without a court name are skipped entirely.
                if (actFullInfo.Instances != null)
                {
                    foreach (var instance in actFullInfo.Instances)
                    {
                        if (string.IsNullOrEmpty(instance.CourtName)) continue;

                        // An existing instance is matched by KadGuid among this case's instances
                        // whose StateID is not 2. A new one starts with StateID 1 and is queued
                        // for insert.
                        var dbInstance = dbAct.T_INSTANCEs.Where(dInstance => dInstance.StateID != 2 && dInstance.KadGuid == instance.Id).FirstOrDefault();

                        if (dbInstance == null)
                        {
                            dbInstance = new T_INSTANCE();
                            dbInstance.KadGuid = instance.Id;
                            dbInstance.StateID = 1;
                            dbInstance.T_ACT = dbAct;

                            dataContext.T_INSTANCEs.InsertOnSubmit(dbInstance);
                        }

                        dbInstance.KadImportDateTime = dataContext.GetSystemDate();

                        // The court comes from this run's cache by Tag first, so a court built in
                        // the judges loop is not duplicated. Otherwise it is looked up by Kad id
                        // among non-removed rows, and as a last step a new one is built.
                        var dCourt = dCourts.FirstOrDefault(c => c.KadId == instance.CourtTag) ??
                            dataContext.T_COURTs.FirstOrDefault(dbCourt => !dbCourt.IsRemoved && dbCourt.KadId == instance.CourtTag);

                        if (dCourt == null)
                        {
                            dCourt = new T_COURT {KadId = instance.CourtTag};
                        }

                        dCourt.TITLE = instance.CourtName;
                        dCourt.Url = instance.CourtUrl;

                        dbInstance.T_COURT = dCourt;

                        // The final document's DecisionType serves as the result's Kad id and
                        // DecisionTypeName as its text. A result is linked only when both are
                        // non-empty.
                        var finalDocumentGuid = (string)null;
                        var finalDocumentContent = (string)null;

                        if (instance.FinalDocument != null)
                        {
                            finalDocumentGuid = instance.FinalDocument.DecisionType;
                            finalDocumentContent = instance.FinalDocument.DecisionTypeName;
                        }

                        var startDate = instance.StartDate.HasValue
                            ? synchronisationParameters.ConvertDateTime(instance.StartDate.Value)
                            : (DateTime?)null;

                        // InstanceLevel picks the child table. Each branch reuses the instance's
                        // first existing child or creates one, and sets INSTANCE_TYPE only when it
                        // creates the child, so a stored instance keeps its type. Levels outside 1
                        // to 5 get no child and no type.
                        switch (instance.InstanceLevel)
                        {
                            // First instance: the number and start date are overwritten on each
                            // run. The result is matched by Kad id, then by RESULT text with the
                            // Kad id filled in when empty, and is otherwise inserted.
                            case 1:
                                {
                                    var firstInstance = dbInstance.T_FIRST_INSTANCEs.FirstOrDefault();

                                    if (firstInstance == null)
                                    {
                                        firstInstance = new T_FIRST_INSTANCE();
                                        firstInstance.T_INSTANCE = dbInstance;
                                        dbInstance.INSTANCE_TYPE = 1;
                                        dataContext.T_FIRST_INSTANCEs.InsertOnSubmit(firstInstance);
                                    }

                                    firstInstance.NUMBER = instance.InstanceOriginalNumber;
                                    firstInstance.DT_START = startDate;

                                    if (!string.IsNullOrEmpty(finalDocumentGuid) && !string.IsNullOrEmpty(finalDocumentContent))
                                    {
                                        var firstInresult = dataContext.T_FIRST_INSTANCE_RESULTs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.KadId == finalDocumentGuid);

                                        if (firstInresult == null)
                                        {
                                            firstInresult = dataContext.T_FIRST_INSTANCE_RESULTs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.RESULT == finalDocumentContent);

                                            if (firstInresult != null && string.IsNullOrEmpty(firstInresult.KadId))
                                                firstInresult.KadId = finalDocumentGuid;
                                        }

                                        if (firstInresult == null)
                                        {
                                            firstInresult = new T_FIRST_INSTANCE_RESULT();
                                            firstInresult.KadId = finalDocumentGuid;
                                            firstInresult.RESULT = finalDocumentContent;

                                            dataContext.T_FIRST_INSTANCE_RESULTs.InsertOnSubmit(firstInresult);
                                        }

                                        firstInstance.T_FIRST_INSTANCE_RESULT = firstInresult;
                                    }
                                }
                                break;
                            // Appeal: same pattern, with results drawn from T_APPEAL_RESULTs and
                            // matched by NAME.
                            case 2:
                                {
                                    var appeal = dbInstance.T_APPEALs.FirstOrDefault();

                                    if (appeal == null)
                                    {
                                        appeal = new T_APPEAL();
                                        appeal.T_INSTANCE = dbInstance;
                                        dbInstance.INSTANCE_TYPE = 2;
                                        dataContext.T_APPEALs.InsertOnSubmit(appeal);
                                    }

                                    appeal.NUMBER = instance.InstanceOriginalNumber;
                                    appeal.DT_START = startDate;

                                    if (!string.IsNullOrEmpty(finalDocumentGuid) && !string.IsNullOrEmpty(finalDocumentContent))
                                    {
                                        var firstInresult = dataContext.T_APPEAL_RESULTs.FirstOrDefault(dResult => !dResult.IsRemoved && dResult.KadId == finalDocumentGuid);

                                        if (firstInresult == null)
                                        {
                                            firstInresult = dataContext.T_APPEAL_RESULTs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.NAME == finalDocumentContent);

                                            if (firstInresult != null && string.IsNullOrEmpty(firstInresult.KadId))
                                                firstInresult.KadId = finalDocumentGuid;
                                        }

                                        if (firstInresult == null)
                                        {
                                            firstInresult = new T_APPEAL_RESULT();
                                            firstInresult.KadId = finalDocumentGuid;
                                            firstInresult.NAME = finalDocumentContent;

                                            dataContext.T_APPEAL_RESULTs.InsertOnSubmit(firstInresult);
                                        }

                                        appeal.T_APPEAL_RESULT = firstInresult;
                                    }
                                }
                                break;
                            // Cassation: same pattern as the appeal, and it also draws its results
                            // from T_APPEAL_RESULTs.
                            case 3:
                                {
                                    var cassation = dbInstance.T_CASSATIONs.FirstOrDefault();

                                    if (cassation == null)
                                    {
                                        cassation = new T_CASSATION();
                                        cassation.T_INSTANCE = dbInstance;
                                        dbInstance.INSTANCE_TYPE = 3;
                                        dataContext.T_CASSATIONs.InsertOnSubmit(cassation);
                                    }

                                    cassation.NUMBER = instance.InstanceOriginalNumber;
                                    cassation.DT_START = startDate;

                                    if (!string.IsNullOrEmpty(finalDocumentGuid) && !string.IsNullOrEmpty(finalDocumentContent))
                                    {
                                        var firstInresult = dataContext.T_APPEAL_RESULTs.FirstOrDefault(dResult => !dResult.IsRemoved && dResult.KadId == finalDocumentGuid);

                                        if (firstInresult == null)
                                        {
                                            firstInresult = dataContext.T_APPEAL_RESULTs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.NAME == finalDocumentContent);

                                            if (firstInresult != null && string.IsNullOrEmpty(firstInresult.KadId))
                                                firstInresult.KadId = finalDocumentGuid;
                                        }

                                        if (firstInresult == null)
                                        {
                                            firstInresult = new T_APPEAL_RESULT();
                                            firstInresult.KadId = finalDocumentGuid;
                                            firstInresult.NAME = finalDocumentContent;

                                            dataContext.T_APPEAL_RESULTs.InsertOnSubmit(firstInresult);
                                        }

                                        cassation.T_APPEAL_RESULT = firstInresult;
                                    }
                                }
                                break;
                            // Level 4 record: the result is drawn from T_WATCH_STAGEs, matched by
                            // Kad id, then by NAME.
                            case 4:
                                {
                                    var subject = dbInstance.T_WATCH_SUBJECTs.FirstOrDefault();

                                    if (subject == null)
                                    {
                                        subject = new T_WATCH_SUBJECT();
                                        subject.T_INSTANCE = dbInstance;
                                        dbInstance.INSTANCE_TYPE = 4;
                                        dataContext.T_WATCH_SUBJECTs.InsertOnSubmit(subject);
                                    }

                                    subject.NUMBER = instance.InstanceOriginalNumber;
                                    subject.DT_START = startDate;

                                    if (!string.IsNullOrEmpty(finalDocumentGuid) && !string.IsNullOrEmpty(finalDocumentContent))
                                    {
                                        var firstInresult = dataContext.T_WATCH_STAGEs.FirstOrDefault(dResult => !dResult.IsRemoved && dResult.KadId == finalDocumentGuid);

                                        if (firstInresult == null)
                                        {
                                            firstInresult = dataContext.T_WATCH_STAGEs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.NAME == finalDocumentContent);

                                            if (firstInresult != null && string.IsNullOrEmpty(firstInresult.KadId))
                                                firstInresult.KadId = finalDocumentGuid;
                                        }

                                        if (firstInresult == null)
                                        {
                                            firstInresult = new T_WATCH_STAGE();
                                            firstInresult.KadId = finalDocumentGuid;
                                            firstInresult.NAME = finalDocumentContent;

                                            dataContext.T_WATCH_STAGEs.InsertOnSubmit(firstInresult);
                                        }

                                        subject.T_WATCH_STAGE = firstInresult;
                                    }
                                }
                                break;
                            // Level 5 record: same pattern as level 4, and it shares the
                            // T_WATCH_STAGEs table with it.
                            case 5:
                                {
                                    var supCourt = dbInstance.T_WATCH_SUP_COURT_RFs.FirstOrDefault();

                                    if (supCourt == null)
                                    {
                                        supCourt = new T_WATCH_SUP_COURT_RF();
                                        supCourt.T_INSTANCE = dbInstance;
                                        dbInstance.INSTANCE_TYPE = 5;
                                        dataContext.T_WATCH_SUP_COURT_RFs.InsertOnSubmit(supCourt);
                                    }

                                    supCourt.NUMBER = instance.InstanceOriginalNumber;
                                    supCourt.DT_START = startDate;

                                    if (!string.IsNullOrEmpty(finalDocumentGuid) && !string.IsNullOrEmpty(finalDocumentContent))
                                    {
                                        var firstInresult = dataContext.T_WATCH_STAGEs.FirstOrDefault(dResult => !dResult.IsRemoved && dResult.KadId == finalDocumentGuid);

                                        if (firstInresult == null)
                                        {
                                            firstInresult = dataContext.T_WATCH_STAGEs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.NAME == finalDocumentContent);

                                            if (firstInresult != null && string.IsNullOrEmpty(firstInresult.KadId))
                                                firstInresult.KadId = finalDocumentGuid;
                                        }

                                        if (firstInresult == null)
                                        {
                                            firstInresult = new T_WATCH_STAGE();
                                            firstInresult.KadId = finalDocumentGuid;
                                            firstInresult.NAME = finalDocumentContent;

                                            dataContext.T_WATCH_STAGEs.InsertOnSubmit(firstInresult);
                                        }

                                        supCourt.T_WATCH_STAGE = firstInresult;
                                    }
                                }
                                break;
                        }

                        // The court's type is copied from the instance type. The same court row
                        // shared by several instances ends up with the type of the last one
                        // processed.
                        dbInstance.T_COURT.COURT_TYPE = dbInstance.INSTANCE_TYPE;

                        // Before the documents are read, this case's Kad-sourced chronology rows
                        // on this instance that have no Kad id are marked removed, except
                        // hearings, which carry the fixed hearing result id used below. Rows
                        // created without a Kad id, such as those from setDsDate, are therefore
                        // dropped on each run and rebuilt.
                        dbInstance.T_COURT_SESSION_CHRONOLOGies.Where(ch => ch.IsFromKad && String.IsNullOrEmpty(ch.KadId) && !ch.IsRemoved && ch.T_COURT_SESSION_RESULT.KadId != "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && ch.T_INSTANCE.ACT == dbAct.ID).ToList().ForEach(x => x.IsRemoved = true);

                        // Saving here lets the database lookup of chronology rows below see rows
                        // saved for earlier instances in this run, and skip the rows just marked
                        // removed.
                        dataContext.SubmitChanges();

                        foreach (var document in instance.Documents)
                        {
                            // The content types are joined with newlines, so ["A","B"] becomes "A"
                            // newline "B". An empty list gives null.
                            var cs = document.ContentTypes.Count > 0
                                ? document.ContentTypes.Aggregate((first, last) => $"{first}{Environment.NewLine}{last}")
                                : null;

                            // The format puts the content types first, then AdditionalInfo, then
                            // Comment, separated by newlines. With cs "A", info "I" and comment
                            // "C", the result is "A\nI\nC". A null part leaves its line empty.
                            var comment = string.Format("{3}{4}{2}{1}{0}", document.Comment, Environment.NewLine, document.AdditionalInfo, cs, Environment.NewLine);

                            // The chronology key is the document Id. Without one it falls back to
                            // ActualDate ticks as text. A document with neither is skipped.
                            var kadId = string.Empty;

                            if (!string.IsNullOrWhiteSpace(document.Id))
                                kadId = document.Id;
                            else if (document.ActualDate != null)
                                kadId = $"{document.ActualDate.Value.Ticks}";

                            if (string.IsNullOrWhiteSpace(kadId)) continue;

                            // The search spans every instance of this case, not only the current
                            // one, and accepts either the raw document Id or the derived key.
                            var dbChron =
                                dataContext.T_COURT_SESSION_CHRONOLOGies.FirstOrDefault(
                                    x => !x.IsRemoved && x.IsFromKad
                                        && (x.KadId == document.Id || x.KadId == kadId)
                                        && x.T_INSTANCE.ACT == dbAct.ID);

                            if (dbChron == null)
                            {
                                var newChron = new T_COURT_SESSION_CHRONOLOGY();
                                // A new row takes its date and publish date through
                                // ConvertDateTime, inherits the instance type, and is attached
                                // through the instance's chronology collection.
                                newChron.DT_DATE = document.ActualDate.HasValue
                                    ? synchronisationParameters.ConvertDateTime(document.ActualDate.Value)
                                    : (DateTime?)null;
                                newChron.T_INSTANCE = dbInstance;
                                newChron.INSTANCE_TYPE = dbInstance.INSTANCE_TYPE;
                                newChron.IsFromKad = true;
                                newChron.KadId = kadId;
                                newChron.DocumentPublishDate = document.PublishDate.HasValue
                                    ? synchronisationParameters.ConvertDateTime(document.PublishDate.Value)
                                    : (DateTime?)null;

                                dbChron = newChron;

                                dbInstance.T_COURT_SESSION_CHRONOLOGies.Add(dbChron);
                            }
                            else
                            {
                                // On an existing row, only DT_DATE is refreshed, and only when the
                                // stored Kad id is not blank. A missing ActualDate clears it.
                                if (!string.IsNullOrWhiteSpace(dbChron.KadId))
                                    dbChron.DT_DATE = document.ActualDate.HasValue
                                        ? synchronisationParameters.ConvertDateTime(document.ActualDate.Value)
                                        : (DateTime?)null;
                            }

                            // The result kind is set only when the document has a type name.
                            // Lookup order: Kad id, then name with the Kad id filled in when
                            // empty, then this run's cache, and finally a new cached row. Its NAME
                            // is then overwritten from the source.
                            if (!String.IsNullOrEmpty(document.DocumentTypeName))
                            {
                                var dbSR = dataContext.T_COURT_SESSION_RESULTs.FirstOrDefault(
                                    dR => !dR.IsRemoved
                                        && (dR.KadId == document.DocumentTypeId));

                                if (dbSR == null)
                                {
                                    dbSR = dataContext.T_COURT_SESSION_RESULTs.FirstOrDefault(
                                        dR => !dR.IsRemoved
                                            && (dR.NAME == document.DocumentTypeName));

                                    if (dbSR != null && string.IsNullOrEmpty(dbSR.KadId))
                                        dbSR.KadId = document.DocumentTypeId;
                                }

                                if (dbSR == null)
                                {
                                    dbSR = results.FirstOrDefault(x => x.KadId == document.DocumentTypeId);

                                    if (dbSR == null)
                                    {
                                        dbSR = new T_COURT_SESSION_RESULT { KadId = document.DocumentTypeId };
                                        results.Add(dbSR);
                                    }
                                }

                                dbSR.NAME = document.DocumentTypeName;
                                
                                dbChron.T_COURT_SESSION_RESULT = dbSR;
                            }

                            // The comment is rebuilt on every run, so edits made to it in the
                            // database are replaced.
                            dbChron.Comment = comment;

                            // A judge is bound once per chronology row, keyed by Kad id. The judge
                            // is looked up in the database first, with no IsRemoved filter, then
                            // in this run's judges. Unknown judges are skipped, and each binding
                            // carries the source Role.
                            foreach (var judge in document.Judges)
                            {
                                if (
                                    dbChron.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Where(
                                            x => x.T_JUDGE.KadId == judge.Id)
                                        .Count() == 0)
                                {
                                    var dbJudge = dataContext.T_JUDGEs.FirstOrDefault(j => j.KadId == judge.Id) ??
                                        dJudges.FirstOrDefault(j => j.KadId == judge.Id);

                                    if (dbJudge != null)
                                    {
                                        dbChron.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Add(new T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY { T_JUDGE = dbJudge, T_COURT_SESSION_CHRONOLOGY = dbChron, Role = judge.Role });
                                    }
                                }
                            }

                            // A declarer is bound once per chronology row, keyed by the person's
                            // KadGuid. The lookup is a non-removed stored person first, then the
                            // persons linked in this run. Declarers found in neither are skipped.
                            foreach (var decl in document.Declarers)
                            {
                                if (
                                    dbChron.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Where(
                                            x => x.T_ACT_PERSON.KadGuid == decl.OrganizationId)
                                        .Count() == 0)
                                {
                                    var dbActPerson = dataContext.T_ACT_PERSONs.FirstOrDefault(p =>
                                        !p.IsRemoved &&
                                        p.KadGuid == decl.OrganizationId);


                                    if (dbActPerson == null)
                                    {
                                            dbActPerson = addedActPersons.FirstOrDefault(p =>
                                                p.KadGuid == decl.OrganizationId);
                                    }

                                    if (dbActPerson != null)
                                    {
                                        var bind = new T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY();
                                        bind.T_COURT_SESSION_CHRONOLOGY = dbChron;
                                        bind.T_ACT_PERSON = dbActPerson;

                                        dbChron.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Add(bind);
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(document.FileName))
                            {
                                // The first file of the row that has a web URL is reused.
                                // Otherwise a new web-link file is tied to the case, the instance
                                // and the row. REMOVE is reset to false, so a file marked removed
                                // comes back.
                                var documentFile = dbChron.T_FILEs.Where(x => !string.IsNullOrEmpty(x.WebUrl)).FirstOrDefault();

                                if (documentFile == null)
                                {
                                    documentFile = new T_FILE
                                    {
                                        T_ACT = dbAct,
                                        T_INSTANCE = dbInstance,
                                        T_COURT_SESSION_CHRONOLOGY = dbChron,
                                        IsWebLink = true
                                    };
                                }

                                documentFile.REMOVE = false;
                                documentFile.FILE_NAME = document.FileName;
                                documentFile.KadImportDateTime = System.DateTime.Now;
                                // The link is built from the document Id and the file name.
                                // HttpUtility.UrlPathEncode encodes the name for use in a path,
                                // for example spaces become %20.
                                documentFile.WebUrl = $"https://kad.arbitr.ru/PdfDocument/{document.Id.ToString()}/{HttpUtility.UrlPathEncode(document.FileName)}";
                                // The first content type, or none when the list is empty.
                                documentFile.DESCRIPTION = document.ContentTypes.FirstOrDefault();
                            }

                            // Hearings are recorded only when HearingDate is no earlier than seven
                            // days before GetSystemDate. A hearing six days back or any future one
                            // passes, and one eight days back does not.
                            if (document.HearingDate != null && document.HearingDate >=
                                dataContext.GetSystemDate().AddDays(-7))
                            {
                                // The hearing result row is found by its fixed Kad id among
                                // non-removed rows. If none exists, one is built with its name
                                // taken from Common.ChronologyResultNames.
                                var dbHearingSR =
                                    dataContext.T_COURT_SESSION_RESULTs.FirstOrDefault(dHR =>
                                        !dHR.IsRemoved && (dHR.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827")) ??
                                    new T_COURT_SESSION_RESULT
                                    {
                                        KadId = "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827",
                                        NAME = Common.ChronologyResultNames["AAD2C151-D872-4A3D-B89F-6BCAEBCB8827"]
                                    };

                                // An existing hearing is matched on this instance by calendar day
                                // and hearing result. A match only has its date refreshed.
                                // Otherwise a new row is created with HearingPlace as its comment.
                                var dbHearingChron =
                                    dbInstance.T_COURT_SESSION_CHRONOLOGies.Where(x =>
                                            !x.IsRemoved && x.DT_DATE.HasValue)
                                        .FirstOrDefault(x =>
                                            x.DT_DATE.Value.Date == document.HearingDate.Value.Date &&
                                            x.T_COURT_SESSION_RESULT?.KadId ==
                                            "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827");

                                var hearingDate = synchronisationParameters.ConvertDateTime(document.HearingDate.Value);

                                if (dbHearingChron == null)
                                {
                                    var newChron = new T_COURT_SESSION_CHRONOLOGY
                                    {
                                        T_INSTANCE = dbInstance,
                                        INSTANCE_TYPE = dbInstance.INSTANCE_TYPE,
                                        DT_DATE = hearingDate,
                                        T_COURT_SESSION_RESULT = dbHearingSR,
                                        Comment = document.HearingPlace,
                                        IsFromKad = true
                                    };

                                    dbHearingChron = newChron;

                                    dbInstance.T_COURT_SESSION_CHRONOLOGies.Add(dbHearingChron);
                                }
                                else
                                {
                                    dbHearingChron.DT_DATE = hearingDate;
                                }
                            }
                        }

                        // Sets the date of the instance's session event carrying the given result
                        // Kad id. It reuses a non-removed row with that result, or builds a row
                        // tied to the instance via T_INSTANCE, with the result taken from the
                        // database or named from Common.ChronologyResultNames.
                        Action<string, DateTime> setDsDate =
                                (resultGuid, dt_Date) =>
                                {
                                    var dbChronRes = dbInstance.T_COURT_SESSION_CHRONOLOGies.Where(dbSC => !dbSC.IsRemoved && dbSC.T_COURT_SESSION_RESULT?.KadId == resultGuid).FirstOrDefault();

                                    if (dbChronRes == null)
                                    {
                                        var dbSubjectResult = dataContext.T_COURT_SESSION_RESULTs.Where(dR => !dR.IsRemoved && dR.KadId == resultGuid).FirstOrDefault() ??
                                            new T_COURT_SESSION_RESULT { KadId = resultGuid, NAME = Common.ChronologyResultNames[resultGuid] };

                                        dbChronRes = new T_COURT_SESSION_CHRONOLOGY
                                        {
                                            T_INSTANCE = dbInstance,
                                            INSTANCE_TYPE = dbInstance.INSTANCE_TYPE,
                                            T_COURT_SESSION_RESULT = dbSubjectResult,
                                            IsFromKad = true
                                        };
                                    }

                                    dbChronRes.DT_DATE = dt_Date;
                                };

                        // Each of the four optional instance dates maps to its own fixed result
                        // id. A null date leaves the matching event untouched.
                        if (instance.SuspendUntil != null)
                        {
                            setDsDate("5B6D8675-7BB5-433E-A565-F610EF7AD9D8", synchronisationParameters.ConvertDateTime(instance.SuspendUntil.Value));
                        }

                        if (instance.SessionStart != null)
                        {
                            setDsDate("82258273-DAE0-4C18-8E01-343F1FEFD2B3", synchronisationParameters.ConvertDateTime(instance.SessionStart.Value));
                        }

                        if (instance.SessionEnd != null)
                        {
                            setDsDate("A3A4ACC7-9DB2-4BC7-AF5A-0CD90E5E6D1E", synchronisationParameters.ConvertDateTime(instance.SessionEnd.Value));
                        }

                        if (instance.SessionBreak != null)
                        {
                            setDsDate("B8FBECFD-0D76-408B-8D82-D3F0C4DEA776", synchronisationParameters.ConvertDateTime(instance.SessionBreak.Value));
                        }
                    }

                    // Runs once after all instances, when price import is on and the price is
                    // still null or zero. It takes the last instance with a non-zero ClaimSum, so
                    // sums [0, 500, 0] give 500. Failing that, it takes the last non-zero document
                    // sum across all instances.
                    if (!synchronisationParameters.DoNotImportCasePrice && (dbAct.PRICE == null || dbAct.PRICE == decimal.Zero))
                    {
                        var instanceWithPrice = actFullInfo.Instances.Where(x => x.ClaimSum != decimal.Zero).LastOrDefault();

                        if (instanceWithPrice != null)
                        {
                            dbAct.PRICE = instanceWithPrice.ClaimSum;
                        }
                        else
                        {
                            var document = actFullInfo.Instances.SelectMany(x => x.Documents).
                                Where(x => x.ClaimSum != decimal.Zero).LastOrDefault();
                            if (document != null)
                            {
                                dbAct.PRICE = document.ClaimSum;
                            }
                        }
                    }
                }

                if (actFullInfo.Instances != null)
                {
                    // The derivation pass walks the instances from the last in source order to the
                    // first.
                    var reversedInstances = actFullInfo.Instances.ToList();
                    reversedInstances.Reverse();

                    foreach (var instance in reversedInstances)
                    {

                        // The pass stops at the first level above 1. Source order [level 2, level
                        // 1] reverses to [level 1, level 2], so the level-1 instance is read.
                        // Source order [level 1, level 2] stops at once, and DT_RESOLUTION keeps
                        // its stored value.
                        if(instance.InstanceLevel >  1)
                        {
                            break;
                        }

                        if (instance.Documents == null) continue;

                        // Only documents with a display date are kept, sorted by ActualDate
                        // ascending. Later matches therefore overwrite DT_RESOLUTION, and the
                        // latest matching document decides it.
                        var reversedDocuments = instance.Documents
                            .Where(x => !string.IsNullOrWhiteSpace(x.DisplayDate))
                            .OrderBy(x => x.ActualDate)
                            .ToList();

                        foreach (var document in reversedDocuments)
                        {
                            // The date used is DisplayDate parsed by DateTime.TryParse with the
                            // current culture. Documents it cannot parse are skipped.
                            if (!DateTime.TryParse(document.DisplayDate, out DateTime dt)) continue;

                            if (!actFullInfo.IsSimpleJustice)
                            {
                                // Outside simple proceedings, two document types set the
                                // resolution date, and so does a third type whose content mentions
                                // termination of proceedings (both "прекра" and "производ"), for
                                // level-1 instances only.
                                if (document.DocumentTypeId == "75babf17-1eef-40df-b51a-92957310aab7" ||
                                    document.DocumentTypeId == "23f4baa9-e7cc-407a-aba7-11dd8772aa3b" ||
                                    (document.DocumentTypeId == "3f4a11f5-b269-4fe8-8243-957b5260c3d1" &&
                                    document.ContentTypes != null && document.ContentTypes.Count > 0 &&
                                    document.ContentTypes.Any(x => !string.IsNullOrWhiteSpace(x) && x.Trim().ToLower().Contains("прекра") &&  x.Trim().ToLower().Contains("производ")))
                                    )
                                {
                                    if (instance.InstanceLevel == 1)
                                    {
                                        dbAct.DT_RESOLUTION = dt;
                                    }
                                }
                                // A document of this type whose content mentions an appeal
                                // complaint clears both the resolution and the start date. A later
                                // matching document can set the resolution date again.
                                if (document.DocumentTypeId == "0be66035-52b1-49cd-a097-2b03eb01c8b8" &&
                                    document.ContentTypes.Any(x => !string.IsNullOrWhiteSpace(x) && x.Trim().ToLower().Contains("апелляционная жалоба")))
                                {
                                    dbAct.DT_RESOLUTION = null;
                                    dbAct.DT_START = null;
                                }
                            }
                            else
                            {
                                // In simple proceedings, the same types count, as does a fourth
                                // type whose content mentions an operative-part ("резолютив")
                                // decision or ruling, or a grant ("удовлетв"). No rule here clears
                                // the date.
                                if (document.DocumentTypeId == "75babf17-1eef-40df-b51a-92957310aab7" ||
                                    document.DocumentTypeId == "23f4baa9-e7cc-407a-aba7-11dd8772aa3b" ||  
                                    (document.DocumentTypeId == "3f4a11f5-b269-4fe8-8243-957b5260c3d1" && 
                                    document.ContentTypes != null  && document.ContentTypes.Count > 0 &&
                                    document.ContentTypes.Any(x => !string.IsNullOrWhiteSpace(x) && x.Trim().ToLower().Contains("прекра") && x.Trim().ToLower().Contains("производ"))) ||
                                    (document.DocumentTypeId == "3c3b0067-592e-43f4-888b-2507bdeb9c7c" &&
                                    document.ContentTypes != null &&  document.ContentTypes.Count > 0 &&
                                    document.ContentTypes.Any(x => !string.IsNullOrWhiteSpace(x) && (
                                        (x.Trim().ToLower().Contains("резолютив") && (x.Trim().ToLower().Contains("решен") || x.Trim().ToLower().Contains("определен") ) ) ||
                                    x.Trim().ToLower().Contains("удовлетв"))))
                                    )
                                {
                                    if (instance.InstanceLevel == 1)
                                    {
                                        dbAct.DT_RESOLUTION = dt;
                                    }
                                }
                            }
                        }
                    }

                    // The appeal deadline depends on DT_RESOLUTION, which keeps its stored value
                    // when nothing matched above. Simple proceedings add 15 work days through
                    // HolidaysService. Otherwise one calendar month is added, and AddMonths clamps
                    // to the last day of a shorter month.
                    if (dbAct.DT_RESOLUTION == null)
                    {
                        dbAct.AppealDeadlineDate = null;
                    }
                    else
                    {
                        if (actFullInfo.IsSimpleJustice)
                        {
                            dbAct.AppealDeadlineDate = HolidaysService.Default.AddWorkDays(dbAct.DT_RESOLUTION.Value, 15);
                        }
                        else
                        {
                            dbAct.AppealDeadlineDate = dbAct.DT_RESOLUTION.Value.AddMonths(1);
                        }
                    }

                    // The start date becomes one work day after the deadline. Without a deadline,
                    // DT_START keeps whatever the earlier steps left.
                    DateTime? appealDeadlineDatePlusOne = null;

                    if (dbAct.AppealDeadlineDate != null)
                    {
                        appealDeadlineDatePlusOne = HolidaysService.Default.AddWorkDays(dbAct.AppealDeadlineDate.Value, 1);
                        dbAct.DT_START = appealDeadlineDatePlusOne;
                    }

                    // The second loop reads every instance except level 1, again from last to
                    // first. Its assignments overwrite one another, so the instances earliest in
                    // source order are applied last.
                    foreach (var instance in reversedInstances)
                    {
                        if(instance.InstanceLevel == 1)
                        {
                            continue;
                        }

                        if (instance.Documents == null) continue;

                        var reversedDocuments = instance.Documents
                        .Where(x => !string.IsNullOrWhiteSpace(x.DisplayDate))
                        .OrderBy(x => x.ActualDate)
                        .ToList();

                        foreach (var document in reversedDocuments)
                        {
                            // Any document whose content is exactly "Апелляционная жалоба" clears
                            // the start date, whatever its type.
                            if (document.ContentTypes != null &&
                                document.ContentTypes.Count > 0 &&
                                document.ContentTypes.Any(x => x == "Апелляционная жалоба")
                                )
                            {
                                dbAct.DT_START = null;
                            }

                            // Only levels above 1 can set the start date. Levels of 0 or less get
                            // past the outer filter but stop here.
                            if (instance.InstanceLevel > 1)
                            {
                                // One type, or the termination type whose content mentions
                                // termination or a return ("вернут", "возвращ", "возврат"), sets
                                // the start date to the document's display date.
                                if (document.DocumentTypeId == "edac92ae-4dbe-49d7-8412-2fc7f4d5e827" ||
                                         (document.DocumentTypeId == "3f4a11f5-b269-4fe8-8243-957b5260c3d1" &&
                                         document.ContentTypes != null &&
                                         document.ContentTypes.Count > 0 &&
                                         document.ContentTypes.Any(x => !string.IsNullOrWhiteSpace(x) && ((x.Trim().ToLower().Contains("прекра") && x.Trim().ToLower().Contains("производ")) ||
                                            (x.Trim().ToLower().Contains("вернут") || x.Trim().ToLower().Contains("возвращ"))  || x.Trim().ToLower().Contains("возврат")
                                          ))
                                        )
                                    )
                                {

                                    if (!DateTime.TryParse(document.DisplayDate, out DateTime dt))
                                    {
                                        continue;
                                    }

                                    // The date is never set earlier than the day after the
                                    // deadline. With deadline-plus-one on day 20 and a document on
                                    // day 15, day 20 is stored.
                                    if (appealDeadlineDatePlusOne != null && appealDeadlineDatePlusOne > dt)
                                    {
                                        dt = appealDeadlineDatePlusOne.Value;
                                    }

                                    dbAct.DT_START = dt;
                                }
                            }

                            
                        }
                    }
                }

                // The returned object is the same dbAct that was passed in. Edits made after the
                // last SubmitChanges are still unsaved in dataContext.
                return dbAct;
            }
            catch (BaseParser.KadCaptchaException e)
            {
                // The captcha exception is rethrown unchanged, with its stack kept by the bare
                // throw, so the caller can tell it apart from other failures.
                L.Exception(e, "Error caused by capcha. Kad demands captcha");
                throw;
            }
            catch (Exception e)
            {
                // Every other exception is likewise rethrown unchanged after this call.
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Sends a status text to the callback. A null callback makes progress reporting a no-op.
        /// </summary>
        private void ReportProgerss(Action<string> progressCallback, string text)
        {
            if (progressCallback != null)
            {
                progressCallback(text);
            }
        }
    }
}
