/*
 * Checks the error-report path end to end. ErrorReportService.CreateFilesReport zips the user's
 * comment and address, together with the program's log files, into an archive in its temp
 * directory. ErrorReportWebTransport posts the archive bytes, while ErrorReportMinio puts the
 * archive file at the S3 endpoint under its name with metadata headers. ErrorQuickSend posts a
 * short notice to a Telegram bot. The network tests run against a LocalHttpServer and read what it
 * recorded in All. Settings.Default is shared by the whole process, so each test saves the
 * settings it changes and restores them in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Support;
using global::BelleLor.ExceptionsHandling;
using global::BelleLor.Properties;
using Xunit;

namespace Enterprise.Tests.BelleLor
{
	public class ErrorReportTests
	{
		/// <summary>
		/// GetEntry gives null for a missing name, so a wrong entry name fails here with an
		/// exception rather than an assertion.
		/// </summary>
		private static string ReadEntry(ZipArchive zip, string name)
		{
			using (var reader = new StreamReader(zip.GetEntry(name).Open(), Encoding.UTF8))
				return reader.ReadToEnd();
		}

		[Fact]
		public void ReportArchiveHoldsTheCommentTheAddressAndTheLogs()
		{
			// The program's log folder, as the log viewer reads it.
			string logs = Path.Combine(Path.GetTempPath(), Process.GetCurrentProcess().ProcessName, "logs");
			// On a clean machine the folder may not exist yet; CreateDirectory leaves an existing
			// one alone.
			Directory.CreateDirectory(logs);
			// The unique name keeps this log apart from others in the shared folder, so the test
			// finds and deletes only its own.
			string logName = "report-test-" + Guid.NewGuid().ToString("N") + ".log";
			string log = Path.Combine(logs, logName);
			// The Cyrillic text checks that the log reaches the archive unchanged and reads back
			// as UTF-8.
			File.WriteAllText(log, "2024-01-31 15:45:00 ERROR Сбой при сохранении дела");
			string archive = null;
			try
			{
				var service = new ErrorReportService(new ErrorReportWebTransport("http://errorreports.example/send_error_report.php"), null);

				archive = service.CreateFilesReport("Не сохраняется карточка дела", "user@example.com");

				// The archive is written directly in the service's temp directory, not in a
				// subfolder.
				Assert.Equal(service._tempDirectory, Path.GetDirectoryName(archive));
				using (var zip = ZipFile.OpenRead(archive))
				{
					string comment = ReadEntry(zip, "comment.txt");
					Assert.Contains("Не сохраняется карточка дела", comment);
					Assert.Contains("user@example.com", comment);
					// The log keeps its file name under logs/ and its content byte for byte.
					Assert.Equal("2024-01-31 15:45:00 ERROR Сбой при сохранении дела", ReadEntry(zip, "logs/" + logName));
				}
				// The files the archive was built from are not left behind.
				Assert.Empty(Directory.GetDirectories(service._tempDirectory, Path.GetFileNameWithoutExtension(archive)));
			}
			finally
			{
				// The log sits in a shared folder, so it is deleted even when an assertion fails;
				// the archive is deleted only if it was created.
				File.Delete(log);
				if (archive != null)
					File.Delete(archive);
			}
		}

		[Fact]
		public void WebTransportPostsTheArchiveToItsAddress()
		{
			// Every request gets 200 OK, so the send succeeds and the test only inspects what
			// arrived.
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text("OK", 200, "text/plain")))
			{
				var report = new byte[] { 0x50, 0x4B, 0x03, 0x04, 0xFF };

				// The query string in the address is sent along unchanged.
				new ErrorReportWebTransport(server.BaseUrl + "send_error_report.php?guid=G-1").SendReport(report);

				// Assert.Single also proves that exactly one request was made.
				var request = Assert.Single(server.All);
				Assert.Equal("POST", request.Method);
				Assert.Equal("/send_error_report.php", request.Path);
				Assert.Equal("guid=G-1", request.Query);
				Assert.Equal("application/zip", request.Headers["Content-Type"]);
				Assert.Equal(report, request.BodyBytes);
			}
		}

		[Fact]
		public void MinioUploadPutsTheArchiveUnderItsNameAtTheS3Endpoint()
		{
			string stored = Settings.Default.S3Endpoint;
			string archive = Path.Combine(Path.GetTempPath(), "ErrorReport_" + Guid.NewGuid().ToString("N") + ".zip");
			File.WriteAllBytes(archive, new byte[] { 0x50, 0x4B, 0x05, 0x06, 1, 2, 3 });
			// The server's handler captures status, so changing it later makes the same server
			// refuse the next upload.
			int status = 200;
			try
			{
				using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text("", status, "text/plain")))
				{
					// The upload goes to this endpoint followed by the archive's file name, which
					// is what the path check below relies on.
					Settings.Default.S3Endpoint = server.BaseUrl + "error-reports/";

					new ErrorReportMinio().SendToMinio(archive, "user@example.com", "Ошибка при печати");

					var request = Assert.Single(server.All);
					Assert.Equal("PUT", request.Method);
					Assert.Equal("/error-reports/" + Path.GetFileName(archive), request.Path);
					Assert.Equal(File.ReadAllBytes(archive), request.BodyBytes);
					// The header values are unescaped before comparing, because they arrive
					// percent-encoded; this is what lets the Cyrillic comment travel in a header.
					Assert.Equal("user@example.com", Uri.UnescapeDataString(request.Headers["x-amz-meta-mail"]));
					Assert.Equal("Ошибка при печати", Uri.UnescapeDataString(request.Headers["x-amz-meta-comment"]));

					// A refused upload throws, so the report window tells the user where the archive is.
					status = 403;
					var refused = Assert.Throws<WebException>(() => new ErrorReportMinio().SendToMinio(archive, "user@example.com", ""));
					// The WebException carries the server's response, so its 403 reads back as
					// Forbidden.
					Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)refused.Response).StatusCode);
				}
			}
			finally
			{
				Settings.Default.S3Endpoint = stored;
				File.Delete(archive);
			}
		}

		[Fact]
		public void TelegramNoticeGoesToTheBotsSendMessage()
		{
			string storedUrl = Settings.Default.TelegramApiUrl, storedToken = Settings.Default.TelegramBotToken, storedChat = Settings.Default.TelegramChatId;
			try
			{
				using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text("{\"ok\":true}")))
				{
					Settings.Default.TelegramApiUrl = server.BaseUrl;
					Settings.Default.TelegramBotToken = "123456:ABC-def";
					Settings.Default.TelegramChatId = "-1001234";

					ErrorQuickSend.TGSendText("mail: user@example.com comment: не открывается дело");

					var request = Assert.Single(server.All);
					Assert.Equal("POST", request.Method);
					// The bot token becomes part of the path after /bot, with sendMessage as the
					// method, as the Telegram Bot API expects.
					Assert.Equal("/bot123456:ABC-def/sendMessage", request.Path);
					// The body is read as a URL-encoded form. It is split on & and =, then each +
					// is turned back into a space before unescaping.
					var form = request.Body.Split('&').Select(p => p.Split('='))
						.ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
					Assert.Equal("-1001234", form["chat_id"]);
					// EndsWith is used because TGSendText puts a prefix ending in ": " before the
					// passed text.
					Assert.EndsWith(": mail: user@example.com comment: не открывается дело", form["text"]);

					// With no bot configured nothing is sent.
					Settings.Default.TelegramBotToken = "";
					ErrorQuickSend.TGSendText("second");
					// The request count stays at one, which is how the test shows that nothing
					// went out.
					Assert.Single(server.All);
				}
			}
			finally
			{
				Settings.Default.TelegramApiUrl = storedUrl;
				Settings.Default.TelegramBotToken = storedToken;
				Settings.Default.TelegramChatId = storedChat;
			}
		}
	}
}
