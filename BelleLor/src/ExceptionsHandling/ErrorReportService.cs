using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace BelleLor.ExceptionsHandling
{
    /// <summary>
    /// Builds an error report: a zip archive in _tempDirectory with the user's comment and
    /// address and, as ErrorReportSettings chooses, the application logs, a screenshot, system
    /// and software information and the user settings file.
    /// </summary>
    public class ErrorReportService : IErrorReportService
    {
        /// <summary>
        /// Folder that holds the archives (and, while one is built, its files):
        /// %TEMP%\&lt;process name&gt;\ErrorReports.
        /// </summary>
        public string _tempDirectory;

        private readonly IErrorReportWebTransport m_Transport;
        private readonly ErrorReportSettings m_Settings;

        public ErrorReportService(IErrorReportWebTransport transport, ErrorReportSettings settings)
        {
            m_Transport = transport;
            m_Settings = settings ?? new ErrorReportSettings();
            _tempDirectory = Path.Combine(Path.GetTempPath(), Process.GetCurrentProcess().ProcessName, "ErrorReports");
            Directory.CreateDirectory(_tempDirectory);
        }

        public byte[] GetErrorReport(string userComment = null, string email = null)
        {
            return File.ReadAllBytes(CreateFilesReport(userComment, email));
        }

        /// <summary>
        /// Returns the path of the new archive, e.g. ...\ErrorReports\ErrorReport_20240131_154500.zip.
        /// </summary>
        public string CreateFilesReport(string comment, string email)
        {
            string name = "ErrorReport_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            string reportDirectory = Path.Combine(_tempDirectory, name);
            string archive = Path.Combine(_tempDirectory, name + ".zip");
            Directory.CreateDirectory(reportDirectory);
            try
            {
                File.WriteAllText(Path.Combine(reportDirectory, "comment.txt"),
                    string.Format("Программа: {0}\r\nДата: {1}\r\nE-mail: {2}\r\n\r\n{3}", WELVOLORSettings.ProgramName, DateTime.Now, email, comment),
                    Encoding.UTF8);

                if (m_Settings.AppLog)
                    AddLogs(Path.Combine(reportDirectory, "logs"));
                if (m_Settings.SystemInfo)
                    File.WriteAllText(Path.Combine(reportDirectory, "system.txt"), SystemInfo(), Encoding.UTF8);
                if (m_Settings.SoftwareInfo)
                    File.WriteAllText(Path.Combine(reportDirectory, "software.txt"), SoftwareInfo(), Encoding.UTF8);
                if (m_Settings.SettingsFile)
                    AddSettingsFile(reportDirectory);
                if (m_Settings.ScreenShot)
                    AddScreenShot(Path.Combine(reportDirectory, "screenshot.png"));

                if (File.Exists(archive))
                    File.Delete(archive);
                ZipFile.CreateFromDirectory(reportDirectory, archive);
                return archive;
            }
            finally
            {
                Directory.Delete(reportDirectory, true);
            }
        }

        /// <summary>
        /// The program's log folder, %TEMP%\&lt;process name&gt;\logs, the one LogViewer shows (read
        /// here without that window class).
        /// </summary>
        private static readonly string LogsPath = Path.Combine(Path.GetTempPath(), Process.GetCurrentProcess().ProcessName, "logs");

        /// <summary>
        /// Copies the log files; they may still be open for writing, hence the shared read.
        /// </summary>
        private static void AddLogs(string directory)
        {
            if (!Directory.Exists(LogsPath))
                return;
            Directory.CreateDirectory(directory);
            foreach (string fileName in Directory.GetFiles(LogsPath, "*.log"))
            {
                using (FileStream source = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (FileStream target = File.Create(Path.Combine(directory, Path.GetFileName(fileName))))
                {
                    source.CopyTo(target);
                }
            }
        }

        private static string SystemInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("OS: " + Environment.OSVersion);
            sb.AppendLine("64-bit OS: " + Environment.Is64BitOperatingSystem + ", 64-bit process: " + Environment.Is64BitProcess);
            sb.AppendLine("CLR: " + Environment.Version);
            sb.AppendLine("Machine: " + Environment.MachineName);
            sb.AppendLine("User: " + Environment.UserDomainName + "\\" + Environment.UserName);
            sb.AppendLine("Processors: " + Environment.ProcessorCount);
            sb.AppendLine("Working set: " + Environment.WorkingSet);
            sb.AppendLine("Culture: " + System.Globalization.CultureInfo.CurrentCulture.Name + ", UI culture: " + System.Globalization.CultureInfo.CurrentUICulture.Name);
            sb.AppendLine("Command line: " + Environment.CommandLine);
            return sb.ToString();
        }

        private static string SoftwareInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(WELVOLORSettings.ProgramName);
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a.FullName))
            {
                string location = assembly.IsDynamic ? "" : assembly.Location;
                sb.AppendLine(assembly.FullName + " " + location);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The user settings file; when it cannot be located (a broken configuration is itself a
        /// reason to send a report), the report goes without it.
        /// </summary>
        private static void AddSettingsFile(string directory)
        {
            try
            {
                string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                if (File.Exists(path))
                    File.Copy(path, Path.Combine(directory, Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                L.Warn("Settings file not added: {0}", ex.Message);
            }
        }

        /// <summary>
        /// All screens in one picture; where there is no desktop to capture, the report goes
        /// without it.
        /// </summary>
        private static void AddScreenShot(string fileName)
        {
            try
            {
                Rectangle screen = System.Windows.Forms.SystemInformation.VirtualScreen;
                using (Bitmap bitmap = new Bitmap(screen.Width, screen.Height))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.CopyFromScreen(screen.Left, screen.Top, 0, 0, screen.Size);
                    }
                    bitmap.Save(fileName, ImageFormat.Png);
                }
            }
            catch (Exception ex)
            {
                L.Warn("Screenshot not taken: {0}", ex.Message);
            }
        }
    }
}
