using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using BaseParser;
using JalveZo.USD2.API.Kad.Proxy;
using Newtonsoft.Json;
using WELVOLOR.Interop.Cases.ArbitrParser.JsonResultCases;

namespace WELVOLOR.Interop.Cases.ArbitrParser
{
    /// <summary>
    /// Court type of the search form. The numbers are the court levels of the relay's court list,
    /// the same as the instance levels (and T_COURT.COURT_TYPE); All sets no filter.
    /// </summary>
    public enum Settings__JudgeType
    {
        All = 0,
        FirstInstance = 1,
        Appeal = 2,
        Cassation = 3,
        WatchSubject = 4,
        WatchSupCourt = 5
    }

    /// <summary>
    /// Reads the arbitration courts' file (kad.arbitr.ru) through the KAD relay. The program sets
    /// BaseUrl (the relay's API root, e.g. "https://host/api/v1/"), Token and Proxy from its
    /// settings at start. Calls block until the relay answers; a failed call throws a
    /// BaseParser.ParserException.
    /// </summary>
    public static class ArbitrParser
    {
        /// <summary>
        /// Side types of the relay's search, also found in ResultCase.Sides[].SideType.
        /// </summary>
        public const int AnySide = -1;
        public const int PlaintiffSide = 0;
        public const int DefendantSide = 1;

        public static string BaseUrl { get; set; }
        public static string Token { get; set; }
        /// <summary>
        /// Null goes direct.
        /// </summary>
        public static IWebProxy Proxy { get; set; }

        /// <summary>
        /// Raised before each request to the relay.
        /// </summary>
        public static event Action OnWebRequest;

        /// <summary>
        /// One page (25 cases) of the cases matching every given field; empty fields set no filter.
        /// The judge and the court are those chosen from SuggestJudges and SuggestCourts.
        /// </summary>
        public static List<ResultCase> Search(string number = null, JudgeModel judge = null, string plaintiff = null, string defendant = null,
            string participant = null, CourtItem court = null, DateTime? dateFrom = null, DateTime? dateTo = null)
        {
            var query = new KadProxySearchQuery { DateFrom = dateFrom, DateTo = dateTo };
            if (!string.IsNullOrEmpty(number))
            {
                query.CaseNumbers.Add(number);
                query.Cases.Add(number);
            }
            AddSide(query, plaintiff, PlaintiffSide);
            AddSide(query, defendant, DefendantSide);
            AddSide(query, participant, AnySide);
            if (!string.IsNullOrEmpty(judge?.Id))
                query.Judges.Add(judge.Id);
            if (!string.IsNullOrEmpty(court?.CourtTag))
                query.Courts.Add(court.CourtTag);

            var answer = Request(client => client.QuerySearch(query));
            Check(answer?.Success == true && answer.Result != null, answer?.Message);
            return (answer.Result.Items ?? new List<KadCaseSearch.ResultCase>()).Select(x => new ResultCase
            {
                CaseId = x.CaseId,
                CaseNumber = x.CaseNumber,
                CourtName = x.CourtName,
                Court = x.Court,
                Sides = x.Sides
            }).ToList();
        }

        /// <summary>
        /// Judges whose name matches the typed text.
        /// </summary>
        public static List<JudgeModel> SuggestJudges(string name)
        {
            var answer = Request(client => client.QueryJudge(name));
            Check(answer?.Success == true && answer.Result != null, answer?.Message);
            return (answer.Result.Items ?? new List<KadJudgeSuggestion.Item>())
                .Select(x => new JudgeModel { Id = x.Id, Name = x.Name, CourtName = x.CourtName }).ToList();
        }

        /// <summary>
        /// Courts whose name matches the typed text (all courts when it is empty), of the given type.
        /// </summary>
        public static List<CourtItem> SuggestCourts(string name = null, Settings__JudgeType courtType = Settings__JudgeType.All)
        {
            var answer = Request(client => client.QueryCourt(name));
            Check(answer?.Success == true && answer.Result != null, answer?.Message);
            return (answer.Result.Items ?? new List<KadCourtSuggestion.Item>())
                .Where(x => courtType == Settings__JudgeType.All || x.Level == (int)courtType)
                .Select(x => new CourtItem { FullName = x.FullName, CourtTag = x.CourtTag, Id = x.Id, Level = x.Level.ToString() }).ToList();
        }

        internal static Result GetFullInfo(string caseId)
        {
            var answer = Request(client => client.QueryFullCard(caseId));
            Check(answer?.Success == true && answer.Result != null, null);
            var card = answer.Result;
            return new Result
            {
                Number = card.Number,
                RegistrationDate = card.RegistrationDate,
                ClaimSum = card.ClaimSum,
                CaseTypeId = card.CaseTypeId,
                CaseType = card.CaseType,
                CaseCategoryId = card.CaseCategoryId,
                CaseCategory = card.CaseCategory,
                IsSimpleJustice = card.IsSimpleJustice,
                Sides = card.Sides == null ? null : new SidesInfo
                {
                    Plaintiffs = ToSide(card.Sides.Plaintiffs?.Items),
                    Defendants = ToSide(card.Sides.Defendants?.Items),
                    Third = ToSide(card.Sides.Third?.Items),
                    Others = ToSide(card.Sides.Others?.Items)
                },
                Judges = card.Judges,
                Instances = card.Instances
            };
        }

        private static SideItems ToSide(List<SideItem> items)
        {
            return items == null ? null : new SideItems
            {
                Items = items.Select(x => new Item { Id = x.Id, Inn = x.Inn, Ogrn = x.Ogrn, Address = x.Address, Name = x.Name, IsPhysical = x.IsPhysical }).ToList()
            };
        }

        private static void AddSide(KadProxySearchQuery query, string name, int type)
        {
            if (!string.IsNullOrEmpty(name))
                query.Sides.Add(new KadProxySearchQuery.Side { Name = name, Type = type, ExactMatch = false });
        }

        private static T Request<T>(Func<KadProxyClient, Task<T>> call)
        {
            OnWebRequest?.Invoke();
            var baseUrl = BaseUrl == null || BaseUrl.EndsWith("/") ? BaseUrl : BaseUrl + "/";
            var client = new KadProxyClient(baseUrl, Token) { Proxy = Proxy };
            try
            {
                // Run on the pool: the client awaits on the caller's context, so waiting for it on
                // the UI thread would deadlock.
                return Task.Run(() => call(client)).GetAwaiter().GetResult();
            }
            catch (WebException ex)
            {
                throw new ConnectionFailureException("Нет связи с сервисом картотеки арбитражных дел: " + ex.Message, ex);
            }
            catch (JsonException ex)
            {
                throw new JsonDeserialiseException("Ответ сервиса картотеки арбитражных дел не разобран: " + ex.Message, ex);
            }
        }

        private static void Check(bool success, string message)
        {
            if (!success)
                throw new JsonRecieveException(string.IsNullOrEmpty(message) ? "Сервис картотеки арбитражных дел вернул ошибку" : message);
        }
    }
}
