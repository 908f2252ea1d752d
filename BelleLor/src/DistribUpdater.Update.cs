using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows;
using BelleLor.Updater;

namespace BelleLor
{
    public partial class DistribUpdater
    {
        /// <summary>
        /// Folder beside the program where the replaced files are moved; UploadDistrib reads only
        /// the program folder itself, so they never go into a distribution.
        /// </summary>
        private const string ReplacedFilesFolder = "update.old";

        /// <summary>
        /// Installs the distribution stored in T_UPDATE_DISTRIB when it is newer than the running
        /// program (version as "major.minor.revision", parsed as in UploadDistrib): the stored file
        /// set is kept as update.dat beside the program, each of its files replaces the program's
        /// copy (the old one is moved to update.old, since a running file can be renamed but not
        /// overwritten), then StartupExe is started and this process ends. A row without a
        /// distribution, or of the same or an older version, changes nothing. If a file cannot be
        /// written, the files replaced so far are put back and the error is thrown.
        /// </summary>
        static void Update(string version, string connectionString)
        {
            L.Debug();
            L.Debug("Enter method: version={0}", version);
            try
            {
                string[] versionSplit = version.Split('.');
                int major = int.Parse(Regex.Replace(versionSplit[0], @"\D", ""));
                int minor = int.Parse(Regex.Replace(versionSplit[1], @"\D", ""));
                int revision = versionSplit.Length > 2 ? int.Parse(Regex.Replace(versionSplit[2], @"\D", "")) : 0;

                UpdaterDataContext ctx = new UpdaterDataContext(connectionString);
                ctx.CommandTimeout = 1200;

                T_UPDATE_DISTRIB distrib = ctx.T_UPDATE_DISTRIBs.Where(d =>
                        d.Major > major || d.Major == major && d.Minor > minor
                        || d.Major == major && d.Minor == minor && d.Revision > revision)
                    .OrderByDescending(d => d.Major).ThenByDescending(d => d.Minor).ThenByDescending(d => d.Revision)
                    .FirstOrDefault();

                if (distrib == null || distrib.Distrib == null || string.IsNullOrWhiteSpace(distrib.StartupExe))
                {
                    L.Debug("No newer distribution in the database");
                    return;
                }

                string newVersion = string.Format("{0}.{1}.{2}", distrib.Major, distrib.Minor, distrib.Revision);
                L.Info("Installing distribution {0} over {1}", newVersion, version);

                string applicationDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                byte[] data = distrib.Distrib.ToArray();
                File.WriteAllBytes(Path.Combine(applicationDir, "update.dat"), data);

                Dictionary<string, byte[]> namesAndBodies;
                using (MemoryStream dataStream = new MemoryStream(data))
                {
                    namesAndBodies = (Dictionary<string, byte[]>)new BinaryFormatter().Deserialize(dataStream);
                }

                string oldDir = Path.Combine(applicationDir, ReplacedFilesFolder);
                if (Directory.Exists(oldDir))
                    Directory.Delete(oldDir, true);
                Directory.CreateDirectory(oldDir);

                List<string> written = new List<string>();
                List<string> replaced = new List<string>();
                try
                {
                    foreach (KeyValuePair<string, byte[]> file in namesAndBodies)
                    {
                        string fileName = Path.GetFileName(file.Key);
                        string target = Path.Combine(applicationDir, fileName);
                        if (File.Exists(target))
                        {
                            File.Move(target, Path.Combine(oldDir, fileName));
                            replaced.Add(fileName);
                        }
                        written.Add(fileName);
                        File.WriteAllBytes(target, file.Value);
                    }
                }
                catch
                {
                    foreach (string fileName in written)
                    {
                        string target = Path.Combine(applicationDir, fileName);
                        if (File.Exists(target))
                            File.Delete(target);
                    }
                    foreach (string fileName in replaced)
                        File.Move(Path.Combine(oldDir, fileName), Path.Combine(applicationDir, fileName));
                    throw;
                }

                WELVOLORMessageBox.Show(
                    string.Format("Программа обновлена до версии {0} и будет перезапущена.", newVersion),
                    string.Format("{0} - {1}", ProductInfo.ProgramName, "Обновление программы"), MessageBoxButton.OK, MessageBoxImage.Information);

                Process.Start(Path.Combine(applicationDir, Path.GetFileName(distrib.StartupExe)));
                Process.GetCurrentProcess().Kill();
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}
