/*
 * Brings a SQL Server database and the program's update table up to the running build at startup.
 * DoWork first makes sure the T_UPDATE_DISTRIB table exists. It then applies the schema migrations
 * that are newer than the version stored in that table, raising the static waiting events around
 * that step. Next it writes the application version into the table through UploadDistrib and calls
 * Update. A failed migration ends the process, while failures in the last two steps are only
 * logged and shown. WebUpdate works on its own, asking the server at LicenceChecker.ServerUrl on a
 * pool thread for a new technical support end date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows;
using System.Xml.Linq;
using BelleLor.Updater;
using System.Windows.Forms;
using BelleLor.ExceptionsHandling;
using System.Text.RegularExpressions;

namespace BelleLor
{
    public partial class DistribUpdater
    {
        /// <summary>
        /// One schema step: a three-part version plus the SQL script that moves the database to it.
        /// The same type also holds the database's current version, in which case the script is
        /// empty or unused.
        /// </summary>
        public class DataBaseSchemaMigration : IComparable
        {
            #region Properties

            public uint MajorVersion { get; set; }
            public uint MinorVersion { get; set; }
            public uint Revision { get; set; }

            public string ChangesSqlScript { get; set; }

            #endregion

            /// <summary>
            /// Hashes the dotted version text, so two migrations with the same three numbers get
            /// the same hash whatever their scripts contain.
            /// </summary>
            public override int GetHashCode()
            {
                return (this.MajorVersion.ToString() + "." + this.MinorVersion.ToString() + "." + this.Revision.ToString()).GetHashCode();
            }

            #region IComparable Members

            /// <summary>
            /// Compares major, then minor, then revision and returns -1, 0 or 1. For example, 1.2.9
            /// against 1.3.0 returns -1 at the minor step because 3 &gt; 2. A null or non-migration
            /// argument throws ApplicationException, which is logged and rethrown.
            /// </summary>
            public int CompareTo(object obj)
            {
                L.Debug("");
                L.Debug("Enter method: obj={0}", obj);

                try
                {
                    DataBaseSchemaMigration other = obj as DataBaseSchemaMigration;
                    if (other == null) throw new ApplicationException("other migration == null");

                    if (other.MajorVersion > this.MajorVersion) return -1;
                    if (other.MajorVersion < this.MajorVersion) return 1;

                    if (other.MinorVersion > this.MinorVersion) return -1;
                    if (other.MinorVersion < this.MinorVersion) return 1;

                    if (other.Revision > this.Revision) return -1;
                    if (other.Revision < this.Revision) return 1;

                    return 0;
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "General exception");
                    throw;
                }
                finally
                {
                    L.Debug("Leave method");
                    L.Debug("");
                }

            }

            #endregion

            #region Overrides

            /// <summary>
            /// Gives the dotted form, such as 2.0.15, which the migration prompt and the failure
            /// message put into their text.
            /// </summary>
            public override string ToString()
            {
                return this.MajorVersion.ToString() + '.' + this.MinorVersion.ToString() + '.' + this.Revision.ToString();
            }

            #endregion
        }
        /// <summary>
        /// The steps run in a fixed order. The table check comes first because both the schema
        /// update and UploadDistrib query T_UPDATE_DISTRIB. Passing null or an empty sequence for
        /// migrations skips schema changes but still runs the upload and update steps.
        /// </summary>
        static public void DoWork(string version, string connectionString, IEnumerable<DataBaseSchemaMigration> migrations = null)
        {
            CheckAndCreateTables(connectionString);

            try
            {
                // Both events are raised on the thread that calls DoWork. The stopped event is
                // raised in the catch as well, before the process is killed, so a waiting
                // indicator shown by a subscriber is dismissed on both paths.
                if (WaitingProcessStarted != null)
                    WaitingProcessStarted.Invoke();
                UpdateDatabaseSchema(connectionString, migrations);
                if (WaitingProcessStoped != null)
                    WaitingProcessStoped.Invoke();
            }
            catch (Exception ex)
            {
                if (WaitingProcessStoped != null)
                    WaitingProcessStoped.Invoke();
                L.Exception(ex);
                WELVOLORWindow.ShowException(ex);
                L.Error("UpdateDatabaseSchema failed, ConnectionString={0}. Killing current process", connectionString);
                // If the schema could not be brought up to date, the process ends here and never
                // reaches the upload step.
                Process.GetCurrentProcess().Kill();
            }

            // Upload and update failures are only logged and shown, so startup carries on with the
            // migrated database.
            try
            {
                UploadDistrib(version, connectionString);
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORWindow.ShowException(ex);
            }

            try
            {
                Update(version, connectionString);
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORWindow.ShowException(ex);
            }
        }


        /// <summary>
        /// Carries a message meant for the user; it only forwards that message to
        /// UserErrorException.
        /// </summary>
        public class UpdateDatabaseSchemaException : UserErrorException
        {
            public UpdateDatabaseSchemaException(string userMessage)
                : base(userMessage)
            {
            }
        }

        public delegate void OnWaitingProcess();

        /// <summary>
        /// The events are static, so one set of subscribers serves the whole process. Both are
        /// checked for null before invoking, so having no subscribers is allowed.
        /// </summary>
        public static event OnWaitingProcess WaitingProcessStarted;
        public static event OnWaitingProcess WaitingProcessStoped;

        #region WebUpdate

        /// <summary>
        /// Queues the request on a thread-pool thread and returns at once, so the caller never sees
        /// the outcome. The query carries the hardware ID, licence key, executable file name,
        /// product number and entry assembly version. If the XML reply has no error element, the
        /// response's techsupportenddate replaces the stored support end date. Every exception is
        /// swallowed, so a network failure or a malformed reply leaves the stored date unchanged.
        /// </summary>
        public static void WebUpdate()
        {
            ThreadPool.QueueUserWorkItem(a =>
            {
                Stream fileStream = null;
                try
                {
                    // обновление тех. поддержки
                    WebClient client = new WebClient();
                    // The proxy comes from the program settings, so the request goes through the
                    // configured proxy.
                    client.Proxy = WELVOLORSettings.ProxySettings.CreateWebProxy();

                    Version version = Assembly.GetEntryAssembly().GetName().Version;
                    string versionString = string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
                    fileStream = client.OpenRead(LicenceChecker.ServerUrl + "/update.php"
                        + "?hwid=" + LicenceChecker.HardwareID
                        + "&key=" + Properties.Settings.Default.LicenceKey
                        + "&exe=" + Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName)
                        + "&product=" + WELVOLORSettings.ProductNumber.ToString()
                        + "&version=" + versionString);

                    var readStream = new StreamReader(fileStream);
                    string answer = readStream.ReadToEnd();
                    // Closing the reader also closes fileStream. The Close in finally then acts on
                    // an already closed stream, which Stream tolerates.
                    readStream.Close();

                    XDocument xdoc = XDocument.Parse(answer);
                    // An error element anywhere in the reply is enough to skip the date update.
                    var q = from n in xdoc.Descendants("error") select n;
                    XElement firstOrDefault = q.FirstOrDefault();
                    if (firstOrDefault != null)
                    {
                        q = from n in xdoc.Descendants("response") select n;
                        firstOrDefault = q.FirstOrDefault();
                    }
                    else
                    { // можно обновить дату окончания техподдержки
                        // A missing response or techsupportenddate element, or an unparsable date,
                        // only skips the update; the inner catch stops it there.
                        try
                        {
                            string techSupportEndDate =
                                xdoc.Document.Element("response").Element("techsupportenddate").Value;
                            if (!String.IsNullOrWhiteSpace(techSupportEndDate))
                            {
                                // DateTime.Parse uses the current culture, so the reply's date
                                // text has to be in a form that culture accepts.
                                TechSupport.Default.TechSupportEndDateTime = DateTime.Parse(techSupportEndDate);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    if (fileStream != null)
                    { // только проверив на вшивость, иначе исключение в потоке и трабла...
                        fileStream.Close();
                    }
                }
            });
        }

        #endregion WebUpdate

        #region Database schema validation

        /// <summary>
        /// Optional check asked before an existing database is migrated. Null means no check; a
        /// false result or an exception from the callback ends the process.
        /// </summary>
        public static Func<bool> DatabaseSchemaMigrationAuthorizationCallback { get; set; }

        /// <summary>
        /// Reads the stored version, and for an existing database puts the upgrade behind
        /// support-period, user-confirmation and authorization checks. It then runs each newer
        /// migration script in turn over one open connection. This method does not itself write the
        /// reached version into the table.
        /// </summary>
        static void UpdateDatabaseSchema(string connectionString, IEnumerable<DataBaseSchemaMigration> migrations)
        {
            L.Debug("");
            L.Debug("Enter method: connectionString={0}, migrations={1}", connectionString, migrations);

            try
            {
                if (connectionString == null)
                {
                    L.Error("connectionString is null");
                    throw new ArgumentNullException("connectionString");
                }

                // Count() enumerates the sequence here, and each later Where enumerates it again,
                // so the sequence must yield the same items every time.
                if (migrations == null || migrations.Count() == 0)
                {
                    L.Debug("migrations == null or migrations.Count == 0, returning...");
                    return;
                }

                UpdaterDataContext ctx = new UpdaterDataContext(connectionString);

                // The first row that the unordered query returns is taken as the current schema
                // version; an empty table yields null.
                DataBaseSchemaMigration currentVersion =
                    ctx.T_UPDATE_DISTRIBs.Select(d => new DataBaseSchemaMigration()
                    {
                        MajorVersion = (uint)d.Major,
                        MinorVersion = (uint)d.Minor,
                        Revision = (uint)d.Revision
                    }).FirstOrDefault();

                // A database with no stored version starts from 0.0.0, so every supplied migration
                // counts as newer. A notice goes out through ErrorQuickSend before any script
                // runs.
                if (currentVersion == null)
                {
                    ExceptionsHandling.ErrorQuickSend.TGSendText("Началась первая миграция БД!");
                    // База данных только что создана. Будем первыми обновлять её...
                    currentVersion = new DataBaseSchemaMigration()
                    {
                        ChangesSqlScript = "",
                        MajorVersion = 0,
                        MinorVersion = 0,
                        Revision = 0
                    };
                } 

                // The checks below are needed only when at least one migration is newer than the
                // stored version.
                if (migrations.Where(x => x.CompareTo(currentVersion) > 0).Count() > 0)  
                { // требуется миграция на более свежую версию БД
                    // Starting from 0.0.0 skips the support, confirmation and authorization steps,
                    // so a new database is migrated without prompts.
                    if(currentVersion.MajorVersion != 0 || currentVersion.MinorVersion != 0 || currentVersion.Revision != 0)
                    {
                        // The allowed update period is judged from the build date kept in the
                        // resources. If it has expired, the user is told and the process ends
                        // before any script runs.
                        if (!SupportCheckerService.IsUpdateSupportValid(
                            DateTime.Parse(Properties.Resources.build_date)))
                        {
                            WELVOLORMessageBox.Show(
                                string.Format(
                                    "К сожалению, истек срок в течении которого Вы могли обновлять программу и продукт не может быть обновлен. " +
                                    "Вы можете использовать более раннюю версию программы или продлить срок возможности обновления программы, связавшись с отделом продаж компании ООО \"TalviVio\" \n" +
                                    "по e-mail: support@vendor.example"), string.Format("{0} - {1}", ProductInfo.ProgramName,
                                    "Ошибка обновления"), MessageBoxButton.OK, MessageBoxImage.Error);
                            Process.GetCurrentProcess().Kill();
                        }

                        // Any answer other than Yes, including No and Cancel, ends the process and
                        // leaves the database at its current version.
                        if (WELVOLORMessageBox.Show(
                            string.Format("Текущая версия базы данных ({0}) отличается от используемой этой версией программы. Вы уверены, что хотите обновить версию Вашей базы данных? Для обновления нажмите 'Да'. Чтобы не обновлять базу данных и завершить работу программы нажмите 'Нет' или 'Отмена'.",
                            currentVersion), string.Format("{0} - {1}", ProductInfo.ProgramName, "Обновление базы данных"), MessageBoxButton.YesNoCancel, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                        {
                            Process.GetCurrentProcess().Kill();
                        }

                        if (DatabaseSchemaMigrationAuthorizationCallback != null)
                        {
                            // Starts as false, so a callback that throws counts as a refusal.
                            bool a = false;
                            try
                            {
                                a = DatabaseSchemaMigrationAuthorizationCallback();
                            }
                            catch (Exception ex)
                            {
                                L.Exception(ex, "Exception in RequestAdminAuthorization callback");
                                WELVOLORMessageBox.ShowException(ex);
                            }
                            if (!a)
                            {
                                WELVOLORMessageBox.Show("Для обновления версии БД Вы должны авторизоваться учётной записью пользователя, обладающего соответствующими правами",
                                    "Создание БД", MessageBoxButton.OK, MessageBoxImage.Warning);
                                Process.GetCurrentProcess().Kill();
                            }
                        }
                    }
                }

                DataBaseSchemaMigration migration = null;
                using (
                    SqlConnection connection = new SqlConnection(connectionString))
                {
                    // All scripts share one connection. ExecuteSql gives each script its own
                    // transaction, so a SQL error rolls back only the current script's batches,
                    // and earlier migrations stay applied.
                    connection.Open();

                    do
                    {
                        // Picks the first migration, in the sequence's own order, that is newer
                        // than currentVersion. Migrations must therefore arrive in ascending
                        // order. For example, from 1.0.0 with the sequence 1.0.2, 1.0.1, only
                        // 1.0.2 runs, because afterwards 1.0.1 is no longer newer.
                        migration = migrations.Where(x => x.CompareTo(currentVersion) > 0).FirstOrDefault();
                        if (migration != null)
                        {
                            try
                            {
                                ExecuteSql(connection, migration.ChangesSqlScript, ExecuteSqlType.NoneQuery);
                            }
                            catch (Exception e)
                            {
                                // The message names both versions of the failed step. The process
                                // then ends after the exception window and the database settings
                                // check.
                                string message = string.Format(
                                        "Не удалось обновить структуру базы данных с версии {0} до версии {1}. " +
                                        "Обратитесь к разработчику программы по e-mail: support@vendor.example", currentVersion, migration);

                                L.Error(message);
                                L.Exception(e);
                                ExceptionWindow.Show(e, message);
                                if (!DbSettingsCtrl.CheckDataBaseSettings(WELVOLORSettings.Default.DbSettings.DataBaseName, null, true, true))
                                    Process.GetCurrentProcess().Kill();
                                Process.GetCurrentProcess().Kill();
                            }

                            // Advancing currentVersion is what ends the loop: once no migration is
                            // newer than the last one run, FirstOrDefault returns null.
                            currentVersion = migration;
                        }
                    } while (migration != null);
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
                L.Debug("");
            }
        }

        /// <summary>
        /// Chooses what ExecuteSql does with each batch: discard results, collect one scalar, or
        /// open a reader.
        /// </summary>
        public enum ExecuteSqlType
        {
            NoneQuery,
            Scalar,
            Query
        }

        /// <summary>
        /// The batches ExecuteSql runs, one per piece between lines that begin with GO.
        /// </summary>
        public static string[] SplitSqlScript(string sql)
        {
            // Multiline makes ^ match at the start of every line, and IgnoreCase also accepts go
            // or Go. The rest of the GO line stays at the start of the next piece. For example, A,
            // newline, GO, newline, B splits into A plus a newline, and a newline plus B.
            var regex = new Regex("^GO", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            return regex.Split(sql);
        }

        /// <summary>
        /// Runs every non-empty batch on one command inside one transaction begun on the given
        /// connection, which must already be open, and commits only after the last batch. A
        /// SqlException rolls back every batch already run and is rethrown. For Scalar the list
        /// holds one value per batch, in order; for NoneQuery it stays empty.
        /// </summary>
        public static IEnumerable<object> ExecuteSql(SqlConnection connection, string sql,
            ExecuteSqlType queryType = ExecuteSqlType.NoneQuery)
        {
            string[] lines = SplitSqlScript(sql);
            var result = new List<object>();

            var transaction = connection.BeginTransaction();
            using (SqlCommand command = connection.CreateCommand())
            {
                // Each batch may run for up to 1200 seconds, that is, twenty minutes.
                command.CommandTimeout = 1200;
                command.Connection = connection;
                command.Transaction = transaction;

                foreach (string line in lines)
                {
                    // Empty pieces, such as the one in front of a script that begins with GO, are
                    // skipped.
                    if (line.Length > 0)
                    {
                        command.CommandText = line;
                        command.CommandType = CommandType.Text;

                        try
                        {
                            switch (queryType)
                            {
                                case ExecuteSqlType.NoneQuery:
                                    command.ExecuteNonQuery();
                                    break;
                                case ExecuteSqlType.Scalar:
                                    result.Add(command.ExecuteScalar());
                                    break;
                                case ExecuteSqlType.Query:
                                    using (SqlDataReader reader = command.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            throw new NotImplementedException("Метод не реализован");
                                        }
                                    }
                                    break;
                            }
                        }
                        catch (SqlException)
                        {
                            transaction.Rollback();
                            throw;
                        }

                    }
                }
            }

            transaction.Commit();
            return result;
        }

        #endregion Database schema validation

        /// <summary>
        /// Makes the application version the single row of T_UPDATE_DISTRIB, unless a row with the
        /// same or a newer version already exists. The version needs at least two dot-separated
        /// parts, and each part keeps only its digits. For example, v1.3.12b gives major 1, minor
        /// 3, revision 12, and 1.3 gives revision 0. A part with no digits makes int.Parse throw.
        /// </summary>
        public static void UploadDistrib(string version, string connectionString)
        {
            UpdaterDataContext ctx = new UpdaterDataContext(connectionString);

            string[] versionSplit = version.Split('.');                 //так нельзя 1.3.название файла
            int major = int.Parse(Regex.Replace(versionSplit[0], @"\D", ""));
            int minor = int.Parse(Regex.Replace(versionSplit[1], @"\D", ""));
            int revision = versionSplit.Length > 2 ? int.Parse(Regex.Replace(versionSplit[2], @"\D", "")) : 0;


            // The flags are matched case-insensitively anywhere in the command line; the force
            // flag skips the version check below.
            bool forceDistribUpload = Environment.CommandLine.ToLower().Contains("/forceupdateupload");
            bool dontUploadDistrib = Environment.CommandLine.ToLower().Contains("/donotuploadupdate");
            dontUploadDistrib = true; // По новому права запрещены на сервере на вставку T_UPDATE_DISTRIB

            if(!forceDistribUpload)
            { // если версия в базе не младше версии приложения - пропускаем загрузку
                // Taken together, the four clauses mean that the stored version is greater than or
                // equal to the application version. For example, with application 1.3.5, a stored
                // 1.4.0 matches the second clause and the upload is skipped.
                int existsDistribCount = ctx.T_UPDATE_DISTRIBs.Where(d => 
                    d.Major > major || d.Major == major && d.Minor > minor
                    || d.Major == major && d.Minor == minor && d.Revision > revision
                    || d.Major == major && d.Minor == minor && d.Revision == revision
                    ).Count();
                if(existsDistribCount > 0)
                {
                    return;
                }
            }

            // Only files lying directly in this assembly's directory are read, each one whole into
            // memory, and update.dat is left out.
            string applicationDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var fileInfo = new DirectoryInfo(applicationDir).GetFiles();

            // Читаем файлы дистрибутива.
            var namesAndBodies = new Dictionary<string, byte[]>();
            foreach (FileInfo fInfo in fileInfo)
            {
                if (Path.GetFileName(fInfo.FullName) == "update.dat")
                {
                    continue;
                }

                namesAndBodies.Add(Path.GetFileName(fInfo.FullName), File.ReadAllBytes(fInfo.FullName));
            }

            // The payload is the name-to-bytes dictionary serialized by BinaryFormatter, so any
            // reader must deserialize it with the same formatter and type.
            MemoryStream dataStream = new MemoryStream();
            var binFormatter = new BinaryFormatter();
            binFormatter.Serialize(dataStream, namesAndBodies);

            // Every command this context sends may run for up to 1200 seconds.
            ctx.CommandTimeout = 1200;

            // Marks all existing rows for deletion and the new row for insertion. SubmitChanges
            // applies both in one transaction, leaving one row that carries the new version.
            foreach (T_UPDATE_DISTRIB distrib in ctx.T_UPDATE_DISTRIBs)
            {
                ctx.T_UPDATE_DISTRIBs.DeleteOnSubmit(distrib);	
            }
            ctx.T_UPDATE_DISTRIBs.InsertOnSubmit(
                new T_UPDATE_DISTRIB()
                {
                    Distrib = dontUploadDistrib ? null : dataStream.ToArray(), // кладем дистрибутив в базу
                    Major = major,
                    Minor = minor,
                    Revision = revision,
                    StartupExe = dontUploadDistrib ? null : Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName)
                }
                );

            ctx.SubmitChanges();
        }

        /// <summary>
        /// Creates T_UPDATE_DISTRIB in the dbo schema when sp_tables does not list it for the
        /// database named in the connection string. A failed create is only written to the log, and
        /// the connection is closed on both branches.
        /// </summary>
        private static void CheckAndCreateTables(string connectionString)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            connection.Open();

            // The database name is taken from the "Initial Catalog=" or "Database=" key.
            Match m = Regex.Match(connectionString, @"(?:Initial Catalog|Database)\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            // For Server=s;Database=Shop; the group holds Shop; the value stops at the next
            // semicolon and is trimmed.
            string dbName = m.Groups[1].Value.Trim();

            SqlCommand getTables = new SqlCommand();
            getTables.Connection = connection;
            getTables.CommandText = "sp_tables";
            getTables.CommandType = CommandType.StoredProcedure;
            // Limits the catalog listing to this database and the dbo owner.
            getTables.Parameters.AddWithValue("@table_qualifier", dbName);
            getTables.Parameters.AddWithValue("@table_owner", "dbo");

            SqlDataReader reader = getTables.ExecuteReader();

            bool tableExists = false;

            while (reader.Read())
            {
                // sp_tables returns TABLE_QUALIFIER, TABLE_OWNER, TABLE_NAME, TABLE_TYPE and
                // REMARKS, so column 3 is the type and column 2 the name. The type check skips
                // views and system tables.
                string tableType = reader.GetString(3);
                if (tableType.ToLower() != "table")
                {
                    continue;
                }

                string tableName = reader.GetString(2);
                // The name comparison is exact and case-sensitive.
                if (tableName == "T_UPDATE_DISTRIB")
                {
                    tableExists = true;
                    break;
                }

            }
            reader.Close();

            if (!tableExists)
            {
                SqlCommand tableCreator = new SqlCommand();
                tableCreator.Connection = connection;
                // The columns are the ones this class reads and writes through UpdaterDataContext:
                // an identity key, the payload, the three version parts and the startup executable
                // name.
                tableCreator.CommandText = "CREATE TABLE [dbo].[T_UPDATE_DISTRIB](" +
                    "[ID] [bigint] IDENTITY(1,1) NOT NULL, " +
                    "[Distrib] [varbinary](max) NULL, " +
                    "[Major] [int] NULL, " +
                    "[Minor] [int] NULL, " +
                    "[Revision] [int] NULL, " +
                    "[StartupExe] [varchar](50) NULL, " +
                    "CONSTRAINT [PK_T_UPDATE_DISTRIB] PRIMARY KEY CLUSTERED " +
                    "([ID] ASC) WITH (PAD_INDEX  = OFF, IGNORE_DUP_KEY = OFF) ON [PRIMARY]) ON [PRIMARY]";
                try
                {
                    int a = tableCreator.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Logger.WriteMessage(ex.ToString());
                }
                finally
                {
                    connection.Close();
                }
            }
            else
            {
                connection.Close();
            }
        }

    }
}
