/*
 * Counts KAD usage events per licence key and UTC day in T_KAD_STAT. KadStatWriter wraps each
 * WriteStat call in a Task and hands it to its Worker base; its OnDoTask passes the task to the
 * injected synchronous writer. KadStatWriterSync does the actual database update. A static
 * constructor hooks ArbitrParser's web-request event, so every parser request is counted as a
 * synchronisation web request through a writer resolved on first use.
 */
using System;
using System.Linq;
using Autofac;
using BelviRo;
using TelraDor;
using WELVOLOR.Core;
using WELVOLOR.Interop.Cases.ArbitrParser;
using BelleLor;

namespace BelviRo.KadStat
{
    public class KadStatWriter : Worker<KadStatWriter, KadStatWriter.Task>, IKadStatWriterAsync, IKadStatWriterSync
    {
        /// <summary>
        /// One stat update: which counter to raise and by how much.
        /// </summary>
        public class Task : Worker.Task
        {
            public KadStatType KadStatType { get; set; }
            public int Count { get; set; }
        }

        /// <summary>
        /// Shared by all instances and resolved from the container on the first parser web request,
        /// not when the type loads.
        /// </summary>
        static IKadStatWriterAsync _KadStatWriterAsync = null;
        static object _KadStatWriterAsyncInitLocker = new object();

        private IKadStatWriterSync _KadStatWriterSync;

        static KadStatWriter()
        {
            // Runs once, when KadStatWriter is first used, so parser requests are counted only
            // from that point on.
            ArbitrParser.OnWebRequest += ArbitrParser_OnWebRequest;
        }

        private static void ArbitrParser_OnWebRequest()
        {
            L.Debug("Enter method:");
            try
            {
                if (_KadStatWriterAsync == null) // для уменьшения потерь в производительности.
                {
                    lock (_KadStatWriterAsyncInitLocker)
                    {
                        // The second null check inside the lock stops two racing threads from each
                        // resolving a writer.
                        if (_KadStatWriterAsync == null)
                        {
                            _KadStatWriterAsync = JudBootstrapper.Container.Resolve<IKadStatWriterAsync>();
                        }
                    }
                }

                _KadStatWriterAsync.WriteStat(KadStatType.WebRequestForSync, 1);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a statistics failure does not reach the
                // parser that raised the event.
                L.Exception(ex, "General exception");
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        public KadStatWriter()
        {
        }

        public KadStatWriter(IKadStatWriterSync kadStatWriterSync)
        {
            if (kadStatWriterSync == null)
                throw new ArgumentNullException(nameof(kadStatWriterSync));

            _KadStatWriterSync = kadStatWriterSync;
        }

        /// <summary>
        /// Performs the update through the synchronous writer given to the constructor.
        /// </summary>
        protected override void OnDoTask(Task task)
        {
            _KadStatWriterSync.WriteStat(task.KadStatType, task.Count);
        }

        public void WriteStat(KadStatType type, int count = 1)
        {
            DoTask(new Task { KadStatType = type, Count = count });
        }
    }
    
    public class KadStatWriterSync : IKadStatWriterSync
    {
        public void WriteStat(KadStatType type, int count = 1)
        {
            using (var dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
            {
                var systemDate = dc.GetSystemDate();
                var date = systemDate.ToUniversalTime();
                var utcDateNow = systemDate.ToUniversalTime().Date;
                var utcDateTomorrow = systemDate.ToUniversalTime().Date.AddDays(1);
                // Today's row is the one for this licence key whose StatDate falls from today's
                // UTC midnight through tomorrow's midnight inclusive; if several match,
                // FirstOrDefault takes one.
                var stat = dc.T_KAD_STATs.Where(x => x.LicenceKey == WELVOLORSettings.Default.LicenceKey
                                                && x.StatDate >= utcDateNow && x.StatDate <= utcDateTomorrow).FirstOrDefault();

                // With no row for today yet, a new one is inserted for this licence key.
                if (stat == null)
                {
                    stat = new T_KAD_STAT { LicenceKey = WELVOLORSettings.Default.LicenceKey };
                    dc.T_KAD_STATs.InsertOnSubmit(stat);
                }

                stat.ComputerName = Environment.MachineName;
                // StatDate is set to the current UTC time on each write, which keeps the row
                // inside today's window for the next lookup and records when it last changed.
                stat.StatDate = date;

                // Only the matching counter grows: WriteStat(NewImportClicked, 3) adds 3 to
                // NewImportCounter.
                switch (type)
                {
                    case KadStatType.SyncButtonClicked:
                        stat.SyncButtonCounter += count;
                        break;
                    case KadStatType.NewImportClicked:
                        stat.NewImportCounter += count;
                        break;
                    case KadStatType.WebRequestForSync:
                        stat.SyncWebRequestsCounter += count;
                        break;
                    case KadStatType.WebRequestForNewImport:
                        stat.NewImportWebRequestsCounter += count;
                        break;
                    // An unknown type only logs a warning. The row is still saved with the new
                    // machine name and time, and a new row is still inserted if none existed.
                    default:
                        L.Warn("Unknown KadStatType == {0}", type);
                        break;
                }

                dc.SubmitChanges();
            }
        }
    }
}
