/*
 * Uploads a compressed report as a Base64 string in the body of a POST to a fixed URL, goes
 * through the application's proxy settings, and logs the server's reply.
 */
using System;
using System.Linq;
using System.Net;
using BelleLor;

namespace BelviRo.KadStat
{
    public class KadStatWebTransport : IReportWebTransport
    {
        private string _Url;
        public KadStatWebTransport(string url = "http://stats.example/update.php")
        {
            // The URL is checked only here; a null, empty or whitespace value fails construction.
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentException("string.IsNullOrWhiteSpace(url)");

            _Url = url;
        }

        public void SendReport(byte[] reportData)
        {
            L.Debug("Enter method:");
            try
            {
                // A null or empty payload is logged and skipped without an exception, so a caller
                // such as the report generator treats it as sent.
                if (reportData == null)
                {
                    L.Error("reportData is null");
                    return;
                }

                if (reportData.Count() == 0)
                {
                    L.Error("reportData.Count() == 0");
                    return;
                }

                using (var wc = new WebClient())
                {
                    wc.Proxy = WELVOLORSettings.ProxySettings.CreateWebProxy();
                    // Network failures surface as WebException and are rethrown after logging,
                    // which leaves the report generator's report unrecorded.
                    var response = wc.UploadString(_Url, Convert.ToBase64String(reportData));
                    L.Debug(response);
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
    }
}
