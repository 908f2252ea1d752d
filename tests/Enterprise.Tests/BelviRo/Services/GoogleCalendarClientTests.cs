/*
 * Runs the calendar sync client against a LocalHttpServer whose only handler, Batch, splits each
 * multipart batch into its inner HTTP requests and hands each one to Answer. It then replies with
 * a multipart/mixed body under the boundary "reply". Answer plays the Calendar API over the
 * _events dictionary, and it logs each inner request in _calls and each inserted body in
 * _inserted. That lets the sync test check the order of calls, the events left behind and the ids
 * written back to the entries. xUnit makes a new instance for each test, so all three collections
 * start empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Enterprise.Tests.Support;
using Google;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using Google.GoogleCalendar;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.BelviRo.Services
{
	/// <summary>
	/// The sync of hearings into a Google calendar, against a local server standing for the
	/// Calendar API (the setting GoogleCalendarApiUri points at it; the account's token is stored as
	/// after its sign-in). Every step goes as a multipart batch to /batch/calendar/v3.
	/// </summary>
	public class GoogleCalendarClientTests
	{
		/// <summary>
		/// The calendar id passed to SyncEntries; Answer asserts that every inner path lies under
		/// this calendar's events collection.
		/// </summary>
		private const string Calendar = "cal@group.calendar.google.com";
		private static readonly byte[] Secret = Encoding.UTF8.GetBytes("{\"installed\":{\"client_id\":\"id\",\"client_secret\":\"secret\"}}");

		/// <summary>
		/// The events of the calendar, by id, and the inner requests received ("PUT ev1", ...).
		/// </summary>
		private readonly Dictionary<string, JObject> _events = new Dictionary<string, JObject>();
		/// <summary>
		/// Each entry is the method plus the id taken from the path. An insert goes to the
		/// collection itself, so it is logged as "POST " with an empty id.
		/// </summary>
		private readonly List<string> _calls = new List<string>();
		/// <summary>
		/// Inserted bodies exactly as the client sent them, copied before Answer gives them an id.
		/// </summary>
		private readonly List<JObject> _inserted = new List<JObject>();

		private LocalHttpServer.Response Batch(LocalHttpServer.Request request)
		{
			Assert.Equal("/batch/calendar/v3", request.Path);
			// Takes the boundary with or without quotes: both boundary="abc" and boundary=abc;
			// charset=x give abc.
			var boundary = Regex.Match(request.Headers["Content-Type"], "boundary=\"?([^\";]+)").Groups[1].Value;
			var answer = new StringBuilder();
			// Each part: its headers, a blank line, then the request (line, headers, blank line, body);
			// the request's lines end in the sender's new line.
			foreach (var part in request.Body.Replace("\r\n", "\n").Split(new[] { "--" + boundary }, StringSplitOptions.None).Skip(1))
			{
				// The text after the closing delimiter begins with "--", so the loop stops there;
				// Skip(1) has already dropped the preamble before the first delimiter.
				if (part.StartsWith("--"))
					break;
				// Drops the part's own headers up to their blank line, so the inner request line
				// comes first.
				var inner = part.Substring(part.IndexOf("\n\n", StringComparison.Ordinal) + 2);
				var line = inner.Substring(0, inner.IndexOf("\n", StringComparison.Ordinal)).Split(' ');
				var blank = inner.IndexOf("\n\n", StringComparison.Ordinal);
				// The first blank line of the inner request ends its headers; a request without
				// one gives an empty body.
				var json = blank < 0 ? "" : inner.Substring(blank + 2).Trim();
				// Resolving against a dummy base yields the path whether the client wrote a
				// relative path or a full URL.
				answer.Append("--reply\r\nContent-Type: application/http\r\n\r\n").Append(Answer(line[0], new Uri(new Uri("http://host"), line[1]).AbsolutePath, json)).Append("\r\n");
			}
			answer.Append("--reply--\r\n");
			return LocalHttpServer.Response.Text(answer.ToString(), 200, "multipart/mixed; boundary=reply");
		}

		private string Answer(string method, string path, string json)
		{
			var prefix = "/calendar/v3/calendars/" + Calendar + "/events";
			// Unescaping lets a calendar id escaped in the URL, such as %40 for its @, still match
			// the prefix.
			path = Uri.UnescapeDataString(path);
			Assert.StartsWith(prefix, path);
			var id = path.Substring(prefix.Length).TrimStart('/');
			_calls.Add(method + " " + id);
			JObject ev;
			switch (method)
			{
				case "GET":
					// An id that is not in _events gets a 404 with an error body; in the sync test
					// this is what ev3 meets.
					return _events.TryGetValue(id, out ev) ? Http("200 OK", ev) : Http("404 Not Found", JObject.Parse("{\"error\":{\"code\":404,\"message\":\"Not Found\"}}"));
				case "DELETE":
					_events.Remove(id);
					return "HTTP/1.1 204 No Content\r\n\r\n";
				case "POST":
					ev = Json(json);
					// The copy is taken before the id is set; ids then run new1, new2 by the count
					// of inserts.
					_inserted.Add((JObject)ev.DeepClone());
					ev["id"] = "new" + _inserted.Count;
					_events[(string)ev["id"]] = ev;
					return Http("200 OK", ev);
				default:
					ev = Json(json);
					_events[id] = ev;
					return Http("200 OK", ev);
			}
		}

		private static JObject Json(string json)
		{
			// DateParseHandling.None keeps date and dateTime values as the strings sent, so the
			// assertions compare raw text.
			return JsonConvert.DeserializeObject<JObject>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
		}

		private static string Http(string status, JObject body)
		{
			return "HTTP/1.1 " + status + "\r\nContent-Type: application/json; charset=UTF-8\r\n\r\n" + body.ToString(Formatting.None);
		}

		private static IGoogleCalendarEntry Entry(long innerId, string id, DateTime start, bool allDay = false, bool removed = false)
		{
			var entry = GoogleCalendarEntry.Create();
			entry.InnerId = innerId;
			entry.Id = id;
			entry.Title = "Заседание " + innerId;
			entry.Description = "Дело А40-" + innerId;
			entry.StartDateTime = start;
			entry.EndDateTime = start.AddHours(1);
			entry.IsAllDay = allDay;
			entry.IsRemoved = removed;
			return entry;
		}

		[Fact]
		public void SyncUpdatesKnownEventsDeletesRemovedOnesAndInsertsTheRest()
		{
			// A fresh login per run keeps this stored token apart from any other; the finally
			// block deletes it.
			var login = "user-" + Guid.NewGuid().ToString("N") + "@example.com";
			var store = new FileDataStore(GoogleClent.DataStoreFolder);
			// Issued now and valid for an hour, so the client uses access-1 as its bearer token,
			// which the first assertion checks.
			store.StoreAsync(login, new TokenResponse { AccessToken = "access-1", RefreshToken = "refresh-1", ExpiresInSeconds = 3600, IssuedUtc = DateTime.UtcNow }).Wait();
			_events["ev1"] = JObject.Parse("{\"id\":\"ev1\",\"summary\":\"old\"}");
			_events["ev2"] = JObject.Parse("{\"id\":\"ev2\",\"summary\":\"old\"}");
			try
			{
				using (var server = new LocalHttpServer(Batch))
				{
					global::BelviRo.Properties.Settings.Default.GoogleCalendarApiUri = server.BaseUrl + "calendar/v3/";
					var updated = Entry(1, "ev1", new DateTime(2020, 3, 2, 10, 30, 0));
					var removed = Entry(2, "ev2", new DateTime(2020, 3, 3, 10, 30, 0), removed: true);
					var lost = Entry(3, "ev3", new DateTime(2020, 3, 4, 10, 30, 0));
					var allDay = Entry(4, null, new DateTime(2020, 3, 5), allDay: true);
					// Worked case: the three entries with ids are read first. ev2 is deleted as
					// removed and ev1, found, is updated. ev3, missing, and entry 4, without an
					// id, are inserted. Entry 5, removed and never sent, makes no request at all.
					var entries = new List<IGoogleCalendarEntry> { updated, removed, lost, allDay, Entry(5, null, new DateTime(2020, 3, 6), removed: true) };

					GoogleCalendarClient.Create(login, Secret).SyncEntries(entries, Calendar);

					Assert.All(server.All, x => Assert.Equal("Bearer access-1", x.Headers["Authorization"]));
					Assert.Equal(new[] { "GET ev1", "GET ev2", "GET ev3", "DELETE ev2", "PUT ev1", "POST ", "POST ", "PUT new1", "PUT new2" }, _calls);
					Assert.Equal("Заседание 1", (string)_events["ev1"]["summary"]);
					Assert.False(_events.ContainsKey("ev2"));
					// Inserted with the inner id as description, which the follow-up update replaces.
					Assert.Equal(new[] { "3", "4" }, _inserted.Select(x => (string)x["description"]));
					Assert.Equal("Дело А40-3", (string)_events["new1"]["description"]);
					Assert.Equal(new[] { "new1", "new2" }, new[] { lost.Id, allDay.Id });
					Assert.NotNull(allDay.SyncDateTime);
					// The all-day entry ran from 00:00 to 01:00 on 5 March, yet it is sent as
					// dates: 2020-03-05 to the next day, 2020-03-06.
					Assert.Equal("2020-03-05", (string)_inserted[1]["start"]["date"]);
					Assert.Equal("2020-03-06", (string)_inserted[1]["end"]["date"]);
					// 10:30 plus one hour gives 11:30; only the prefix is checked because the
					// offset after it depends on the machine's time zone.
					Assert.StartsWith("2020-03-04T11:30:00", (string)_inserted[0]["end"]["dateTime"]);
				}
			}
			finally
			{
				store.DeleteAsync<TokenResponse>(login).Wait();
			}
		}

		/// <summary>
		/// An all-day event read back keeps its date and is sent again on it; an entry without an
		/// end can be sent in any time zone of the machine.
		/// </summary>
		[Fact]
		public void AnAllDayEventKeepsItsDateAndAnEntryWithoutAnEndIsSent()
		{
			var entry = (GoogleCalendarEntry)GoogleCalendarEntry.Create();
			entry.FromGoogleEntry(new Event { Id = "ev1", Start = new EventDateTime { Date = "2020-03-05" }, End = new EventDateTime { Date = "2020-03-06" } });
			var sent = new Event();
			// This same Event is filled again by the second entry below, which sets no
			// EndDateTime.
			entry.ToGoogleEntry(sent);
			Assert.True(entry.IsAllDay);
			Assert.Equal(new DateTime(2020, 3, 5), entry.StartDateTime);
			Assert.Equal("2020-03-05", sent.Start.Date);

			entry = (GoogleCalendarEntry)GoogleCalendarEntry.Create();
			entry.StartDateTime = new DateTime(2020, 3, 5, 10, 30, 0);
			entry.ToGoogleEntry(sent);
			Assert.StartsWith("2020-03-05T10:30:00", sent.Start.DateTimeRaw);
		}
	}
}
