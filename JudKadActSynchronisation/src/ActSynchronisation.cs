/*
 * Copies one arbitration case, loaded through `actInfo.ParsedPreInfo.GetFullInfo()`, into the LINQ
 * to SQL entities of the given data context. It fills the act's number, dates, price, dispute type
 * and category, then the parties, the courts with their judges, and each instance with its
 * outcome, chronology rows, files and session dates. Most reference rows are found first by
 * `KadId`, then by name (filling an empty `KadId` on the match), and created only when both
 * lookups fail. Lists built during the call let later steps reuse entities that are not yet in the
 * database. `SubmitChanges` runs once per named instance, just before that instance's old KAD
 * chronology rows are queued for deletion; every change made after the last such submit stays
 * pending in the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BelviRo;
using WELVOLOR.Interop.Cases;
using WELVOLOR.Interop.Cases.ArbitrParser;
using TelraDor;
using System.Data;
using WELVOLOR.Interop.Nalog;
using BelleLor;
namespace JudKadActSynchronisation
{
    /// <summary>
    /// Has no fields, so each call to `Synchronize` depends only on its arguments and the data
    /// context it is given.
    /// </summary>
    public class ActSynchronisation
    {
        /// <summary>
        /// Mutates and returns the same `dbAct` instance rather than a copy, and stages inserts and
        /// deletes in `dataContext` as it goes. The callback, if given, receives progress text
        /// before the download and before filling. `synchronisationParameters` supplies the date
        /// conversion applied to every date taken from the case, and a flag that stops new dispute
        /// types from being created. Any exception is logged and rethrown unchanged.
        /// </summary>
        public T_ACT Synchronize(T_ACT dbAct, ActInfo actInfo, VeltatecDataContext dataContext, Action<string> progressCallback = null, SynchronisationParameters synchronisationParameters = null)
        {
            // The blank debug line here and the matching one in `finally` bracket every call in
            // the log, whether it returns or throws.
            L.Debug(string.Empty);
            L.Debug("Enter method:");

            try
            {
                #region Общая информация о деле (номер дела, категория спора, дата создания, начальная цена)

                // A missing parameter object is replaced by a default one, so every later
                // `ConvertDateTime` call and the `DoNotCreateDisputTypes` check can assume a
                // non-null object.
                if (synchronisationParameters == null)
                {
                    synchronisationParameters = new SynchronisationParameters();
                }

                // The progress text is reported before the case is loaded, so the caller sees it
                // while `GetFullInfo` runs; no case number is known yet at this point.
                ReportProgerss(progressCallback, "Загрузка информации о деле из kad.arbitr.ru...");
                // Everything below reads only from this result object; nothing else is loaded from
                // the case source in this method.
                Result actFullInfo = actInfo.ParsedPreInfo.GetFullInfo();

                ReportProgerss(progressCallback, string.Format("Заполнение информации по делу №{0}...", actFullInfo.Number));
                // The number and claim sum are overwritten on each run. `PRICE` may be replaced
                // near the end of the method from instance or document claim sums when this value
                // is null or zero.
                dbAct.NUMBER = actFullInfo.Number;
                dbAct.DT_SRC_DOC = synchronisationParameters.ConvertDateTime(actFullInfo.RegistrationDate);
                dbAct.PRICE = actFullInfo.ClaimSum;
                // The import time comes from the database's system date, unlike the party and file
                // import times below, which use the local clock.
                dbAct.KadImportDateTime = dataContext.GetSystemDate();

                // Категория споров
                if (!string.IsNullOrEmpty(actFullInfo.CaseType))
                {
                    // First lookup is by the external `CaseTypeId`, skipping removed rows; the
                    // second lookup by exact name runs only when no row carries that id.
                    var disput = dataContext.T_DISPUTs.FirstOrDefault(issue => !issue.IsRemoved && issue.KadId == actFullInfo.CaseTypeId);
                    if (disput == null)
                    {
                        disput = dataContext.T_DISPUTs.FirstOrDefault(issue => !issue.IsRemoved && issue.NAME == actFullInfo.CaseType);

                        // A row found by name gets the external id only when it has none, so a row
                        // already tied to a different id keeps that id and is still used for this
                        // act.
                        if (disput != null && string.IsNullOrEmpty(disput.KadId))
                        {
                            disput.KadId = actFullInfo.CaseTypeId;
                        }
                    }

                    // With `DoNotCreateDisputTypes` set and no match found, `disput` stays null
                    // and the act keeps whatever dispute type it had before.
                    if (disput == null && !synchronisationParameters.DoNotCreateDisputTypes)
                    {
                        disput = new T_DISPUT();
                        disput.KadId = actFullInfo.CaseTypeId;
                    }

                    // The name is overwritten on found rows too, so a row matched by id takes the
                    // current name from the case. A newly created dispute is never queued with
                    // `InsertOnSubmit`; it is linked only through this assignment.
                    if (disput != null)
                    {
                        disput.NAME = actFullInfo.CaseType;
                        dbAct.T_DISPUT = disput;
                    }
                }

                // Категория спора
                if (!string.IsNullOrEmpty(actFullInfo.CaseCategory))
                {
                    // Same id-then-name lookup as for dispute types, applied to the category table
                    // through `CaseCategoryId` and `CaseCategory`.
                    var issue = dataContext.T_ACT_ISSUEs.FirstOrDefault(i => !i.IsRemoved && i.KadId == actFullInfo.CaseCategoryId);
                    if (issue == null)
                    {
                        issue = dataContext.T_ACT_ISSUEs.FirstOrDefault(i => !i.IsRemoved && i.Name == actFullInfo.CaseCategory);

                        if (issue != null && string.IsNullOrEmpty(issue.KadId))
                        {
                            issue.KadId = actFullInfo.CaseCategoryId;
                        }
                    }

                    // Unlike dispute types, a missing category is always created; no parameter
                    // prevents it.
                    if (issue == null)
                    {
                        issue = new T_ACT_ISSUE();
                        issue.KadId = actFullInfo.CaseCategoryId;
                    }

                    issue.Name = actFullInfo.CaseCategory;

                    // When `CaseCategory` is null or empty, this block is skipped and the act's
                    // existing category is left in place.
                    dbAct.T_ACT_ISSUE = issue;
                }
                #endregion

                #region Информация по сторонам
                // Collects every party linked in this run, both found and new, so that document
                // declarers below can still be matched to persons not yet saved.
                var addedActPersons = new List<T_ACT_PERSON>();

                // Finds an existing party by the case-source GUID, by INN when it parses as a
                // decimal, or by OGRN when it is not blank; any one match is enough. Removed rows
                // qualify only if they were merged into another person. In that case the person
                // merged into is returned instead. For example, removed person A with
                // `MergedToPersonId` pointing at B resolves to B.
                Func<string, string, string, T_ACT_PERSON> findDbActPerson = (id, inn, ogrn) =>
                {
                    var innAsDecimal = default(decimal);
                    // An INN that is null, empty or non-numeric leaves `isInnExists` false, so the
                    // INN condition drops out of the query rather than matching a zero INN.
                    bool isInnExists = decimal.TryParse(inn, out innAsDecimal);
                    var isOgrnExists = !string.IsNullOrWhiteSpace(ogrn);

                    // The second `from` with `DefaultIfEmpty` is a left join, so rows without a
                    // merge target still appear, with `mergedActPerson` null.
                    var query = from dActPerson in dataContext.T_ACT_PERSONs
                                from mergedActPerson in dataContext.T_ACT_PERSONs.Where(x => x.ID == dActPerson.MergedToPersonId).DefaultIfEmpty()
                                where 
                                    (!dActPerson.IsRemoved || dActPerson.IsRemoved && dActPerson.MergedToPersonId != null) 
                                    && 
                                    (dActPerson.KadGuid == id || (isInnExists && dActPerson.INN == innAsDecimal) || (isOgrnExists && dActPerson.OGRN == ogrn))
                                select new { ActPerson = dActPerson, MergedToActPerson = mergedActPerson };

                    // No ordering is applied, so when several rows match by GUID, INN or OGRN,
                    // whichever row the database returns first is used.
                    var result = query.FirstOrDefault();

                    // Returns null when nothing matched, the merge target when there is one, and
                    // otherwise the matched row itself.
                    return result == null ? null : result.MergedToActPerson == null ? result.ActPerson : result.MergedToActPerson;
                };

                // Fills the type, import time and names of a newly created party. Natural persons
                // get their name split by the pattern below; organisations get a long name
                // expanded from the short one.
                Action<T_ACT_PERSON, string, bool> fillNameInfo = (person, name, isPhisical) =>
                {
                    // `PERSON_TYPE` is true for organisations and false for natural persons.
                    person.PERSON_TYPE = !isPhisical;
                    // Uses the local machine clock, not the database date used for the act's
                    // `KadImportDateTime`.
                    person.KadImportDateTime = DateTime.Now;

                    if (isPhisical)
                    {
                        // Matches three capitalised Cyrillic words, optionally preceded by one
                        // more Cyrillic word that is discarded. With exactly three words,
                        // backtracking leaves the first group empty, so the words fill surname,
                        // name and patronymic in order. With four words, the first word is
                        // dropped.
                        var match = Regex.Match(name, @"^([а-яА-Я]*)\s*([А-Я][а-яА-Я]*)\s+([А-Я][а-яА-Я]*)\s+([А-Я][а-яА-Я]*)$");

                        if (match.Success)
                        {
                            person.Surname = match.Groups[2].Value;
                            person.Name = match.Groups[3].Value;
                            person.Patronomyc = match.Groups[4].Value;
                        }
                        else
                        {
                            // A name that does not fit the pattern, for example two words or Latin
                            // letters, is stored whole as the surname, and the name and patronymic
                            // are left unset.
                            person.Surname = name;
                        }

                        // The short name always keeps the full original string, whether or not the
                        // split succeeded.
                        person.SHORT_NAME = name;
                    }
                    else
                    {
                        // Organisations get both names: the long one expanded from the short form
                        // through `EgrulLegalFormClassificator`, and the short one exactly as
                        // received.
                        person.LONG_NAME = EgrulLegalFormClassificator.ShortToFullOrganuzationName(name);
                        person.SHORT_NAME = name;
                    }
                };

                // Every existing party link of the act is queued for deletion, and the links below
                // are built fresh from the case. Parties the case no longer lists are therefore
                // unlinked, while the party rows themselves stay.
                dataContext.T_ACTPERSON_ACTs.DeleteAllOnSubmit(dbAct.T_ACTPERSON_ACTs);

                // A null `Sides` leaves the act with no party links at all, because the old links
                // were already queued for deletion above.
                if (actFullInfo.Sides != null)
                {
                    if (actFullInfo.Sides.Defendants != null && actFullInfo.Sides.Defendants.Items != null)
                    {
                        // Defendants are linked with `ACT_PERSON_TYPE` 2. The four side blocks are
                        // identical except for that number: plaintiffs use 1, `Third` uses 4 and
                        // `Others` uses 3.
                        actFullInfo.Sides.Defendants.Items.ForEach(item =>
                        {
                            // The match may be a merge target whose GUID differs from `item.Id`;
                            // the link then points at that target.
                            var dbActPerson = findDbActPerson(item.Id, item.Inn, item.Ogrn);

                            var actPersonAct = new T_ACTPERSON_ACT();
                            actPersonAct.IsKadLink = true;
                            actPersonAct.ACT_PERSON_TYPE = 2;
                            // The link is attached to the act before its person is set, so it
                            // joins the act's collection whether the person is found or created.
                            dbAct.T_ACTPERSON_ACTs.Add(actPersonAct);

                            if (dbActPerson != null)
                            {
                                actPersonAct.T_ACT_PERSON = dbActPerson;
                            }
                            else
                            {
                                // A new party takes the GUID, address, INN and OGRN from the case
                                // item. Nothing in this method queues it with `InsertOnSubmit`; it
                                // is reached only through the link it is assigned to.
                                dbActPerson = new T_ACT_PERSON();
                                dbActPerson.KadGuid = item.Id;
                                dbActPerson.ADDRESS = item.Address;
                                // An unparseable INN leaves `INN` unset rather than zero.
                                decimal innVal = 0;
                                if (decimal.TryParse(item.Inn, out innVal))
                                {
                                    dbActPerson.INN = innVal;
                                }
                                dbActPerson.OGRN = item.Ogrn;
                                fillNameInfo(dbActPerson, item.Name, item.IsPhysical);

                                actPersonAct.T_ACT_PERSON = dbActPerson;
                            }

                            // Added for found and new persons alike, so the declarer fallback
                            // below also sees parties matched only by INN or OGRN.
                            addedActPersons.Add(dbActPerson);
                        });
                    }

                    if (actFullInfo.Sides.Plaintiffs != null && actFullInfo.Sides.Plaintiffs.Items != null)
                    {
                        // Plaintiffs follow the same steps with `ACT_PERSON_TYPE` 1.
                        actFullInfo.Sides.Plaintiffs.Items.ForEach(item =>
                        {
                            var dbActPerson = findDbActPerson(item.Id, item.Inn, item.Ogrn);

                            var actPersonAct = new T_ACTPERSON_ACT();
                            actPersonAct.IsKadLink = true;
                            actPersonAct.ACT_PERSON_TYPE = 1;
                            dbAct.T_ACTPERSON_ACTs.Add(actPersonAct);

                            if (dbActPerson != null)
                            {
                                actPersonAct.T_ACT_PERSON = dbActPerson;
                            }
                            else
                            {
                                dbActPerson = new T_ACT_PERSON();
                                dbActPerson.KadGuid = item.Id;
                                dbActPerson.ADDRESS = item.Address;
                                decimal innVal = 0;
                                if (decimal.TryParse(item.Inn, out innVal))
                                {
                                    dbActPerson.INN = innVal;
                                }
                                dbActPerson.OGRN = item.Ogrn;
                                fillNameInfo(dbActPerson, item.Name, item.IsPhysical);

                                actPersonAct.T_ACT_PERSON = dbActPerson;
                            }

                            addedActPersons.Add(dbActPerson);
                        });
                    }

                    if (actFullInfo.Sides.Third != null && actFullInfo.Sides.Third.Items != null) 
                    {
                        // Parties in `Third` follow the same steps with `ACT_PERSON_TYPE` 4.
                        actFullInfo.Sides.Third.Items.ForEach(item =>
                        {
                            var dbActPerson = findDbActPerson(item.Id, item.Inn, item.Ogrn);

                            var actPersonAct = new T_ACTPERSON_ACT();
                            actPersonAct.IsKadLink = true;
                            actPersonAct.ACT_PERSON_TYPE = 4;
                            dbAct.T_ACTPERSON_ACTs.Add(actPersonAct);

                            if (dbActPerson != null)
                            {
                                actPersonAct.T_ACT_PERSON = dbActPerson;
                            }
                            else
                            {
                                dbActPerson = new T_ACT_PERSON();
                                dbActPerson.KadGuid = item.Id;
                                dbActPerson.ADDRESS = item.Address;
                                decimal innVal = 0;
                                if (decimal.TryParse(item.Inn, out innVal))
                                {
                                    dbActPerson.INN = innVal;
                                }
                                dbActPerson.OGRN = item.Ogrn;
                                fillNameInfo(dbActPerson, item.Name, item.IsPhysical);

                                actPersonAct.T_ACT_PERSON = dbActPerson;
                            }

                            addedActPersons.Add(dbActPerson);
                        });
                    }

                    if (actFullInfo.Sides.Others != null && actFullInfo.Sides.Others.Items != null)
                    {
                        // Parties in `Others` follow the same steps with `ACT_PERSON_TYPE` 3.
                        actFullInfo.Sides.Others.Items.ForEach(item =>
                        {
                            var dbActPerson = findDbActPerson(item.Id, item.Inn, item.Ogrn);

                            var actPersonAct = new T_ACTPERSON_ACT();
                            actPersonAct.IsKadLink = true;
                            actPersonAct.ACT_PERSON_TYPE = 3;
                            dbAct.T_ACTPERSON_ACTs.Add(actPersonAct);

                            if (dbActPerson != null)
                            {
                                actPersonAct.T_ACT_PERSON = dbActPerson;
                            }
                            else
                            {
                                dbActPerson = new T_ACT_PERSON();
                                dbActPerson.KadGuid = item.Id;
                                dbActPerson.ADDRESS = item.Address;
                                decimal innVal = 0;
                                if (decimal.TryParse(item.Inn, out innVal))
                                {
                                    dbActPerson.INN = innVal;
                                }
                                dbActPerson.OGRN = item.Ogrn;
                                fillNameInfo(dbActPerson, item.Name, item.IsPhysical);

                                actPersonAct.T_ACT_PERSON = dbActPerson;
                            }

                            addedActPersons.Add(dbActPerson);
                        });

                    }
                }
                #endregion

                // These lists collect courts, judges and new session results built in this call.
                // Later lookups by `KadId` consult them so that repeated ids reuse one entity
                // instead of creating duplicates.
                var dbCourts = new List<T_COURT>();
                var dbJudges = new List<T_JUDGE>();
                var dbCourtSessionResults = new List<T_COURT_SESSION_RESULT>();

                // Each entry in `actFullInfo.Judges` describes one court, through its `Name`,
                // `Tag` and `CourtUrl`, together with the judges it lists.
                foreach (var court in actFullInfo.Judges)
                {
                    {
                        #region Суд, в котором в данный момент находится дело
                        {
                            T_COURT dbCourt = null;

                            // Entries without a court name are skipped entirely, including any
                            // judges they carry.
                            if (!string.IsNullOrEmpty(court.Name))
                            {
                                // The court `Tag` serves as the external id. The title lookup runs
                                // only when no row has that id, and it fills the id only if the
                                // matched row has none.
                                dbCourt = dataContext.T_COURTs.FirstOrDefault(dCourt => !dCourt.IsRemoved && dCourt.KadId == court.Tag);

                                if (dbCourt == null)
                                {
                                    dbCourt = dataContext.T_COURTs.FirstOrDefault(dCourt => !dCourt.IsRemoved && dCourt.TITLE == court.Name);

                                    if (dbCourt != null && string.IsNullOrEmpty(dbCourt.KadId))
                                    {
                                        dbCourt.KadId = court.Tag;
                                    }
                                }

                                // A new court is not queued with `InsertOnSubmit` here; it is
                                // linked to the context only through the judges or instances that
                                // reference it below.
                                if (dbCourt == null)
                                {
                                    dbCourt = new T_COURT();
                                    dbCourt.KadId = court.Tag;
                                }

                                // Title and URL are refreshed from the case on every run,
                                // including on rows matched by id.
                                dbCourt.TITLE = court.Name;
                                dbCourt.Url = court.CourtUrl;

                                // Registered for reuse by the instance loop, which looks courts up
                                // in this list by `KadId` before querying the database.
                                dbCourts.Add(dbCourt);

                                #region Судьи, рассматривавшие дело
                                // Takes the first entry carrying the same `Tag`, which is this
                                // entry unless an earlier entry shares the tag.
                                var judge = actFullInfo.Judges.Where(j => j.Tag == court.Tag).FirstOrDefault();
                                if (dbCourt != null && judge != null)
                                {
                                    // Judges without a name are skipped. The others are matched by
                                    // `KadId`, then by exact name with `KadId` filled in when
                                    // empty, and otherwise created under this court.
                                    foreach (var j in judge.Judges)
                                    {
                                        if (!string.IsNullOrEmpty(j.Name))
                                        {
                                            var dbJudge = dataContext.T_JUDGEs.FirstOrDefault(dJudge => !dJudge.IsRemoved && dJudge.KadId == j.Id);
                                            if (dbJudge == null)
                                            {
                                                dbJudge = dataContext.T_JUDGEs.FirstOrDefault(dJudge => !dJudge.IsRemoved && dJudge.Name == j.Name);

                                                if (dbJudge != null && string.IsNullOrEmpty(dbJudge.KadId))
                                                {
                                                    dbJudge.KadId = j.Id;
                                                }
                                            }

                                            if (dbJudge == null)
                                            {
                                                // Only newly created judges get `T_COURT` set;
                                                // existing judges keep the court they already have.
                                                dbJudge = new T_JUDGE { KadId = j.Id, T_COURT = dbCourt };
                                                // Unlike new courts, new judges are queued
                                                // explicitly.
                                                dataContext.T_JUDGEs.InsertOnSubmit(dbJudge);
                                            }

                                            // The name is overwritten on every run, including on
                                            // judges matched by id.
                                            dbJudge.Name = j.Name;

                                            // Registered so that document judge bindings below can
                                            // find judges not yet in the database.
                                            dbJudges.Add(dbJudge);
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        #endregion
                    }
                }

                #region Судебные инстанции
                // Without instances, the act keeps its existing instances, and the claim-sum
                // fallback at the end is skipped.
                if (actFullInfo.Instances != null)
                {
                    foreach (var instance in actFullInfo.Instances)
                    {
                        #region Информация об инстанции
                        // Instances without a court name are skipped entirely: no instance row, no
                        // chronology, and no session dates.
                        if (!string.IsNullOrEmpty(instance.CourtName))
                        {

                            // Only non-archived instances already loaded on the act can match, so
                            // an archived instance with the same GUID gets a new active row
                            // instead of being reused.
                            var dbInstance = dbAct.T_INSTANCEs.Where(dInstance => 
                                dInstance.StateID != 2 /* Архивно */ && dInstance.KadGuid == instance.Id).FirstOrDefault();

                            // Если новая судебная инстанция
                            if (dbInstance == null)
                            {
                                // A new instance starts as state 1, the active state, and is
                                // queued as an insert.
                                dbInstance = new T_INSTANCE();
                                dbInstance.KadGuid = instance.Id;
                                dbInstance.StateID = 1; /* Активно */
                                dbInstance.T_ACT = dbAct;

                                dataContext.T_INSTANCEs.InsertOnSubmit(dbInstance);
                            }

                            // The import time is refreshed on both found and new instances.
                            dbInstance.KadImportDateTime = dataContext.GetSystemDate();

                            #region Суд, в которому относится конкретная судебная инстанция
                            /**
                                    1	    Суд первой инстанции
                                    2	    Суд апелляционной инстанции
                                    3	    Суд кассационной инстанции
                                    4	    Суд надзорной инстанции
                             */

                            var court = dbCourts.FirstOrDefault(c => c.KadId == instance.CourtTag);

                            // When the court was not registered in the first loop, it is looked up
                            // in the database by `CourtTag` alone, with no name fallback. If that
                            // fails too, a new court is created.
                            if (court == null)
                            {
                                court = dataContext.T_COURTs.FirstOrDefault(dCourt => !dCourt.IsRemoved && dCourt.KadId == instance.CourtTag);

                                if (court == null)
                                {
                                    court = new T_COURT { KadId = instance.CourtTag };
                                }
                            }

                            // The instance's court name and URL overwrite any title and URL set in
                            // the first loop for the same court object.
                            court.TITLE = instance.CourtName;
                            court.Url = instance.CourtUrl;

                            dbInstance.T_COURT = court;
                            #endregion

                            // Both values stay null when there is no final document. The result
                            // steps below then do nothing, so existing results are kept.
                            var finalDocumentGuid = default(string);
                            var finalDocumentContent = default(string);

                            if (instance.FinalDocument != null)
                            {
                                finalDocumentGuid = instance.FinalDocument.DecisionType;
                                finalDocumentContent = instance.FinalDocument.DecisionTypeName;
                            }

                            // The level selects one child row per instance, for first instance,
                            // appeal, cassation or supervision, as listed in the block comment
                            // above. A level outside 1 to 4 creates no child and leaves
                            // `INSTANCE_TYPE` unchanged.
                            switch (instance.InstanceLevel)
                            {
                                case 1:
                                    #region Первая инстанция
                                    {
                                        // Reuses the instance's first existing child row.
                                        // `INSTANCE_TYPE` is set only when the child is created,
                                        // so an existing instance keeps its type.
                                        var dbFirstInstance = dbInstance.T_FIRST_INSTANCEs.FirstOrDefault();
                                        if (dbFirstInstance == null)
                                        {
                                            dbFirstInstance = new T_FIRST_INSTANCE();
                                            dbFirstInstance.T_INSTANCE = dbInstance;
                                            dbInstance.INSTANCE_TYPE = 1;
                                            dataContext.T_FIRST_INSTANCEs.InsertOnSubmit(dbFirstInstance);
                                        }

                                        // Number and start date are refreshed every run. A missing
                                        // start date clears `DT_START` instead of keeping the old
                                        // value.
                                        dbFirstInstance.NUMBER = instance.InstanceOriginalNumber;
                                        dbFirstInstance.DT_START = instance.StartDate.HasValue ? synchronisationParameters.ConvertDateTime(instance.StartDate.Value) : (DateTime?)null;

                                        // The outcome is stored only when both the decision type
                                        // id and its name are present; otherwise the child keeps
                                        // its previous result.
                                        if (!string.IsNullOrEmpty(finalDocumentGuid) &&
                                            !string.IsNullOrEmpty(finalDocumentContent))
                                        {
                                            // Same pattern as the other dictionaries: match by id,
                                            // then by the result text with an empty id filled in,
                                            // and otherwise insert a new row.
                                            var dbFirstInstanceResult = dataContext.T_FIRST_INSTANCE_RESULTs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.KadId == finalDocumentGuid);
                                            if (dbFirstInstanceResult == null)
                                            {
                                                dbFirstInstanceResult = dataContext.T_FIRST_INSTANCE_RESULTs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.RESULT == finalDocumentContent);

                                                if (dbFirstInstanceResult != null && string.IsNullOrEmpty(dbFirstInstanceResult.KadId))
                                                {
                                                    dbFirstInstanceResult.KadId = finalDocumentGuid;
                                                }
                                            }

                                            if (dbFirstInstanceResult == null)
                                            {
                                                dbFirstInstanceResult = new T_FIRST_INSTANCE_RESULT();
                                                dbFirstInstanceResult.KadId = finalDocumentGuid;
                                                dbFirstInstanceResult.RESULT = finalDocumentContent;

                                                dataContext.T_FIRST_INSTANCE_RESULTs.InsertOnSubmit(dbFirstInstanceResult);
                                            }

                                            // The result is reassigned every run, so a changed
                                            // final document in the case replaces the stored
                                            // outcome.
                                            dbFirstInstance.T_FIRST_INSTANCE_RESULT = dbFirstInstanceResult;

                                        }
                                    }
                                    #endregion
                                    break;
                                case 2:
                                    #region Апелляция
                                    {
                                        // The appeal child follows the same steps as first
                                        // instance, with type 2 and the `T_APPEAL_RESULTs` table
                                        // matched by `NAME`.
                                        var dbAppeal = dbInstance.T_APPEALs.FirstOrDefault();
                                        if (dbAppeal == null)
                                        {
                                            dbAppeal = new T_APPEAL();
                                            dbAppeal.T_INSTANCE = dbInstance;
                                            dbInstance.INSTANCE_TYPE = 2;
                                            dataContext.T_APPEALs.InsertOnSubmit(dbAppeal);
                                        }

                                        dbAppeal.NUMBER = instance.InstanceOriginalNumber;
                                        dbAppeal.DT_START = instance.StartDate.HasValue ? synchronisationParameters.ConvertDateTime(instance.StartDate.Value) : (DateTime?)null;

                                        if (!string.IsNullOrEmpty(finalDocumentGuid) &&
                                        !string.IsNullOrEmpty(finalDocumentContent))
                                        {
                                            var dbAppealResult = dataContext.T_APPEAL_RESULTs.FirstOrDefault(dResult => !dResult.IsRemoved && dResult.KadId == finalDocumentGuid);
                                            if (dbAppealResult == null)
                                            {
                                                dbAppealResult = dataContext.T_APPEAL_RESULTs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.NAME == finalDocumentContent);

                                                if (dbAppealResult != null && string.IsNullOrEmpty(dbAppealResult.KadId))
                                                {
                                                    dbAppealResult.KadId = finalDocumentGuid;
                                                }
                                            }

                                            if (dbAppealResult == null)
                                            {
                                                dbAppealResult = new T_APPEAL_RESULT();
                                                dbAppealResult.KadId = finalDocumentGuid;
                                                dbAppealResult.NAME = finalDocumentContent;

                                                dataContext.T_APPEAL_RESULTs.InsertOnSubmit(dbAppealResult);
                                            }

                                            dbAppeal.T_APPEAL_RESULT = dbAppealResult;

                                        }
                                    }
                                    #endregion
                                    break;
                                case 3:
                                    #region Кассация
                                    {
                                        // The cassation child follows the same steps with type 3.
                                        // Its outcome is looked up in, and added to,
                                        // `T_APPEAL_RESULTs`, and stored in the child's
                                        // `T_APPEAL_RESULT`.
                                        var dbCassation = dbInstance.T_CASSATIONs.FirstOrDefault();
                                        if (dbCassation == null)
                                        {
                                            dbCassation = new T_CASSATION();
                                            dbCassation.T_INSTANCE = dbInstance;
                                            dbInstance.INSTANCE_TYPE = 3;
                                            dataContext.T_CASSATIONs.InsertOnSubmit(dbCassation);
                                        }

                                        dbCassation.NUMBER = instance.InstanceOriginalNumber;
                                        dbCassation.DT_START = instance.StartDate.HasValue ? synchronisationParameters.ConvertDateTime(instance.StartDate.Value) : (DateTime?)null;

                                        if (!string.IsNullOrEmpty(finalDocumentGuid) &&
                                            !string.IsNullOrEmpty(finalDocumentContent))
                                        {
                                            var dbCassationResult = dataContext.T_APPEAL_RESULTs.FirstOrDefault(dResult => !dResult.IsRemoved && dResult.KadId == finalDocumentGuid);
                                            if (dbCassationResult == null)
                                            {
                                                dbCassationResult = dataContext.T_APPEAL_RESULTs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.NAME == finalDocumentContent);

                                                if (dbCassationResult != null && string.IsNullOrEmpty(dbCassationResult.KadId))
                                                {
                                                    dbCassationResult.KadId = finalDocumentGuid;
                                                }
                                            }

                                            if (dbCassationResult == null)
                                            {
                                                dbCassationResult = new T_APPEAL_RESULT();
                                                dbCassationResult.KadId = finalDocumentGuid;
                                                dbCassationResult.NAME = finalDocumentContent;

                                                dataContext.T_APPEAL_RESULTs.InsertOnSubmit(dbCassationResult);
                                            }

                                            dbCassation.T_APPEAL_RESULT = dbCassationResult;

                                        }
                                    }
                                    #endregion
                                    break;
                                case 4:
                                    #region Надзор
                                    {
                                        // The supervision child follows the same steps with type
                                        // 4, storing its outcome as a `T_WATCH_STAGE` row matched
                                        // by id, then by `NAME`.
                                        var dbWatchSubject = dbInstance.T_WATCH_SUBJECTs.FirstOrDefault();
                                        if (dbWatchSubject == null)
                                        {
                                            dbWatchSubject = new T_WATCH_SUBJECT();
                                            dbWatchSubject.T_INSTANCE = dbInstance;
                                            dbInstance.INSTANCE_TYPE = 4;
                                            dataContext.T_WATCH_SUBJECTs.InsertOnSubmit(dbWatchSubject);
                                        }

                                        dbWatchSubject.NUMBER = instance.InstanceOriginalNumber;
                                        dbWatchSubject.DT_START = instance.StartDate.HasValue ? synchronisationParameters.ConvertDateTime(instance.StartDate.Value) : (DateTime?)null;

                                        if (!string.IsNullOrEmpty(finalDocumentGuid) &&
                                            !string.IsNullOrEmpty(finalDocumentContent))
                                        {
                                            var dbWatchStage = dataContext.T_WATCH_STAGEs.FirstOrDefault(dResult => !dResult.IsRemoved && dResult.KadId == finalDocumentGuid);
                                            if (dbWatchStage == null)
                                            {
                                                dbWatchStage = dataContext.T_WATCH_STAGEs.FirstOrDefault(dFirstInresult => !dFirstInresult.IsRemoved && dFirstInresult.NAME == finalDocumentContent);

                                                if (dbWatchStage != null && string.IsNullOrEmpty(dbWatchStage.KadId))
                                                {
                                                    dbWatchStage.KadId = finalDocumentGuid;
                                                }
                                            }

                                            if (dbWatchStage == null)
                                            {
                                                dbWatchStage = new T_WATCH_STAGE();
                                                dbWatchStage.KadId = finalDocumentGuid;
                                                dbWatchStage.NAME = finalDocumentContent;

                                                dataContext.T_WATCH_STAGEs.InsertOnSubmit(dbWatchStage);
                                            }

                                            dbWatchSubject.T_WATCH_STAGE = dbWatchStage;

                                        }
                                    }
                                    #endregion
                                    break;
                                // Other levels get no child row, and the chronology rows below
                                // copy whatever `INSTANCE_TYPE` the instance already has.
                                default:
                                    break;
                            }
                            #endregion

                            #region Заседания
                            {
                                // Судебные документы по данной инстанции с признаком KAD (синхронизованные из kad.arbitr.ru)
                                // Удаляем данные документы
                                var dbAllChronologies = dbInstance.T_COURT_SESSION_CHRONOLOGies.Where(ch => ch.IsFromKad).ToList();

                                // Each old KAD chronology row has its judge and party bindings,
                                // sync rows, files and outgoing tasks queued for deletion. Rows
                                // without the `IsFromKad` flag are not touched.
                                foreach (var dbChronology in dbAllChronologies)
                                {
                                    dataContext.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.DeleteAllOnSubmit(dbChronology.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies);
                                    dataContext.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.DeleteAllOnSubmit(dbChronology.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies);
                                    dataContext.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.DeleteAllOnSubmit(dbChronology.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs);
                                    // Очищаем ссылки
                                    dataContext.T_FILEs.DeleteAllOnSubmit(dbChronology.T_FILEs);
                                    dataContext.T_TASK_OUTGOINGs.DeleteAllOnSubmit(dbChronology.T_TASK_OUTGOINGs);
                                }

                                // Sends the child deletions, along with every other change pending
                                // so far in this call, to the database. This happens before the
                                // chronology rows are queued for deletion, so children and parents
                                // are deleted in separate submits.
                                dataContext.SubmitChanges();

                                // Удаляем судебные документы
                                dataContext.T_COURT_SESSION_CHRONOLOGies.DeleteAllOnSubmit(dbAllChronologies);

                                // Each case document becomes a new chronology row. After the
                                // deletions above, the instance's KAD rows are rebuilt entirely
                                // from the current case.
                                foreach (var document in instance.Documents)
                                {
                                    var nCourtSesChron = new T_COURT_SESSION_CHRONOLOGY();
                                    // A missing actual date leaves `DT_DATE` null; present dates
                                    // go through the parameter conversion.
                                    nCourtSesChron.DT_DATE = document.ActualDate.HasValue ? synchronisationParameters.ConvertDateTime(document.ActualDate.Value) : (DateTime?)null;
                                    nCourtSesChron.T_INSTANCE = dbInstance;
                                    // Copies the instance type as it stands now, after the switch
                                    // above may have set it.
                                    nCourtSesChron.INSTANCE_TYPE = dbInstance.INSTANCE_TYPE;
                                    nCourtSesChron.IsFromKad = true;
                                    nCourtSesChron.KadId = document.Id;
                                    nCourtSesChron.DocumentPublishDate = document.PublishDate.HasValue ? synchronisationParameters.ConvertDateTime(document.PublishDate.Value) : (DateTime?)null;

                                    var dbCourtSesChron = nCourtSesChron;
                                    // Adding the row to the instance collection is what links it
                                    // to the context; no `InsertOnSubmit` is called for it.
                                    dbInstance.T_COURT_SESSION_CHRONOLOGies.Add(dbCourtSesChron);


                                    // A document without a type name gets no result, and so is
                                    // never matched by the hearing or session-date lookups below.
                                    if (!string.IsNullOrEmpty(document.DocumentTypeName))
                                    {
                                        // Looked up by document type id, then by name, with an
                                        // empty `KadId` filled on a name match.
                                        var dbCourtSesResult = dataContext.T_COURT_SESSION_RESULTs.FirstOrDefault(dR => !dR.IsRemoved && dR.KadId == document.DocumentTypeId);

                                        if (dbCourtSesResult == null)
                                        {
                                            dbCourtSesResult = dataContext.T_COURT_SESSION_RESULTs.FirstOrDefault(dR => !dR.IsRemoved && dR.NAME == document.DocumentTypeName);

                                            if (dbCourtSesResult != null && string.IsNullOrEmpty(dbCourtSesResult.KadId))
                                            {
                                                dbCourtSesResult.KadId = document.DocumentTypeId;
                                            }
                                        }

                                        // When the database has no match, the result is shared
                                        // through `dbCourtSessionResults` across all instances in
                                        // this call. Ten documents of a new type therefore share
                                        // one new result row rather than creating ten.
                                        if (dbCourtSesResult == null)
                                        {
                                            dbCourtSesResult = dbCourtSessionResults.FirstOrDefault(x => x.KadId == document.DocumentTypeId);

                                            if (dbCourtSesResult == null)
                                            {
                                                dbCourtSesResult = new T_COURT_SESSION_RESULT { KadId = document.DocumentTypeId };
                                                dbCourtSessionResults.Add(dbCourtSesResult);
                                            }
                                        }

                                        // The name is overwritten every time, so the last document
                                        // of a given type decides the stored name.
                                        dbCourtSesResult.NAME = document.DocumentTypeName;
                                        nCourtSesChron.T_COURT_SESSION_RESULT = dbCourtSesResult;
                                    }

                                    // The text is assembled as content types joined by line
                                    // breaks, a line break, the additional info, a line break, and
                                    // the comment. For example, content types A and B, additional
                                    // info X and comment Y give A, B, X and Y on four lines. With
                                    // no content types the first part is null, so the text starts
                                    // with a line break.
                                    nCourtSesChron.Comment = string.Format("{3}{4}{2}{1}{0}",
                                        document.Comment,
                                        Environment.NewLine,
                                        document.AdditionalInfo,
                                        document.ContentTypes.Count <= 0 ? null : document.ContentTypes.Aggregate((first, last) => string.Format("{0}{1}{2}", first, Environment.NewLine, last)),
                                        Environment.NewLine);

                                    {
                                        // Binds each document judge to the new chronology row. A
                                        // judge id repeated within one document is bound only
                                        // once, with the role of its first occurrence.
                                        foreach (var judge in document.Judges)
                                        {
                                            if (dbCourtSesChron.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Where(x => x.T_JUDGE.KadId == judge.Id).Count() == 0)
                                            {
                                                // This database lookup matches any row with the id,
                                                // removed or not. The list of judges built above is
                                                // the fallback for judges not yet in the database.
                                                var dbJudge = dataContext.T_JUDGEs.FirstOrDefault(j => j.KadId == judge.Id);
                                                if (dbJudge == null)
                                                {
                                                    dbJudge = dbJudges.FirstOrDefault(j => j.KadId == judge.Id);
                                                }

                                                // A judge id found in neither place is skipped
                                                // silently, and no judge is created here.
                                                if (dbJudge != null)
                                                {
                                                    dbCourtSesChron.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Add(new T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY { T_JUDGE = dbJudge, T_COURT_SESSION_CHRONOLOGY = dbCourtSesChron, Role = judge.Role });
                                                }
                                            }
                                        }
                                    }

                                    {
                                        // Binds each declarer to the chronology row by comparing
                                        // `OrganizationId` with the party's `KadGuid`. A repeated
                                        // declarer in one document is bound once.
                                        foreach (var declarer in document.Declarers)
                                        {
                                            if (dbCourtSesChron.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Where(x => x.T_ACT_PERSON.KadGuid == declarer.OrganizationId).Count() == 0)
                                            {
                                                // Database parties must be non-removed. The parties
                                                // collected for this act are the fallback, which
                                                // covers new persons not yet saved.
                                                var dbActPerson = dataContext.T_ACT_PERSONs.FirstOrDefault(dActPerson => !dActPerson.IsRemoved && dActPerson.KadGuid == declarer.OrganizationId);
                                                if (dbActPerson == null)
                                                {
                                                    dbActPerson = addedActPersons.FirstOrDefault(p => p.KadGuid == declarer.OrganizationId);
                                                }

                                                // A declarer matching no party by GUID is skipped;
                                                // no person is created from it.
                                                if (dbActPerson != null)
                                                {
                                                    var dbBindActPersonCourtSesChron = new T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY();
                                                    dbBindActPersonCourtSesChron.T_COURT_SESSION_CHRONOLOGY = dbCourtSesChron;
                                                    dbBindActPersonCourtSesChron.T_ACT_PERSON = dbActPerson;

                                                    dbCourtSesChron.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Add(dbBindActPersonCourtSesChron);
                                                }
                                            }
                                        }
                                    }

                                    // Documents without a file name get no file row.
                                    if (!string.IsNullOrEmpty(document.FileName))
                                    {
                                        // Only files that already have a web URL are reused;
                                        // otherwise a new web-link file is created and tied to the
                                        // act, the instance and this chronology row.
                                        var dbFile = dbCourtSesChron.T_FILEs.Where(x => !string.IsNullOrEmpty(x.WebUrl)).FirstOrDefault();
                                        if (dbFile == null)
                                        {
                                            dbFile = new T_FILE
                                            {
                                                T_ACT = dbAct,
                                                T_INSTANCE = dbInstance,
                                                T_COURT_SESSION_CHRONOLOGY = dbCourtSesChron,
                                                IsWebLink = true
                                            };
                                        }

                                        // The file name and local-clock import time are refreshed
                                        // on both reused and new files.
                                        dbFile.FILE_NAME = document.FileName;
                                        dbFile.KadImportDateTime = DateTime.Now;
                                        // The host is fixed. The document id and the path-encoded
                                        // file name form the last two path segments, so a space in
                                        // the name becomes %20.
                                        dbFile.WebUrl = string.Format("http://{0}/PdfDocument/{1}/{2}", "kad.arbitr.ru", document.Id, System.Web.HttpUtility.UrlPathEncode(document.FileName));

                                        // The first content type, or none when the list is empty.
                                        dbFile.DESCRIPTION = document.ContentTypes.FirstOrDefault();
                                    }

                                    // Only hearings dated no more than seven days before the
                                    // database date are recorded. For example, with a database
                                    // date of the 10th, a hearing on the 3rd is kept, and one on
                                    // the 2nd is skipped.
                                    if (document.HearingDate != null && 
                                        document.HearingDate >= dataContext.GetSystemDate().AddDays(-7)
                                        )
                                    {
                                        // The hearing result is found by its fixed id alone, with
                                        // no name fallback. If it is missing, a new one is built
                                        // each time, named from `Common.ChronologyResultNames`.
                                        var result = dataContext.T_COURT_SESSION_RESULTs.FirstOrDefault(dHR => !dHR.IsRemoved && dHR.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827");
                                        if (result == null)
                                        {
                                            result = new T_COURT_SESSION_RESULT { KadId = "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827", NAME = Common.ChronologyResultNames["AAD2C151-D872-4A3D-B89F-6BCAEBCB8827"] };
                                        }

                                        // Matches on the raw hearing date, while a new row stores
                                        // the converted date, so a hearing that already exists is
                                        // only found when the conversion leaves the date
                                        // unchanged. The search also sees hearings added earlier
                                        // in this same loop, because they were attached to the
                                        // instance collection; rows queued for deletion above and
                                        // document rows of the same day are not hearings to keep.
                                        var chron = dbInstance.T_COURT_SESSION_CHRONOLOGies.Where(x => !x.IsRemoved && !dbAllChronologies.Contains(x)).FirstOrDefault(x => x.DT_DATE == document.HearingDate && x.T_COURT_SESSION_RESULT == result);
                                        // A hearing not already present becomes a separate KAD row
                                        // carrying the converted date, and the hearing place as
                                        // its comment.
                                        if (chron == null)
                                        {
                                            chron = new T_COURT_SESSION_CHRONOLOGY
                                            {
                                                T_INSTANCE = dbInstance,
                                                INSTANCE_TYPE = dbInstance.INSTANCE_TYPE,
                                                DT_DATE = document.HearingDate.HasValue ? synchronisationParameters.ConvertDateTime(document.HearingDate.Value) : (DateTime?)null,
                                                T_COURT_SESSION_RESULT = result,
                                                Comment = document.HearingPlace,
                                                IsFromKad = true
                                            };

                                            dbInstance.T_COURT_SESSION_CHRONOLOGies.Add(chron);
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region Остановлено до
                            // Records one session date under the result with the given id. It
                            // updates the first matching chronology row of this instance, or
                            // creates one when none exists. The date is overwritten on every call,
                            // so only one such row per result id is maintained.
                            Action<string, DateTime> reportSessionPropertyValue = (resultGuid, dt_Date) =>
                                {
                                    // Rows without a result, such as documents without a type
                                    // name, never match; nor do rows queued for deletion above.
                                    var dbSC = dbInstance.T_COURT_SESSION_CHRONOLOGies.Where(sc => !sc.IsRemoved && sc.T_COURT_SESSION_RESULT?.KadId == resultGuid && !dataContext.GetChangeSet().Deletes.Contains(sc)).FirstOrDefault();

                                    // The result row is looked up by id only; when missing, it is
                                    // built with its name from `Common.ChronologyResultNames`.
                                    if (dbSC == null)
                                    {
                                        T_COURT_SESSION_RESULT dbCSR = dataContext.T_COURT_SESSION_RESULTs.FirstOrDefault(dR => !dR.IsRemoved && dR.KadId == resultGuid);
                                        if (dbCSR == null)
                                        {
                                            dbCSR = new T_COURT_SESSION_RESULT
                                            {
                                                KadId = resultGuid,
                                                NAME = Common.ChronologyResultNames[resultGuid]
                                            };
                                        }

                                        // The new row is linked through its `T_INSTANCE`
                                        // assignment; no `InsertOnSubmit` is called for it.
                                        dbSC = new T_COURT_SESSION_CHRONOLOGY
                                        {
                                            T_INSTANCE = dbInstance,
                                            INSTANCE_TYPE = dbInstance.INSTANCE_TYPE,
                                            T_COURT_SESSION_RESULT = dbCSR,
                                            IsFromKad = true
                                        };
                                    }

                                    // The date is set after the lookup, so both found and new rows
                                    // get the converted value.
                                    dbSC.DT_DATE = dt_Date;
                                };

                            // Each instance date that is present is written under its own fixed
                            // result id: suspension, session start, session end and session break,
                            // in that order. Absent dates leave any existing row unchanged.
                            if (instance.SuspendUntil != null)
                            {
                                reportSessionPropertyValue("FCDC78AC-4A90-49B0-8806-762B3C2ED6FB", synchronisationParameters.ConvertDateTime(instance.SuspendUntil.Value));
                            }

                            if (instance.SessionStart != null)
                            {
                                reportSessionPropertyValue("82258273-DAE0-4C18-8E01-343F1FEFD2B3", synchronisationParameters.ConvertDateTime(instance.SessionStart.Value));
                            }

                            if (instance.SessionEnd != null)
                            {
                                reportSessionPropertyValue("A3A4ACC7-9DB2-4BC7-AF5A-0CD90E5E6D1E", synchronisationParameters.ConvertDateTime(instance.SessionEnd.Value));
                            }

                            if (instance.SessionBreak != null)
                            {
                                reportSessionPropertyValue("B8FBECFD-0D76-408B-8D82-D3F0C4DEA776", synchronisationParameters.ConvertDateTime(instance.SessionBreak.Value));
                            }

                            // The court's type is set from the instance type, so a court shared by
                            // several instances ends up with the type of the last instance
                            // processed.
                            if (court != null)
                            {
                                court.COURT_TYPE = dbInstance.INSTANCE_TYPE;
                            }
                            #endregion
                        }
                    }

                    // When the case gave no claim sum, `PRICE` falls back to the last instance
                    // with a non-zero claim sum. If there is none, it takes the last such document
                    // across all instances, in instance order. For example, instance sums of 0,
                    // 500 and 0 give 500.
                    if (dbAct.PRICE == null || dbAct.PRICE == 0)
                    {
                        var lastInstanceClaimSum = actFullInfo.Instances.Where(x => x.ClaimSum != 0).LastOrDefault();
                        if (lastInstanceClaimSum != null)
                        {
                            dbAct.PRICE = lastInstanceClaimSum.ClaimSum;
                        }
                        else
                        {
                            // This is reached only when every instance's claim sum is zero. If all
                            // document sums are zero too, `PRICE` stays null or zero.
                            var documentClaimSum = actFullInfo.Instances.SelectMany(x => x.Documents).Where(x => x.ClaimSum != 0).LastOrDefault();
                            if (documentClaimSum != null)
                            {
                                dbAct.PRICE = documentClaimSum.ClaimSum;
                            }
                        }
                    }
                }
                #endregion

                // Returns the same object that was passed in. Changes made after the last
                // per-instance submit have not been sent to the database.
                return dbAct;

            }
            catch (Exception e)
            {
                // Logs the exception before it leaves the method.
                L.Exception(e, "General exception");

                // A bare `throw` keeps the original stack trace for the caller.
                throw;
            }
            finally
            {
                // Runs on both return and exception, so every entry log line has a matching exit
                // line.
                L.Debug("Leave method");
                L.Debug(string.Empty);
            }
        }

        /// <summary>
        /// Invokes the callback only when the caller supplied one, so progress reporting is
        /// optional throughout `Synchronize`.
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
