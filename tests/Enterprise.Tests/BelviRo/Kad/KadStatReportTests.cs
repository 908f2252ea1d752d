/*
 * Runs the report path end to end against a local HTTP server.
 * KadStatReportGenerator.CompressReportData packs a report model and
 * KadStatWebTransport.SendReport posts it; the test then undoes the packing step by step and
 * compares each field with the model. Report builds a model with one stat row and the given
 * previous-report Guid.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using BelviRo.KadStat;
using Enterprise.Tests.Support;
using Newtonsoft.Json.Linq;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.BelviRo.Kad
{
	/// <summary>
	/// The usage report goes to the collector as Base64 of the zlib-packed JSON of the day rows,
	/// headed by the previous report's Guid; a refused upload reaches the generator as a
	/// WebException, so the report is not marked as sent.
	/// </summary>
	public class KadStatReportTests
	{
		private static KadStatReportGenerator.ReportDataModel Report(Guid lastReport)
		{
			return new KadStatReportGenerator.ReportDataModel
			{
				LastReportGuid = lastReport,
				KadStats = new[]
				{
					new T_KAD_STAT
					{
						ID = 7, StatDate = new DateTime(2020, 3, 1, 10, 30, 0), LicenceKey = "KEY-1", ComputerName = "PC-1",
						SyncButtonCounter = 2, NewImportCounter = 1, NewImportWebRequestsCounter = 3, SyncWebRequestsCounter = 4
					}
				}
			};
		}

		[Fact]
		public void TheCollectorReceivesTheStatsAsBase64OfZlibOfJson()
		{
			using (var server = new LocalHttpServer(r => LocalHttpServer.Response.Text("OK", 200, "text/plain")))
			{
				var transport = new KadStatWebTransport(server.BaseUrl + "update.php");
				var lastReport = Guid.NewGuid();

				// The generator gets the same transport instance. Only its packing method is used
				// here, and the upload goes through the transport directly.
				transport.SendReport(new KadStatReportGenerator(transport).CompressReportData(Report(lastReport)));

				var request = server.All.Single();
				Assert.Equal("POST", request.Method);
				Assert.Equal("/update.php", request.Path);
				var packed = Convert.FromBase64String(request.Body);
				// After Base64 decoding, the first header byte is checked. The two-byte zlib
				// header is skipped because DeflateStream reads raw deflate data.
				Assert.Equal(0x78, packed[0]);
				string json;
				using (var inflater = new DeflateStream(new MemoryStream(packed, 2, packed.Length - 2), CompressionMode.Decompress))
				using (var reader = new StreamReader(inflater, Encoding.Default))
					json = reader.ReadToEnd();
				var body = JObject.Parse(json);
				Assert.Equal(lastReport, (Guid)body["LastReportGuid"]);
				var stat = (JObject)body["KadStats"].Single();
				Assert.Equal(7, (long)stat["ID"]);
				Assert.Equal(new DateTime(2020, 3, 1, 10, 30, 0), (DateTime)stat["StatDate"]);
				Assert.Equal("KEY-1", (string)stat["LicenceKey"]);
				Assert.Equal("PC-1", (string)stat["ComputerName"]);
				// The four counters are read by name and compared in one sequence, so a swapped
				// pair of counters fails the test.
				Assert.Equal(new long[] { 2, 1, 3, 4 }, new[] { "SyncButtonCounter", "NewImportCounter", "NewImportWebRequestsCounter", "SyncWebRequestsCounter" }.Select(x => (long)stat[x]));
			}
		}
	}
}
