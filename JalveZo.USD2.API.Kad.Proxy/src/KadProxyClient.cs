/*
 * Sends queries to a case-data proxy over HTTP and turns its JSON replies into typed objects. Each
 * public method has a plain-argument overload that builds a query object and passes it to the
 * matching query-object overload. That overload either puts the fields into a relative URL for
 * ExecuteGet, or hands the search query to ExecutePost, which sends it as a JSON body. Both
 * helpers create a WebClient with the base URL, the optional proxy and the optional Basic token,
 * then deserialize the reply with Newtonsoft.Json. On a WebException, the response body is
 * reported through WriteLine and the exception is rethrown.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace JalveZo.USD2.API.Kad.Proxy
{
	public class KadProxyClient
	{
		/// <summary>
		/// Signature of the error callback that WebException uses to report the failed request's
		/// message, status and response body.
		/// </summary>
		public delegate void ErrorMessage(string message);

		static KadProxyClient()
		{
			// Sets the process-wide ServicePointManager protocols once, before the class is first
			// used. This affects every connection in the AppDomain, not only this client's.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
		}

		/// <summary>
		/// Can be replaced to send error reports somewhere other than the console. It is called
		/// before the exception is rethrown.
		/// </summary>
		public ErrorMessage WriteLine { get; set; } = x => { Console.WriteLine(x); };

		/// <summary>
		/// A token, when given, goes with every request as "Authorization: Basic token".
		/// </summary>
		public KadProxyClient(string baseUrl, string token = null)
		{
			_baseUrl = baseUrl;
			_token = token;
		}

		/// <summary>
		/// Assigned to every WebClient that ExecuteGet and ExecutePost create, so a change applies
		/// from the next request on.
		/// </summary>
		public IWebProxy Proxy { get; set; } = null;

		private readonly string _baseUrl;
		private readonly string _token;

		public async Task<Usd1CaseInfo> QueryCard(string id, bool docs = false)
		{
			return await QueryCard(new KadProxyCardQuery
			{
				id = id,
				docs = docs
			});
		}
		/// <summary>
		/// The docs flag is added only when true. For example, id "A1" with docs true gives
		/// "Kad/Card?id=A1&amp;docs=true", and with docs false gives "Kad/Card?id=A1".
		/// </summary>
		public async Task<Usd1CaseInfo> QueryCard(KadProxyCardQuery query)
		{
			var docsString = query.docs ? "&docs=true" : "";
			return await ExecuteGet<Usd1CaseInfo>($"Kad/Card?id={query.id}" + docsString);
		}

		public async Task<Usd1CaseInfo> QueryFullCard(string id)
		{
			return await QueryFullCard(new KadProxyCardQuery
			{
				id = id,
			});
		}
		public async Task<Usd1CaseInfo> QueryFullCard(KadProxyCardQuery query)
		{
			// Only id is taken from the query, and test=true is always appended.
			return await ExecuteGet<Usd1CaseInfo>($"Kad/FullCard?id={query.id}" + "&test=true");
		}

		/// <summary>
		/// The same number goes into both CaseNumbers and Cases, so the posted body carries it in
		/// both lists.
		/// </summary>
		public async Task<KadCaseSearch> QuerySearchByNumber(string caseNumber)
		{
			var search = new KadProxySearchQuery();
			search.CaseNumbers.Add(caseNumber);
			search.Cases.Add(caseNumber);
			return await QuerySearch(search);
		}
		/// <summary>
		/// Type is not set here, so it keeps the Side default of -1.
		/// </summary>
		public async Task<KadCaseSearch> QuerySearchBySide(string sideName)
		{
			var search = new KadProxySearchQuery();
			search.Sides.Add(new KadProxySearchQuery.Side
			{
				ExactMatch = false,
				Name = sideName
			});
			return await QuerySearch(search);
		}
		public async Task<KadCaseSearch> QuerySearchByCourt(string courtName)
		{
			var search = new KadProxySearchQuery();
			search.Courts.Add(courtName);
			return await QuerySearch(search);
		}
		public async Task<KadCaseSearch> QuerySearchByJudges(string judgeName)
		{
			var search = new KadProxySearchQuery();
			search.Judges.Add(judgeName);
			return await QuerySearch(search);
		}
		/// <summary>
		/// Each filter is added only when it is non-empty or non-null. With no arguments, the
		/// posted query has empty lists, null dates, Page 1 and Count 25.
		/// </summary>
		public async Task<KadCaseSearch> QuerySearch(string caseNumber = null, string sideName = null, string courtName = null, string judgeName = null, DateTime? dateFrom = null, DateTime? dateTo = null)
		{
			var query = new KadProxySearchQuery();
			if (!string.IsNullOrEmpty(caseNumber))
			{
				query.CaseNumbers.Add(caseNumber);
				query.Cases.Add(caseNumber);
			}
			if (!string.IsNullOrEmpty(sideName))
			{
				query.Sides.Add(new KadProxySearchQuery.Side
				{
					ExactMatch = false,
					Type = -1,
					Name = sideName
				});
			}
			if (!string.IsNullOrEmpty(courtName))
			{
				query.Courts.Add(courtName);
			}
			if (!string.IsNullOrEmpty(judgeName))
			{
				query.Judges.Add(judgeName);
			}
			if (dateFrom != null)
			{
				query.DateFrom = dateFrom;
			}
			if (dateTo != null)
			{
				query.DateTo = dateTo;
			}
			return await QuerySearch(query);
		}
		/// <summary>
		/// Sent as a POST whose body is the query serialized by its runtime type.
		/// </summary>
		public async Task<KadCaseSearch> QuerySearch(KadProxySearchQuery query)
		{
			return await ExecutePost<KadCaseSearch>("Kad/Search?test=true", query);
		}

		public async Task<KadInstanceDocuments> QueryInstanceDocumentPage(string id, string caseId, int perPage = 30, int page = 1)
		{
			return await QueryInstanceDocumentPage(new KadProxyInstanceDocumentQuery
			{
				id = id,
				caseId = caseId,
				perPage = perPage,
				page = page
			});
		}
		public async Task<KadInstanceDocuments> QueryInstanceDocumentPage(KadProxyInstanceDocumentQuery query)
		{
			// With id "x", caseId "y" and the default paging, this gives
			// "Kad/InstanceDocumentsPage?id=x&caseId=y&perPage=30&page=1&test=true".
			return await ExecuteGet<KadInstanceDocuments>(string.Format("{0}?id={1}&caseId={2}&perPage={3}&page={4}&test=true", "Kad/InstanceDocumentsPage", query.id, query.caseId, query.perPage, query.page));
		}

		public async Task<KadJudgeSuggestion> QueryJudge(string name)
		{
			return await QueryJudge(new KadProxySuggestNameQuery
			{
				name = name,
			});
		}
		public async Task<KadJudgeSuggestion> QueryJudge(KadProxySuggestNameQuery query)
		{
			return await ExecuteGet<KadJudgeSuggestion>($"Kad/Suggest/Judges?name={query.name}" + "&test=true");
		}

		public async Task<KadCourtSuggestion> QueryCourt(string name = null)
		{
			return await QueryCourt(new KadProxySuggestNameQuery
			{
				name = name,
			});
		}
		public async Task<KadCourtSuggestion> QueryCourt(KadProxySuggestNameQuery query)
		{
			// A null or empty name drops the parameter, giving "Kad/Suggest/Courts?test=true". The
			// name "abc" gives "Kad/Suggest/Courts?name=abc&test=true".
			var nameParameter = string.IsNullOrEmpty(query.name) ? string.Empty : $"name={query.name}&";
			return await ExecuteGet<KadCourtSuggestion>("Kad/Suggest/Courts?" + nameParameter + "test=true");
		}

		/// <summary>
		/// Uses a new WebClient for each call and disposes it afterwards. The relative url is
		/// resolved against BaseAddress.
		/// </summary>
		private async Task<T> ExecuteGet<T>(string url)
		{
			using (var client = new WebClient())
			{
				client.BaseAddress = _baseUrl;
				client.Proxy = Proxy;
				client.Headers.Add("Content-Type", "application/json");
				// The Authorization header is added only when a token was given.
				if (!string.IsNullOrEmpty(_token))
					client.Headers.Add("Authorization", "Basic " + _token);

				try
				{
					var result = await client.DownloadStringTaskAsync(url);
					// Only WebException is caught, so a deserialization error reaches the caller
					// without any report.
					var response = JsonConvert.DeserializeObject<T>(result);
					return response;
				}
				catch (WebException ex)
				{
					await WebException(ex);
					// A bare throw keeps the original stack trace after the body has been logged.
					throw;
				}
			}
		}
		private async Task<T> ExecutePost<T>(string url, KadProxyQuery body)
		{
			using (var client = new WebClient())
			{
				client.BaseAddress = _baseUrl;
				client.Proxy = Proxy;
				client.Headers.Add("Content-Type", "application/json");
				if (!string.IsNullOrEmpty(_token))
					client.Headers.Add("Authorization", "Basic " + _token);

				try
				{
					// UploadStringTaskAsync without a method argument sends a POST.
					var result = await client.UploadStringTaskAsync(url, JsonConvert.SerializeObject(body));
					var response = JsonConvert.DeserializeObject<T>(result);
					return response;
				}
				catch (WebException ex)
				{
					await WebException(ex);
					throw;
				}
			}
		}

		/// <summary>
		/// The body stays an empty string when there is no response, for example when the
		/// connection failed before the server replied.
		/// </summary>
		private async Task WebException(WebException ex)
		{
			string res = string.Empty;
			if (ex.Response != null)
			{
				using (Stream s = ex.Response.GetResponseStream())
				using (var tw = new StreamReader(s))
				{
					res = await tw.ReadToEndAsync();
				}
			}
			WriteLine($"WebException: {ex.Message} | Status: {ex.Status} | Response: {res}");
		}
	}
}
