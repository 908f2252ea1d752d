/*
 * Drives FsspClient and FsspProxyClient against a local HTTP server whose handler picks a canned
 * JSON answer by request path and records every request. The tests then check the paths called in
 * order and the query fields and headers each call carried. They also check that the parsed result
 * exposes the row fields under each client's own naming: exe_production for the direct client and
 * exeProduction for the relay.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using BelviRo;
using BelviRo.Fssp;
using Enterprise.Tests.Support;
using WELVOLOR.Interop.Cases;
using Xunit;

namespace Enterprise.Tests.BelviRo.Services
{
	/// <summary>
	/// The two FSSP clients: a search gives a task, its status is polled until done, then its result
	/// is read. The direct client sends the API key of the settings as token; the relay's client
	/// turns the relay's number into the token it sends as Basic authorization.
	/// </summary>
	public class FsspClientTests
	{
		/// <summary>
		/// A successful search answer carrying task T-1, used by the search step of both clients.
		/// </summary>
		private const string Task = "{\"status\":\"success\",\"code\":0,\"exception\":null,\"response\":{\"task\":\"T-1\"}}";

		[Fact]
		public void DirectClientSearchesWithTheSavedKeyPollsTheStatusAndReadsTheResult()
		{
			var statuses = 0;
			// The first status answer has code 1 and the second code 0, so IsResultReady polls
			// twice before the result is read.
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text(
				r.Path.EndsWith("/search/legal") ? Task :
				r.Path.EndsWith("/status") ? "{\"status\":\"success\",\"code\":" + (++statuses < 2 ? 1 : 0) + ",\"response\":{\"task\":\"T-1\"}}" :
				"{\"status\":\"success\",\"code\":0,\"response\":{\"status\":0,\"task_start\":\"2020-02-01T10:00:00\",\"task_end\":\"2020-02-01T10:00:05\",\"result\":[" +
				"{\"status\":0,\"query\":{\"type\":2,\"params\":{\"name\":\"ООО Ромашка\",\"region\":\"50\"}},\"result\":[" +
				"{\"name\":\"ООО РОМАШКА\",\"exe_production\":\"123/20/50001-ИП от 03.02.2020\",\"details\":\"Акт суда\",\"subject\":\"Задолженность\",\"department\":null,\"bailiff\":\"Петров П.П.\",\"ip_end\":\"\"}]}]}}")))
			{
				// The constructor without a key takes it from CommonSettings.FsspApiKey; the
				// search and every later call send it as token.
				CommonSettings.FsspApiKey = "api-key-1";
				var client = new FsspClient(baseUrl: server.BaseUrl.TrimEnd('/'));

				var task = client.QueryLegal(new FsspLegalQuery { name = "ООО Ромашка", inn = "5001000001" });
				var ready = client.IsResultReady(new FsspStatusQuery { task = task.response.task });
				var result = client.GetResult(new FsspResultQuery { task = task.response.task });

				Assert.True(ready);
				var search = server.All[0];
				Assert.Equal("/api/v1.0/search/legal", search.Path);
				var query = HttpUtility.ParseQueryString(search.Query);
				Assert.Equal("api-key-1", query["token"]);
				// Region 50 is sent although the query object sets only name and inn.
				Assert.Equal("50", query["region"]);
				Assert.Equal("ООО Ромашка", query["name"]);
				Assert.Equal(new[] { "/api/v1.0/status", "/api/v1.0/status", "/api/v1.0/result" }, server.All.Skip(1).Select(x => x.Path));
				Assert.All(server.All.Skip(1), x => Assert.Equal("T-1", HttpUtility.ParseQueryString(x.Query)["task"]));
				Assert.All(server.All, x => Assert.Equal("api-key-1", HttpUtility.ParseQueryString(x.Query)["token"]));
				var item = result.response.result.Single().result.Single();
				Assert.Equal("123/20/50001-ИП от 03.02.2020", item.exe_production);
				Assert.Equal("Петров П.П.", item.bailiff);
			}
		}

		[Fact]
		public void DirectClientWaitsUntilTheTaskIsFinished()
		{
			var statuses = 0;
			// Here the answer's inner status is 2 twice and 0 on the third answer, so
			// IsResultReady returns true only after three requests.
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text(
				"{\"status\":\"success\",\"code\":0,\"response\":{\"status\":" + (++statuses < 3 ? 2 : 0) + ",\"progress\":\"0 of 1\"}}")))
			{
				// The key is passed directly instead of being read from the settings.
				var client = new FsspClient("api-key-1", server.BaseUrl.TrimEnd('/'));

				Assert.True(client.IsResultReady(new FsspStatusQuery { task = "T-1" }));
				Assert.Equal(3, server.All.Length);
			}
		}

		[Fact]
		public async Task RelayClientSendsTheWholeNameOfTheSearch()
		{
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text(Task)))
			{
				var client = new FsspProxyClient(server.BaseUrl.TrimEnd('/')) { Proxy = null };

				// The ampersand must reach the server inside the name value rather than split the
				// query into another field.
				await client.QueryLegalSearch("Рога & Копыта");

				Assert.Equal("Рога & Копыта", HttpUtility.ParseQueryString(server.All[0].Query)["name"]);
			}
		}

		[Fact]
		public async Task RelayClientGetsItsTokenThenSearchesPollsAndReadsTheResult()
		{
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text(
				r.Path.EndsWith("/Token") ? "73519" :
				r.Path.EndsWith("/Fssp/legal") ? Task :
				r.Path.EndsWith("/Fssp/status") ? "{\"status\":\"success\",\"code\":0,\"response\":{\"task\":\"T-1\"}}" :
				"{\"status\":\"success\",\"code\":0,\"response\":{\"status\":0,\"taskStart\":\"2020-02-01T10:00:00\",\"result\":[" +
				"{\"status\":0,\"query\":{\"type\":2,\"params\":{\"name\":\"ООО Ромашка\",\"region\":\"77\"}},\"result\":[" +
				"{\"name\":\"ООО РОМАШКА\",\"exeProduction\":\"77/20/1-ИП\",\"bailiff\":\"Петров П.П.\",\"ipEnd\":\"\"}]}]}}")))
			{
				var client = new FsspProxyClient(server.BaseUrl.TrimEnd('/')) { Proxy = null };

				// IsTokenExists first fetches the relay's number from /Token. Each later call
				// sends "Basic " plus the value JalvezoTokenValidatorAlgorithm.Process makes of
				// that number; the token request's own header is not checked.
				Assert.True(await client.IsTokenExists());
				var task = await client.QueryLegalSearch("Ромашка");
				var ready = await client.IsResultReady(new FsspProxyTaskQuery { task = task.response.task });
				var result = await client.GetResult(new FsspProxyTaskQuery { task = task.response.task });

				Assert.True(ready);
				Assert.Equal(new[] { "/api/v1/Token", "/api/v1/Fssp/legal", "/api/v1/Fssp/status", "/api/v1/Fssp/result" }, server.All.Select(x => x.Path));
				var search = HttpUtility.ParseQueryString(server.All[1].Query);
				Assert.Equal("Ромашка", search["name"]);
				// Region 77 is sent although only a name was given.
				Assert.Equal("77", search["region"]);
				Assert.Equal("T-1", HttpUtility.ParseQueryString(server.All[3].Query)["task"]);
				Assert.All(server.All.Skip(1), x => Assert.Equal("Basic " + JalvezoTokenValidatorAlgorithm.Process(73519), x.Headers["Authorization"]));
				Assert.Equal("77/20/1-ИП", result.response.result.Single().result.Single().exeProduction);
			}
		}
	}
}
