/*
 * Runs EgrulParser against a local HTTP server that plays the register. Egrul answers token
 * requests with numbered tokens TOK1, TOK2 and so on, image requests with a fixed byte array, and
 * every other request with the page text the test's function builds from the page's sequence
 * number. Rows builds a found page with one row per name and the given total count. Each test
 * first calls GetCaptchaImage, which fetches a token and its image, then sets the typed code and
 * calls GetTotalData, whose POSTs carry the code, the token and the search fields as form data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using Enterprise.Tests.Support;
using WELVOLOR.Interop.Nalog;
using Xunit;

namespace Enterprise.Tests.BelviRo.Services
{
	/// <summary>
	/// The EGRUL lookup of the legal-entity card: a captcha token and its image, then the search
	/// form with the typed code, page after page, each further page with a new code.
	/// </summary>
	public class EgrulParserTests
	{
		private static readonly byte[] Image = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };

		private static LocalHttpServer Egrul(Func<int, LocalHttpServer.Request, string> search)
		{
			// The counters belong to each server, so tokens and page numbers start at 1 in every
			// test.
			var tokens = 0;
			var pages = 0;
			var server = new LocalHttpServer(r =>
			{
				if (r.Path == "/static/captcha.html" && r.Query.StartsWith("r="))
					return LocalHttpServer.Response.Text("{\"t\":\"TOK" + ++tokens + "\",\"captchaRequired\":true}");
				if (r.Path == "/static/captcha.html" && r.Query.StartsWith("a="))
					return new LocalHttpServer.Response { ContentType = "image/png", Body = Image };
				return LocalHttpServer.Response.Text(search(++pages, r));
			});
			// Points the parser at this server through the static settings, which every test sets
			// again through this helper.
			global::BelviRo.Properties.Settings.Default.EgrulUrl = server.BaseUrl;
			return server;
		}

		private static string Rows(int count, params string[] names)
		{
			return "{\"query\":{\"kind\":\"ul\",\"ul\":true},\"rows\":[" + string.Join(",", names.Select(n =>
				"{\"T\":\"x\",\"i\":\"7707083893\",\"n\":\"" + n + "\",\"o\":\"1027700132195\",\"a\":\"г. Москва\",\"c\":\"" + count + "\",\"k\":\"ul\",\"r\":\"20.06.1991\",\"p\":\"773601001\"}")) + "]}";
		}

		private static string Field(LocalHttpServer.Request request, string name)
		{
			return HttpUtility.ParseQueryString(request.Body)[name];
		}

		[Fact]
		public void FoundPageIsMappedIntoOrganisationsAndTheQueryCarriesTheCodeAndToken()
		{
			var culture = CultureInfo.CurrentCulture;
			// The culture is fixed so the day.month.year registration date is parsed under a known
			// culture on any machine; the finally block restores it.
			CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
			try
			{
				using (var server = Egrul((page, r) => Rows(1, "ПАО &quot;СБЕРБАНК&quot;")))
				{
					var parser = new EgrulParser(null);
					Assert.Equal(Image, parser.GetCaptchaImage());
					parser.Settings.Captcha = 48213;
					parser.Settings.OGRN = 1027700132195;
					parser.Settings.SetRegion("г. Москва");

					var organisation = parser.GetTotalData().Single();

					var post = server.All.Single(x => x.Method == "POST");
					Assert.Equal("48213", Field(post, "captcha"));
					Assert.Equal("TOK1", Field(post, "captchaToken"));
					Assert.Equal("1027700132195", Field(post, "ogrninnul"));
					// SetRegion has turned the region name into the code the form sends.
					Assert.Equal("77", Field(post, "regionul"));
					Assert.Equal("7707083893", organisation.Inn);
					Assert.Equal("1027700132195", organisation.Ogrn);
					Assert.Equal("773601001", organisation.Kpp);
					// The name is kept exactly as the register sent it, HTML entities included.
					Assert.Equal("ПАО &quot;СБЕРБАНК&quot;", organisation.Name);
					Assert.Equal(new DateTime(1991, 6, 20), organisation.RegistrationDate);
				}
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void FurtherPagesAskForNewCodesUpToTheCountFoundAndTheCap()
		{
			using (var server = Egrul((page, r) => Rows(5, "А" + page, "Б" + page)))
			{
				var parser = new EgrulParser(null);
				var asked = new List<byte[]>();
				parser.OnCaptchaNeed += image => { asked.Add(image); return 1000 + asked.Count; };
				parser.GetCaptchaImage();
				parser.Settings.Captcha = 1000;
				parser.Settings.Name = "Ромашка";
				// The count and the cap are both 5, with two rows per page: pages 1 and 2 give
				// four rows and page 3 adds one to reach five. Each extra page fetches a new token
				// (TOK2, TOK3) and asks the handler for a code, which returns 1001 and then 1002.
				parser.Settings.MaxObjectsnumber = 5;

				var names = parser.GetTotalData().Select(x => x.Name).ToList();

				Assert.Equal(new[] { "А1", "Б1", "А2", "Б2", "А3" }, names);
				Assert.Equal(2, asked.Count);
				Assert.Equal(Image, asked[0]);
				var posts = server.All.Where(x => x.Method == "POST").ToList();
				Assert.Equal(new[] { "1000", "1001", "1002" }, posts.Select(x => Field(x, "captcha")));
				Assert.Equal(new[] { "TOK1", "TOK2", "TOK3" }, posts.Select(x => Field(x, "captchaToken")));
				Assert.Equal(new[] { "1", "2", "3" }, posts.Select(x => Field(x, "page")));
				Assert.All(posts, x => Assert.Equal("Ромашка", Field(x, "namul")));
			}
		}

		[Fact]
		public void CancelledCodeStopsTheSearchWithTheRowsFound()
		{
			using (Egrul((page, r) => Rows(4, "А" + page, "Б" + page)))
			{
				var parser = new EgrulParser(null);
				// A handler returning 0 cancels the search, so only the first page's two rows come
				// back although the count says four.
				parser.OnCaptchaNeed += image => 0;
				parser.GetCaptchaImage();
				parser.Settings.Captcha = 1000;

				Assert.Equal(2, parser.GetTotalData().Count());
			}
		}

		[Fact]
		public void InvalidCaptchaOrTokenAnswersAreThrownApart()
		{
			// The first search gets a wrong-code error and the second a stale-token error; each is
			// thrown as its own exception type.
			using (Egrul((page, r) => page == 1
				? "{\"ERRORS\":{\"captcha\":[\"Цифры с картинки введены неверно\"]}}"
				: "{\"ERRORS\":{\"captchaToken\":[\"Устаревший код\"]}}"))
			{
				var parser = new EgrulParser(null);
				parser.GetCaptchaImage();
				parser.Settings.Captcha = 1;

				var invalid = Assert.Throws<CaptchaInvalidException>(() => parser.GetTotalData());
				Assert.Contains("Цифры с картинки введены неверно", invalid.Message);
				Assert.Throws<CaptchaTokenInvalidException>(() => parser.GetTotalData());
			}
		}

		[Fact]
		public void SearchWithoutTheTypedCodeIsRefusedBeforeAnyQuery()
		{
			using (var server = Egrul((page, r) => Rows(1, "А")))
			{
				var parser = new EgrulParser(null);
				parser.GetCaptchaImage();

				// Without Settings.Captcha, the parser throws before posting anything.
				Assert.Throws<CaptchaEmptyException>(() => parser.GetTotalData());
				Assert.DoesNotContain(server.All, x => x.Method == "POST");
			}
		}
	}
}
