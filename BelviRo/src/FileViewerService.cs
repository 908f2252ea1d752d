using System;
using System.Diagnostics;
using System.IO;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Opens a file kept in the database with the program the shell associates with its
    /// extension, through a temporary copy that is removed once that program has exited.
    /// </summary>
    public class FileViewerService : IFileViewerService
    {
        /// <summary>
        /// fileNameExt is a file name or just its extension (".xlsx").
        /// </summary>
        public void ViewBytes(byte[] bytes, string fileNameExt)
        {
            if (bytes == null)
                throw new ArgumentNullException("bytes");

            var path = Path.Combine(Path.GetTempPath(), "TelsaTia", "Jud");
            Directory.CreateDirectory(path);
            string name = Path.GetFileName(fileNameExt ?? "");
            var fileName = Path.Combine(path, Guid.NewGuid().ToString("N") + (name.StartsWith(".") ? name : "_" + name));
            File.WriteAllBytes(fileName, bytes);

            var process = new Process();
            process.StartInfo.FileName = fileName;
            process.StartInfo.UseShellExecute = true;
            if (process.Start())
            {
                FileEditor.TempFilesRemover.Default.Add(process, fileName);
            }
        }
    }
}
