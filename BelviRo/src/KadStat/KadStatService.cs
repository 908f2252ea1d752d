/*
 * Runs a report-sending loop on a thread-pool thread, so Start returns at once. The loop wakes
 * every minute and calls the injected sender on its first pass. After that it calls the sender
 * only once the shared stopwatch shows at least 25 hours since the last attempt. A failed send is
 * caught and still restarts the timer, and an exception outside that inner catch ends the loop.
 */
using System;
using System.Diagnostics;
using System.Threading;
using BelleLor;

namespace BelviRo.KadStat
{
    public class KadStatService
    {
        private IReportSender _ReportSender = null;
        private Stopwatch _Stopwatch = null;
        public KadStatService(IReportSender reportSender)
        {
            if (reportSender == null)
                throw new ArgumentNullException(nameof(reportSender));

            _ReportSender = reportSender;
        }
        
        internal void Start()
        {
            L.Debug("Enter method:");
            try
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    L.Debug("Enter method:");
                    try
                    {
                        while (true)
                        {
                            // A null stopwatch marks the first pass, so the first report goes out
                            // right after Start; TimeSpan(1, 1, 0, 0) is one day and one hour,
                            // that is 25 hours.
                            if (_Stopwatch == null || _Stopwatch.Elapsed >= new TimeSpan(1, 1, 0, 0))
                            {
                                try
                                {
                                    _ReportSender.SendReportIfNeed();
                                }
                                catch (Exception ex)
                                {
                                    L.Exception(ex, "Exception in SendReportIfNeed. Waiting for the next opportunity...");
                                }
                                if (_Stopwatch == null)
                                {
                                    _Stopwatch = new Stopwatch();
                                    _Stopwatch.Start();
                                }
                                // Restart zeroes and runs the timer whether or not the send
                                // succeeded, so after a failure the next try also waits the full
                                // 25 hours.
                                _Stopwatch.Restart();
                            }
                            // The one-minute sleep sets the check resolution, so the real gap
                            // between sends lies between 25 hours and 25 hours plus one minute.
                            Thread.Sleep(1000 * 60);
                        }
                    }
                    catch (Exception ex)
                    {
                        L.Exception(ex, "Exception in KadStat thread");
                    }
                    finally
                    {
                        L.Debug("Leave method");
                    }
                });
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception. InitThread failed.");
            }
            finally
            {
                L.Debug("Leave method");
            }
        }
    }
}
