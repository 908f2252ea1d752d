/*
 * Builds and sends a usage-statistics report of KAD statistic rows. SendReportIfNeed calls
 * CollectReportData, which selects the rows due since the last recorded report. CompressReportData
 * then turns them into zlib-compressed JSON, and the injected transport uploads the bytes. A new
 * report row with the database's current time is written only after the upload returns without
 * throwing. CollectReportData reads that row on the next call to decide whether a report is due
 * today.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Ionic.Zlib;
using TelraDor;
using Newtonsoft.Json;
using BelleLor;

namespace BelviRo.KadStat
{
    public class KadStatReportGenerator : IReportSender
    {
        private IReportWebTransport _WebTransport = null;

        public KadStatReportGenerator(IReportWebTransport webTransport)
        {
            if (webTransport == null)
                throw new ArgumentNullException(nameof(webTransport));

            _WebTransport = webTransport;
        }

        public bool SendReportIfNeed()
        {
            L.Debug("Enter method:");
            try
            {
                // Stays false on every failure path: nothing to send, a WebException from the
                // transport, or any exception while collecting, compressing or recording, because
                // the catch below logs those and does not rethrow.
                bool ret = false;

                try
                {
                    var reportData = this.CollectReportData();

                    // With no rows, for example when a report was already recorded today, nothing
                    // is sent and false is returned.
                    if (reportData != null && reportData.KadStats.Count() > 0)
                    {
                        var compressedReportData = this.CompressReportData(reportData);

                        try
                        {
                            _WebTransport.SendReport(compressedReportData);
                            // The report is recorded only after sending. If this insert fails, the
                            // outer catch still returns false, and the next call sends the same
                            // rows again, because CollectReportData keys off the latest recorded
                            // report.
                            using (var dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                            {
                                dc.T_KAD_STAT_REPORTs.InsertOnSubmit(new T_KAD_STAT_REPORT
                                {
                                    ReportDate = dc.GetSystemDate().ToUniversalTime(),
                                    ReportGuid = Guid.NewGuid(),
                                });
                                dc.SubmitChanges();
                            }
                            ret = true;
                        }
                        catch (WebException senderEx)
                        {
                            L.Exception(senderEx, "Report was not sent");
                        }
                    }
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "Exception when trying to send the report");
                }

                return ret;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        public ReportDataModel CollectReportData()
        {
            L.Debug("Enter method:");
            try
            {
                using (var dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    // UTC midnight of the database's current day. It serves as the cut-off for
                    // rows and as the test for whether today's report was already made.
                    var date = dc.GetSystemDate().ToUniversalTime().Date;
                    var kadStats = new List<T_KAD_STAT>();

                    var latestReport = dc.T_KAD_STAT_REPORTs.OrderByDescending(x => x.ReportDate).Select(x => new { ReportDate = x.ReportDate, ReportGuid = x.ReportGuid }).FirstOrDefault();
                    // A report is due when none exists yet, or when the latest one was stamped at
                    // or before today's UTC midnight. Example: a report recorded today at 10:00
                    // UTC is later than midnight, so kadStats stays empty until the next day.
                    if (latestReport == null || latestReport.ReportDate <= date)
                    {
                        // Rows stamped after today's midnight are left out. The writer restamps
                        // the current day's row with the current time on every write, so today's
                        // row normally waits for a later day's report.
                        var query = dc.T_KAD_STATs.Where(x => x.StatDate <= date);
                        if (latestReport != null)
                        {
                            // From the previous report's day on: that day's row was still open
                            // when the report went, so it is sent now, whatever its last stamp.
                            query = query.Where(x => x.StatDate >= latestReport.ReportDate.Value.Date);
                        }
                        kadStats = query.ToList();
                    }

                    // LastReportGuid is null before the first report; it is serialised and sent
                    // along with the rows.
                    return new ReportDataModel
                    {
                        LastReportGuid = latestReport?.ReportGuid,
                        KadStats = kadStats,
                    };
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        public byte[] CompressReportData(ReportDataModel reportData)
        {
            L.Debug("Enter method:");
            try
            {
                if (reportData == null)
                {
                    L.Error("reportItems is null");
                    throw new ArgumentNullException("reportItems");
                }

                // The whole model, including LastReportGuid, is serialised to JSON, encoded with
                // the system's default code page and zlib-compressed; the transport then
                // Base64-encodes the bytes.
                var jsonStr = JsonConvert.SerializeObject(reportData);
                var reportBytes = ZlibStream.CompressBuffer(Encoding.Default.GetBytes(jsonStr));
                return reportBytes;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        public class ReportDataModel
        {
            public Guid? LastReportGuid { get; set; }
            public IEnumerable<T_KAD_STAT> KadStats { get; set; }
        }
    }
}
