using System;
using System.IO;
using System.Net;
using BelleLor.Properties;

namespace BelleLor.ExceptionsHandling
{
    /// <summary>
    /// Uploads report archives to the MinIO (S3) bucket at Settings.S3Endpoint, e.g.
    /// "https://minio.example:9000/error-reports". The bucket takes anonymous uploads; the
    /// sender's address and comment go with the object as metadata.
    /// </summary>
    public class ErrorReportMinio
    {
        /// <summary>
        /// PUTs the archive under its file name; a refused or failed upload throws.
        /// </summary>
        public void SendToMinio(string archivePath, string mail, string comment)
        {
            if (string.IsNullOrWhiteSpace(archivePath))
                throw new ArgumentNullException("archivePath");
            if (string.IsNullOrWhiteSpace(Settings.Default.S3Endpoint))
                throw new InvalidOperationException("S3Endpoint is not set");

            string url = Settings.Default.S3Endpoint.TrimEnd('/') + "/" + Uri.EscapeDataString(Path.GetFileName(archivePath));
            L.Info("Uploading error report to {0}", url);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "PUT";
            request.Proxy = WELVOLORSettings.ProxySettings.CreateWebProxy();
            request.ContentType = "application/zip";
            // Header values must be ASCII, so the texts are sent escaped.
            request.Headers["x-amz-meta-mail"] = Uri.EscapeDataString(mail ?? "");
            request.Headers["x-amz-meta-comment"] = Uri.EscapeDataString(comment ?? "");

            using (FileStream file = File.OpenRead(archivePath))
            {
                request.ContentLength = file.Length;
                using (Stream body = request.GetRequestStream())
                {
                    file.CopyTo(body);
                }
            }

            using (request.GetResponse())
            {
            }
        }
    }
}
