/*
 * Runs ArbitrParser against a LocalHttpServer that plays the relay, answering each request by its
 * path and recording it. Relay points the parser's static BaseUrl and Token at a fresh server, so
 * it must be called before any parser call in a test, and these statics, like OnWebRequest, are
 * shared by the tests. The tests check the paths, query, headers and JSON body the parser sends,
 * how the answers map into ResultCase and suggestion objects, and which exceptions a refusal or a
 * failed connection gives.
 */
using System;
using System.Linq;
using System.Net;
using BaseParser;
using Enterprise.Tests.Support;
using Newtonsoft.Json.Linq;
using WELVOLOR.Interop.Cases.ArbitrParser;
using WELVOLOR.Interop.Cases.ArbitrParser.JsonResultCases;
using Xunit;

namespace Enterprise.Tests.Kad
{
	public class ArbitrParserTests
	{
		private const string Judges = @"{""Success"":true,""Result"":{""Items"":[{""Id"":""j1"",""Name"":""Иванов И.И."",""CourtName"":""АС МО""}]}}";
		/// <summary>
		/// Both courts come back for every courts request, so a single appeal court in the results
		/// shows the parser itself picks by level: Level 2 is kept for the appeal type.
		/// </summary>
		private const string Courts = @"{""Success"":true,""Result"":{""Items"":[
			{""Id"":""k1"",""FullName"":""Арбитражный суд Московской области"",""CourtTag"":""MO"",""Level"":1},
			{""Id"":""k2"",""FullName"":""Десятый арбитражный апелляционный суд"",""CourtTag"":""10AAS"",""Level"":2}]}}";

		/// <summary>
		/// A null token by default keeps one test's token from carrying over into the next test's
		/// requests.
		/// </summary>
		private static LocalHttpServer Relay(Func<LocalHttpServer.Request, LocalHttpServer.Response> handler, string token = null)
		{
			var server = new LocalHttpServer(handler);
			// The trailing slash is trimmed so the parser's paths give exactly
			// "/Kad/Suggest/Judges" and the like.
			ArbitrParser.BaseUrl = server.BaseUrl.TrimEnd('/');
			ArbitrParser.Token = token;
			return server;
		}

		[Fact]
		public void SuggestionsGiveJudgesAndTheCourtsOfTheChosenType()
		{
			// One handler serves both suggestion kinds, picking the judges answer when the path
			// ends in "Judges".
			using (var server = Relay(r => LocalHttpServer.Response.Text(r.Path.EndsWith("Judges") ? Judges : Courts)))
			{
				var judge = ArbitrParser.SuggestJudges("Иван").Single();
				var appealCourts = ArbitrParser.SuggestCourts("суд", Settings__JudgeType.Appeal);
				// With no arguments the courts are not narrowed, so both canned courts come back.
				var allCourts = ArbitrParser.SuggestCourts();

				Assert.Equal("/Kad/Suggest/Judges", server.All[0].Path);
				Assert.Equal("j1", judge.Id);
				// A judge prints as its name, a comma and the court name.
				Assert.Equal("Иванов И.И., АС МО", judge.ToString());
				var court = appealCourts.Single();
				Assert.Equal("10AAS", court.CourtTag);
				Assert.Equal("2", court.Level);
				Assert.Equal(2, allCourts.Count);
			}
		}

		[Fact]
		public void SearchPostsTheFormsFieldsWithTheTokenAndCountsEachRequest()
		{
			var requests = 0;
			// The counter is attached to a static event and removed in finally, so it neither
			// counts other tests' requests nor stays attached after a failure.
			Action counter = () => requests++;
			ArbitrParser.OnWebRequest += counter;
			try
			{
				using (var server = Relay(r => LocalHttpServer.Response.Text(
					r.Path.EndsWith("Judges") ? Judges : r.Path.EndsWith("Courts") ? Courts :
					@"{""Success"":true,""Result"":{""Items"":[{""CaseId"":""c1"",""CaseNumber"":""А40-1/2020"",""CourtName"":""АС г. Москвы"",
					""Sides"":[{""Name"":""ООО Истец"",""SideType"":0},{""Name"":""ООО Ответчик"",""SideType"":1}]}]}}"), "t0k"))
				{
					var judge = ArbitrParser.SuggestJudges("Иван").Single();
					var court = ArbitrParser.SuggestCourts("Моск", Settings__JudgeType.FirstInstance).Single();
					// The judge and court passed in come from suggestions, so the body carries
					// their Id and CourtTag instead of display text.
					var found = ArbitrParser.Search("А40-1/2020", judge, "Истец", "Ответчик", "Лицо", court, new DateTime(2020, 1, 2)).Single();

					var search = server.All.Last();
					Assert.Equal("/Kad/Search", search.Path);
					// The header is "Basic" followed by the token as set, without further
					// encoding.
					Assert.Equal("Basic t0k", search.Headers["Authorization"]);
					var body = JObject.Parse(search.Body);
					Assert.Equal("А40-1/2020", (string)body["CaseNumbers"][0]);
					// Plaintiff, defendant and the other person are sent as side types 0, 1 and
					// -1.
					Assert.Equal(new[] { "Истец:0", "Ответчик:1", "Лицо:-1" }, body["Sides"].Select(s => (string)s["Name"] + ":" + (int)s["Type"]));
					Assert.Equal("j1", (string)body["Judges"].Single());
					Assert.Equal("MO", (string)body["Courts"].Single());
					Assert.Equal(new DateTime(2020, 1, 2), (DateTime)body["DateFrom"]);
					// The end date not given is sent as JSON null rather than omitted.
					Assert.Equal(JTokenType.Null, body["DateTo"].Type);
					Assert.Equal("c1", found.CaseId);
					Assert.Equal("АС г. Москвы", found.CourtName);
					Assert.Equal("ООО Ответчик", found.Sides.Single(s => s.SideType == ArbitrParser.DefendantSide).Name);
					// Two suggestions and one search make three requests, and each raises
					// OnWebRequest once.
					Assert.Equal(3, requests);
				}
			}
			finally
			{
				ArbitrParser.OnWebRequest -= counter;
			}
		}

		[Fact]
		public void FullInfoIsTheFullCardMappedIntoTheResult()
		{
			using (var server = Relay(r => LocalHttpServer.Response.Text(
				@"{""Success"":true,""Result"":{""Id"":""c1"",""Number"":""А40-1/2020"",""ClaimSum"":150.5,""CaseTypeId"":""t1"",""CaseType"":""Экономические споры"",
				""CaseCategoryId"":""g1"",""CaseCategory"":""Неисполнение обязательств"",""RegistrationDate"":""2020-01-02T10:00:00+03:00"",""IsSimpleJustice"":true,
				""Sides"":{""Plaintiffs"":{""Items"":[{""OrganizationId"":""p1"",""Organization"":""ООО Истец"",""Inn"":""7700000000"",""Ogrn"":""1027700000000"",""Address"":""Москва""}]},
				""Defendants"":{""Items"":[{""Id"":""d1"",""Name"":""Петров Пётр Петрович"",""IsPhysical"":true}]},""Third"":null},
				""Judges"":[{""Tag"":""MSK"",""Name"":""АС г. Москвы"",""Judges"":[{""Id"":""j1"",""Name"":""Иванов И.И.""}]}],
				""Instances"":[{""Id"":""i1"",""InstanceLevel"":1,""CourtTag"":""MSK"",""SuspendUntil"":""2020-03-04T00:00:00+03:00"",
				""FinalDocument"":{""DecisionType"":""f1"",""DecisionTypeName"":""Иск удовлетворен""},
				""Documents"":[{""Id"":""doc1"",""DocumentTypeId"":""dt1"",""ContentTypes"":[""Принять к производству""],""Judges"":[{""Id"":""j1"",""Role"":""Судья""}],
				""Declarers"":[{""OrganizationId"":""p1""}],""HearingDate"":""2020-02-03T11:00:00"",""FileName"":""A40-1-2020.pdf""}]}]}}")))
			{
				// GetFullInfo needs only the CaseId; it sends it with test=true in the query.
				var result = new ResultCase { CaseId = "c1" }.GetFullInfo();

				var request = server.All.Single();
				Assert.Equal("/Kad/FullCard", request.Path);
				Assert.Equal("id=c1&test=true", request.Query);
				// No token is set in this test, and no Authorization header goes out.
				Assert.DoesNotContain("Authorization", request.Headers.AllKeys);
				Assert.Equal("А40-1/2020", result.Number);
				Assert.Equal(150.5m, result.ClaimSum);
				Assert.Equal(new DateTimeOffset(2020, 1, 2, 10, 0, 0, TimeSpan.FromHours(3)), result.RegistrationDate);
				Assert.Equal(("t1", "Экономические споры", "g1", "Неисполнение обязательств"), (result.CaseTypeId, result.CaseType, result.CaseCategoryId, result.CaseCategory));
				Assert.True(result.IsSimpleJustice);
				var plaintiff = result.Sides.Plaintiffs.Items.Single();
				// The plaintiff's Id and Name come from its OrganizationId and Organization
				// fields; IsPhysical, absent from the answer, is false.
				Assert.Equal(("p1", "ООО Истец", "7700000000", "1027700000000", "Москва", false), (plaintiff.Id, plaintiff.Name, plaintiff.Inn, plaintiff.Ogrn, plaintiff.Address, plaintiff.IsPhysical));
				Assert.True(result.Sides.Defendants.Items.Single().IsPhysical);
				// A side group given as null stays null, while one absent from the answer becomes
				// an empty list.
				Assert.Null(result.Sides.Third);
				Assert.Empty(result.Sides.Others.Items);
				Assert.Equal("Иванов И.И.", result.Judges.Single(c => c.Tag == "MSK").Judges.Single().Name);
				var instance = result.Instances.Single();
				// The +03:00 offset of the answer is kept in the DateTimeOffset.
				Assert.Equal(new DateTimeOffset(2020, 3, 4, 0, 0, 0, TimeSpan.FromHours(3)), instance.SuspendUntil);
				Assert.Equal("Иск удовлетворен", instance.FinalDocument.DecisionTypeName);
				var document = instance.Documents.Single();
				Assert.Equal(("doc1", "Судья", "p1", "A40-1-2020.pdf"), (document.Id, document.Judges.Single().Role, document.Declarers.Single().OrganizationId, document.FileName));
			}
		}

		[Fact]
		public void ErrorAnswersThrowParserExceptions()
		{
			using (Relay(r => LocalHttpServer.Response.Text(@"{""Success"":false,""Message"":""Сервис перегружен""}")))
			{
				// An answer with Success false becomes a JsonRecieveException carrying the
				// server's Message.
				var refused = Assert.Throws<JsonRecieveException>(() => ArbitrParser.SuggestJudges("Иван"));
				Assert.Equal("Сервис перегружен", refused.Message);
				Assert.Throws<JsonRecieveException>(() => new ResultCase { CaseId = "c1" }.GetFullInfo());
			}
			// A 502 status is raised as a WebException and wrapped in a
			// ConnectionFailureException.
			using (Relay(r => LocalHttpServer.Response.Text("relay is down", 502, "text/plain")))
			{
				var down = Assert.Throws<ConnectionFailureException>(() => ArbitrParser.Search("А40-1/2020"));
				Assert.IsType<WebException>(down.InnerException);
			}
		}
	}
}
