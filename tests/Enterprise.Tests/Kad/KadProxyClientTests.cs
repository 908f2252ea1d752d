/*
 * Checks KadProxyClient against a LocalHttpServer. Each test starts the server with a handler that
 * returns canned JSON, calls one or more client methods, then reads server.All to assert the path,
 * query and body of each call in order, along with the fields the client parsed from the reply.
 * The last test answers with an error status and checks both the thrown exception and what the
 * client wrote to its message sink.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Enterprise.Tests.Support;
using JalveZo.USD2.API.Kad.Proxy;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Kad
{
	public class KadProxyClientTests
	{
		[Fact]
		public async Task CardAndFullCardAreReadFromTheRelay()
		{
			// The handler ignores the request and returns the same body every time, so the card
			// and the full card are parsed from one JSON document.
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text(
				@"{""Success"":true,""Result"":{""Id"":""c1"",""Number"":""А40-1/2020"",""ClaimSum"":150.5,
				""Instances"":[{""Id"":""i1"",""InstanceLevel"":1,""CourtName"":""АС г. Москвы""}],
				""Sides"":{""Plaintiffs"":{""Items"":[{""Name"":""ООО Истец"",""Inn"":""7700000000""}]}}}}")))
			{
				var client = new KadProxyClient(server.BaseUrl);
				var card = await client.QueryCard("c1", docs: true);
				var full = await client.QueryFullCard("c1");

				var requests = server.All;
				Assert.Equal("/Kad/Card", requests[0].Path);
				// The card query carries the docs flag exactly as passed; the full-card query
				// below carries test=true instead.
				Assert.Equal("id=c1&docs=true", requests[0].Query);
				Assert.Equal("/Kad/FullCard", requests[1].Path);
				Assert.Equal("id=c1&test=true", requests[1].Query);
				Assert.Equal("А40-1/2020", card.Result.Number);
				Assert.Equal(150.5m, card.Result.ClaimSum);
				Assert.Equal("АС г. Москвы", full.Result.Instances.Single().CourtName);
				Assert.Equal("7700000000", full.Result.Sides.Plaintiffs.Items.Single().Inn);
			}
		}

		[Fact]
		public async Task SearchPostsTheFormAndReadsThePage()
		{
			// Both search calls get this one-item page back, but only the reply to the search by
			// number is inspected.
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text(
				@"{""Success"":true,""Result"":{""Page"":1,""TotalCount"":1,""Items"":[{""CaseId"":""c1"",""CaseNumber"":""А40-1/2020"",
				""Sides"":[{""Name"":""ООО Ответчик"",""SideType"":1}]}]}}")))
			{
				var client = new KadProxyClient(server.BaseUrl);
				var byNumber = await client.QuerySearchByNumber("А40-1/2020");
				await client.QuerySearch(sideName: "Ответчик", judgeName: "Иванов", dateFrom: new DateTime(2020, 1, 2));

				var requests = server.All;
				Assert.All(requests, r => Assert.Equal("POST", r.Method));
				Assert.Equal("/Kad/Search", requests[0].Path);
				// All search criteria travel in the JSON body; the query string holds only the
				// test flag.
				Assert.Equal("test=true", requests[0].Query);
				var first = JObject.Parse(requests[0].Body);
				// A search by number fills both CaseNumbers and Cases with that number, and Count
				// is 25 even though the call names no count.
				Assert.Equal("А40-1/2020", (string)first["CaseNumbers"][0]);
				Assert.Equal("А40-1/2020", (string)first["Cases"][0]);
				Assert.Equal(25, (int)first["Count"]);
				var second = JObject.Parse(requests[1].Body);
				Assert.Equal("Ответчик", (string)second["Sides"][0]["Name"]);
				// A side given by name alone is sent with Type -1.
				Assert.Equal(-1, (int)second["Sides"][0]["Type"]);
				Assert.Equal("Иванов", (string)second["Judges"][0]);
				Assert.Equal(new DateTime(2020, 1, 2), (DateTime)second["DateFrom"]);
				// With no case number given, CaseNumbers is still sent, as an empty array rather
				// than left out.
				Assert.Empty((JArray)second["CaseNumbers"]);

				var found = byNumber.Result.Items.Single();
				Assert.Equal("c1", found.CaseId);
				Assert.Equal("ООО Ответчик", found.Sides.Single().Name);
			}
		}

		[Fact]
		public async Task InstanceDocumentsPageIsRequestedWithItsPaging()
		{
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text(
				@"{""Result"":{""Page"":2,""PagesCount"":3,""Items"":[{""Id"":""d1"",""DocumentTypeName"":""Определение"",""Judges"":[{""Name"":""Петров""}]}]}}")))
			{
				// The arguments map to the query in order: instance id i1, case id c1, 10 per
				// page, page 2.
				var page = await new KadProxyClient(server.BaseUrl).QueryInstanceDocumentPage("i1", "c1", 10, 2);

				var request = server.All.Single();
				Assert.Equal("/Kad/InstanceDocumentsPage", request.Path);
				Assert.Equal("id=i1&caseId=c1&perPage=10&page=2&test=true", request.Query);
				Assert.Equal(2, page.Result.Page);
				var document = page.Result.Items.Single();
				Assert.Equal("Определение", document.DocumentTypeName);
				// The reply has no JudgeTxt field; with a single judge named Петров, the client's
				// JudgeTxt gives that name.
				Assert.Equal("Петров", document.JudgeTxt);
			}
		}

		[Fact]
		public async Task JudgeAndCourtSuggestionsAreRead()
		{
			// One server serves both suggestion kinds: paths ending in Judges get the judge list,
			// and every other path gets the court list.
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text(r.Path.EndsWith("Judges")
				? @"{""Success"":true,""Result"":{""Items"":[{""Id"":""j1"",""Name"":""Иванов И.И."",""CourtName"":""АС МО""}]}}"
				: @"{""Success"":true,""Result"":{""Items"":[{""Id"":""k1"",""FullName"":""Арбитражный суд Московской области"",""CourtTag"":""MO"",""Level"":1}]}}")))
			{
				var client = new KadProxyClient(server.BaseUrl);
				var judges = await client.QueryJudge("Иван");
				var courts = await client.QueryCourt("Моск");
				var allCourts = await client.QueryCourt();

				var requests = server.All;
				Assert.Equal("/Kad/Suggest/Judges", requests[0].Path);
				// The name is percent-encoded as Uri.EscapeDataString encodes it, so the Cyrillic
				// text arrives escaped.
				Assert.Equal("name=" + Uri.EscapeDataString("Иван") + "&test=true", requests[0].Query);
				Assert.Equal("/Kad/Suggest/Courts", requests[1].Path);
				Assert.StartsWith("name=", requests[1].Query);
				// QueryCourt with no name sends only the test flag, with no name parameter.
				Assert.Equal("test=true", requests[2].Query);
				Assert.Equal("Иванов И.И.", judges.Result.Items.Single().Name);
				Assert.Equal("MO", courts.Result.Items.Single().CourtTag);
				Assert.Single(allCourts.Result.Items);
			}
		}

		[Fact]
		public async Task AnErrorStatusGoesToTheSinkAndTheCallFails()
		{
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text("relay is down", 502, "text/plain")))
			{
				string logged = null;
				// The sink keeps only the last message written, because each call overwrites
				// logged.
				var client = new KadProxyClient(server.BaseUrl) { WriteLine = m => logged = m };

				await Assert.ThrowsAsync<WebException>(() => client.QueryCard("c1"));

				// Mono cancels an asynchronous read of an error response's body, so there the
				// failure comes from that read and the sink is never reached.
				if (Type.GetType("Mono.Runtime") == null)
					Assert.Contains("Response: relay is down", logged);
			}
		}
	}
}
