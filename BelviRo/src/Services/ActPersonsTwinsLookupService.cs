/*
 * Looks up possible duplicate records in the T_ACT_PERSON table and maintains the trigram index
 * used for fuzzy name matching. One FindTwins path matches on identical INN, OGRN or KAD GUID and
 * shapes its results through GetActPersons. The other splits names with GetTrigrams and compares
 * them against the stored trigram bindings. FillTrigramCatalog rebuilds those bindings from
 * scratch, so the name search reflects records only as they stood at the last rebuild. Each call
 * opens and disposes its own data context and lists its results before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELVOLOR.Core;
using BelleLor;

namespace BelviRo.Services
{
    /// <summary>
    /// Each public method creates its own data context from the configured connection string, so an
    /// instance keeps no state between calls.
    /// </summary>
    public class ActPersonsTwinsLookupService
    {
        /// <summary>
        /// Result shape for a found record; it is detached from any data context once the query
        /// that filled it has been listed.
        /// </summary>
        public class ActPerson
        {
            public string ShortName { get; set; }
            public string LongName { get; set; }
            /// <summary>
            /// Prefers LongName, then ShortName, skipping blank ones; with both blank, Id 42 gives
            /// "Идентификатор: 42". The chosen name is trimmed.
            /// </summary>
            public string DisplayName
            {
                get
                {
                    string name = "";
                    if (!string.IsNullOrWhiteSpace(LongName))
                    {
                        name = LongName;
                    }
                    else if (!string.IsNullOrWhiteSpace(ShortName))
                    {
                        name = ShortName;
                    }
                    else
                    {
                        name = string.Format("Идентификатор: {0}", Id);
                    }

                    return name.Trim();
                }
            }
            public long Id { get; set; }
            public decimal? Inn { get; set; }
            public string Ogrn { get; set; }

            public string KadGuid { get; set; }

            /// <summary>
            /// The GUID suffix is appended only when KadGuid is non-blank.
            /// </summary>
            public override string ToString()
            {
                return Strings.Agregate(" ", DisplayName, "; ИНН:", Inn, "ОГРН:", Ogrn) + (string.IsNullOrWhiteSpace(KadGuid) ? "" : " GUID в КАД: " + KadGuid);
            }

            /// <summary>
            /// Filled only by GetActPersons; the name-based FindTwins leaves these merge fields,
            /// IsRemoved and GroupId at their defaults.
            /// </summary>
            public long? MergedToPersonId { get; set; }
            public int MergedToThatCount { get; set; }
            public int MergedToThisCount { get; set; }
            public bool IsRemoved { get; set; }

            public long? GroupId { get; set; }
        }

        /// <summary>
        /// A blank kadGuid becomes null, which switches GUID matching off; any other text goes to
        /// the Guid constructor, which throws FormatException on malformed input.
        /// </summary>
        public IEnumerable<ActPerson> FindTwins(long originalActPersonId, decimal? inn, string ogrn, string kadGuid, bool includeOriginal = false)
        {
            return FindTwins(originalActPersonId, inn, ogrn, string.IsNullOrWhiteSpace(kadGuid) ? null : (Guid?)new Guid(kadGuid), includeOriginal);
        }

        /// <summary>
        /// Projects the query into ActPerson and lists it at once, so the SQL runs while the
        /// caller's context is still open; a deferred query would fail after FindTwins disposes
        /// that context. MergedToThatCount counts the T_ACT_PERSONs collection reached through
        /// T_ACT_PERSON1, MergedToThisCount the record's own T_ACT_PERSONs collection. A null query
        /// throws ArgumentNullException.
        /// </summary>
        public IEnumerable<ActPerson> GetActPersons(IQueryable<TelraDor.T_ACT_PERSON> query)
        {
            L.Debug("Enter method:");
            try
            {
                if(query == null)
                {
                    L.Error("query is null");
                    throw new ArgumentNullException("query");
                }

                //Возвращаем список найденных ЮЛ с необходимыми данными
                return query.
                    Select(x => new ActPerson
                    {
                        Id = x.ID,
                        ShortName = x.SHORT_NAME,
                        LongName = x.LONG_NAME,
                        Inn = x.INN,
                        Ogrn = x.OGRN,
                        KadGuid = x.KadGuid,
                        MergedToPersonId = x.MergedToPersonId,
                        MergedToThatCount = x.T_ACT_PERSON1.T_ACT_PERSONs.Count,
                        MergedToThisCount = x.T_ACT_PERSONs.Count,
                        IsRemoved = x.IsRemoved,
                        GroupId = x.GroupId
                    }).
                    ToList();

            }
            catch(Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        /// <summary>
        /// The GUID is turned into text before the query because KadGuid is compared as a string.
        /// </summary>
        public IEnumerable<ActPerson> FindTwins(long originalActPersonId, decimal? inn, string ogrn, Guid? kadGuid, bool includeOriginal = false)
        {
            L.Debug("Enter method: inn={0}, ogrn={1}, kadGuid={2}", inn, ogrn, kadGuid);
            try
            {
                using(var context = new TelraDor.VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    //Поиск потенциальных двойников
                    string stringGuid = kadGuid?.ToString();
                    // Keeps records whose IsRemoved is not true (null included) and, unless
                    // includeOriginal is set, drops the original itself. Each identifier can match
                    // only when supplied: the null checks on inn and stringGuid and the empty
                    // check on ogrn stop missing values from matching records that also lack them.
                    // With inn null, ogrn "" and no GUID, no condition can hold and the result is
                    // empty.
                    var query = context.T_ACT_PERSONs.Where(x => 
                         (x.IsRemoved != true || x.IsRemoved != true && x.MergedToPersonId != null) //актив
                         && (includeOriginal || x.ID != originalActPersonId) //исключаем исходный (ИБД не заходит)
                         && (
                            x.INN == inn && inn != null 
                            || x.OGRN == ogrn && ogrn != null && ogrn != "" 
                            || x.KadGuid == stringGuid && stringGuid != null //поиск по ОГРН или ИНН или GUID-у в КАД
                            ));
                    // Must stay inside the using block, since GetActPersons lists the rows before
                    // the context is disposed.
                    var act_persons = GetActPersons(query);
                    return act_persons;
                }
            }
            catch(Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        /// <summary>
        /// Name-based search over records that are not removed and have PERSON_TYPE true, excluding
        /// the original. A candidate qualifies through an exact match between either of its names
        /// and either given name, or by sharing at least one trigram. In both cases its number of
        /// bound trigrams must lie within 80% to 120% of the input's count.
        /// </summary>
        public IEnumerable<ActPerson> FindTwins(long originalActPersonId, string shortName, string longName)
        {
            L.Debug("Enter method: originalActPersonId={0}, longName={1}, shortName={2}", 
                originalActPersonId, longName, shortName);
            try
            {
                // Null names become "" so the text given to GetTrigrams is built the same way as
                // in FillTrigramCatalog, keeping trigram counts comparable.
                if (longName == null)
                    longName = "";

                if (shortName == null)
                    shortName = "";

                var trigrams = GetTrigrams(shortName + " " + longName);

                using (var context = new TelraDor.VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    //Поиск потенциальных двойников

                    double trigramsCountLow = 0.8 * trigrams.Count();
                    // Example: an input yielding 10 distinct trigrams admits candidates with 8 to
                    // 12 bound trigrams. Records missing from the catalog have no bindings and are
                    // filtered out whenever the input has any trigrams.
                    double trigramsCountHigh = 1.2 * trigrams.Count();
                    // trigrams is a local sequence, so its Contains check is sent to SQL as a list
                    // of values.
                    var query = context.T_ACT_PERSONs
                        .Where(x => x.IsRemoved != true && x.PERSON_TYPE == true && x.ID != originalActPersonId)
                        .Where(x =>
                           (x.LONG_NAME == longName ||
                           x.SHORT_NAME == shortName ||
                           x.SHORT_NAME == longName ||
                           x.LONG_NAME == shortName  ||
                           x.T_BIND_ACTPERSON_TRIGRAMs.Any(c=>trigrams.Contains(c.T_TRIGRAM.Trigram)))
                           && x.T_BIND_ACTPERSON_TRIGRAMs.Count >= trigramsCountLow
                           && x.T_BIND_ACTPERSON_TRIGRAMs.Count <= trigramsCountHigh
                        ).Select(x => new ActPerson
                        {
                            Id = x.ID,
                            Inn = x.INN,
                            KadGuid = x.KadGuid,
                            LongName = x.LONG_NAME,
                            Ogrn = x.OGRN,
                            ShortName = x.SHORT_NAME,
                        });


                    return query.ToList();
                }
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        /// <summary>
        /// Per-trigram cache for the rebuild. It holds the single T_TRIGRAM entity queued for
        /// insertion and the IDs already bound to it, so each trigram row and each trigram-record
        /// pair is queued only once.
        /// </summary>
        private class TrigramTempStruct
        {
            public TrigramTempStruct()
            {
                ActPersonsIds = new List<long>();
            }

            public TelraDor.T_TRIGRAM Trigram { get; set; }

            public List<long> ActPersonsIds { get; set; }
        }

        /// <summary>
        /// Rebuilds the trigram index for every record that is not removed and has PERSON_TYPE
        /// true, the same set the name search looks in.
        /// </summary>
        public void FillTrigramCatalog()
        {
            L.Debug("Enter method:");
            try
            {
                using (var context = new TelraDor.VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // Bindings are deleted before trigrams because they reference them; table
                    // names come from the mapped class names. These deletes run at once while the
                    // inserts below wait for SubmitChanges, so a failure in between leaves both
                    // tables empty.
                    context.ExecuteCommand("DELETE FROM " + typeof(TelraDor.T_BIND_ACTPERSON_TRIGRAM).Name);
                    context.ExecuteCommand("DELETE FROM " + typeof(TelraDor.T_TRIGRAM).Name);

                    // Only the ID and names are fetched. The concatenation below then runs in
                    // memory, where a null name adds nothing, matching the "" substitution in the
                    // name-based FindTwins.
                    var query = context.T_ACT_PERSONs
                        .Where(x => x.IsRemoved != true && x.PERSON_TYPE == true)
                        .Select(x=>new {x.ID, x.SHORT_NAME, x.LONG_NAME});

                    var trigrams = new Dictionary<string, TrigramTempStruct>();

                    foreach (var x in query)
                    {
                        var aTrigrams = GetTrigrams(x.SHORT_NAME + " " + x.LONG_NAME).ToList();
                        foreach (var t in aTrigrams)
                        {
                            TrigramTempStruct trigram = null;
                            //Проверяем: если такой триграммы еще нет, инициализируем дополнительные поля
                            if (!trigrams.ContainsKey(t))
                            {
                                trigram = new TrigramTempStruct();
                                trigrams.Add(t, trigram);

                                // Bindings point at this entity object rather than an ID, so they
                                // are linked to it when everything is submitted.
                                trigrams[t].Trigram = new TelraDor.T_TRIGRAM{Trigram = t};
                                context.T_TRIGRAMs.InsertOnSubmit(trigrams[t].Trigram);
                            }
                            else
                            {
                                trigram = trigrams[t];
                            }

                            //Проверяем, что данное ЮЛ не добавлено в этот список еще 
                            if (!trigram.ActPersonsIds.Contains(x.ID))
                            {
                                // Records the ID so that a second binding for this pair is not
                                // queued.
                                trigram.ActPersonsIds.Add(x.ID);
                                context.T_BIND_ACTPERSON_TRIGRAMs.InsertOnSubmit(new TelraDor.T_BIND_ACTPERSON_TRIGRAM
                                {
                                    T_TRIGRAM = trigram.Trigram,
                                    ActPersonid = x.ID
                                });
                            }
                        }
                    }

                    // A single submit inserts all queued trigrams and bindings.
                    context.SubmitChanges();
                }
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        /// <summary>
        /// Splits text into words and pads each word with two underscores on each side. It cuts
        /// every padded word into overlapping three-character pieces, lowercases them and passes
        /// them through NormalizeYoYeI. A null input throws ArgumentNullException.
        /// </summary>
        public IEnumerable<string> GetTrigrams(string input)
        {
            L.Debug("Enter method:");
            try
            {
                if(input == null)
                {
                    L.Error("input is null");
                    throw new ArgumentNullException("input");
                }

                // Duplicates, within a word or across words, are kept here and dropped by Distinct
                // at the end.
                List<string> result = new List<string>();
                //Убираем все спец. символы. закрывающую кавычку на двойную с одинарной
                input = input.RemoveSpecialChars(true, true, " ", false);

                //Разделяем строку на слова
                string[] words = input.Split(' ');
                // A word of n characters yields n + 2 trigrams: "ab" becomes "__ab__" and gives
                // "__a", "_ab", "ab_", "b__". An empty word, as Split yields between adjacent
                // spaces, becomes "____" and gives "___" twice.
                foreach(var word in words)
                {
                    //Добавляем два спец символа к каждому слову
                    var sWord = "__" + word + "__";
                    //Вырезаем из каждого слова все возможные триграммы
                    for(int x = 0; x < sWord.Length - 2; x++)
                    {
                        result.Add(sWord.Substring(x, 3).ToLower().NormalizeYoYeI());
                    }
                }
                //выводим результат
                return result.Distinct();
            }
            catch(Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }
    }
}
