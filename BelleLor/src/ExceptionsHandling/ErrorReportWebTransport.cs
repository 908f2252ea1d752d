using System;
using System.Net;

namespace BelleLor.ExceptionsHandling
{
    /// <summary>
    /// Sends a report archive to the error-report web service at the given address, as the body
    /// of a POST request.
    /// </summary>
    public class ErrorReportWebTransport : IErrorReportWebTransport
    {
        private readonly string m_Url;

        public ErrorReportWebTransport(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullException("url");
            m_Url = url;
        }

        public void SendReport(byte[] reportData)
        {
            if (reportData == null)
                throw new ArgumentNullException("reportData");

            using (WebClient client = new WebClient())
            {
                client.Proxy = WELVOLORSettings.ProxySettings.CreateWebProxy();
                client.Headers[HttpRequestHeader.ContentType] = "application/zip";
                client.UploadData(m_Url, "POST", reportData);
            }
        }
    }
}
