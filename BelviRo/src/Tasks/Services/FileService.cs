/*
 * Loads a file's bytes, either from a path on disk or from a database row found by its ID. Both
 * overloads log entry, reject a null path or a zero ID, read the data, log and rethrow any
 * exception, and log exit in finally whether they succeed or fail.
 */
using System;
using System.Linq;
using BelleLor;

namespace BelviRo.Tasks.Services
{
    public class FileService
    {
        public byte[] LoadFileData(string fileName)
        {
            L.Debug("");
            L.Debug("Enter method: fileName={0}", fileName);

            try
            {
                if (fileName == null)
                {
                    L.Error("fileName is null");
                    throw new ArgumentNullException(nameof(fileName));
                }

                // The FileInfo is built only to be logged; the read below uses the path directly.
                var fileInfo = new System.IO.FileInfo(fileName);

                L.Debug("fileInfo == {0}", fileInfo);

                return System.IO.File.ReadAllBytes(fileName);
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                // A bare throw rethrows the original exception with its stack trace after logging.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        internal byte[] LoadFileData(long id)
        {
            L.Debug("");
            L.Debug("Enter method: id={0}", id);

            try
            {
                if (id == 0)
                {
                    L.Error("id is 0");
                    throw new ArgumentNullException(nameof(id));
                }

                using (var db = new TelraDor.VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    // First throws if no row has this ID, and the catch below logs and rethrows
                    // that exception.
                    var t = db.T_FILEs.Where(x => x.ID == id).First();
                    return t.Data.ToArray();
                }
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
