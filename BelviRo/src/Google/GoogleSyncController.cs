/*
 * Runs background synchronization of application entries with Google Calendar on a timer.
 * StartWork stores the login, calendar and interval and starts a worker thread that calls
 * SyncCalendarData, then waits up to the interval, waking early when _NeedSync is set. Each pass
 * asks the host for entries through the sync callback and pushes them with
 * GoogleCalendarClient.SyncEntries. It then hands the same list, now carrying server Ids and sync
 * times, to the update callback. The outcome is reported through SyncMessage, SyncMessageLevel and
 * LastSyncDateTime, which raise PropertyChanged on the worker thread.
 */
using Google.GoogleCalendar;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Google
{
    public class GoogleSyncController : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the entries to push; returning null ends the pass with a warning message.
        /// </summary>
        private System.Func<System.Collections.Generic.List<Google.GoogleCalendar.IGoogleCalendarEntry>> _OnSyncCallBack;
        private System.Action<bool> _OnSyncStateChanged;
        /// <summary>
        /// Receives the list after SyncEntries has filled in Ids and SyncDateTime.
        /// </summary>
        private System.Action<System.Collections.Generic.List<Google.GoogleCalendar.IGoogleCalendarEntry>> _OnUpdateCallback;
        private System.Nullable<System.DateTime> _LastSyncDateTime;
        private string _SyncMessage;
        private Google.GoogleSyncController.MessageLevel _SyncMessageLevel;
        private System.TimeSpan _SyncTimeOut;
        /// <summary>
        /// Shared by all instances; StartWork returns early once it is set, so later calls start no
        /// second worker.
        /// </summary>
        private static System.Threading.Thread _Thread;
        private bool _IsSyncEnabled;
        private string _Login;
        /// <summary>
        /// Set by IsSyncEnabled changes, ChangeAuthData and ImmediatelySync; the worker checks it
        /// once a second to cut its wait short, then clears it.
        /// </summary>
        private bool _NeedSync;
        private string _Calendar;

        public enum MessageLevel : int
        {
            NA = 0,
            Error = 1,
            Info = 2,
            Warning = 3,
        }

        /// <summary>
        /// The two data callbacks are required, while the state callback is optional and is skipped
        /// when null.
        /// </summary>
        public GoogleSyncController(System.Func<System.Collections.Generic.List<Google.GoogleCalendar.IGoogleCalendarEntry>> onSyncCallBack, System.Action<System.Collections.Generic.List<Google.GoogleCalendar.IGoogleCalendarEntry>> onUpdateCallback, System.Action<bool> onSyncStateChanged = null)
        {
            if (onSyncCallBack == null) throw new System.ArgumentNullException("syncCallBack");
            if (onUpdateCallback == null) throw new System.ArgumentNullException("onUpdateCallback");
            _OnSyncCallBack = onSyncCallBack;
            _OnSyncStateChanged = onSyncStateChanged;
            _OnUpdateCallback = onUpdateCallback;
        }
        public System.Nullable<System.DateTime> LastSyncDateTime
        {
            get { return _LastSyncDateTime; }
            private set
            {
                if (_LastSyncDateTime != value)
                {
                    _LastSyncDateTime = value;
                    OnPropertyChanged("LastSyncDateTime");
                }
            }
        }
        public string SyncMessage
        {
            get { return _SyncMessage; }
            private set
            {
                if (_SyncMessage != value)
                {
                    _SyncMessage = value;
                    OnPropertyChanged("SyncMessage");
                }
            }
        }
        public Google.GoogleSyncController.MessageLevel SyncMessageLevel
        {
            get { return _SyncMessageLevel; }
            private set
            {
                if (value != _SyncMessageLevel)
                {
                    _SyncMessageLevel = value;
                    OnPropertyChanged("SyncMessageLevel");
                }
            }
        }
        public bool IsSyncEnabled
        {
            get { return _IsSyncEnabled; }
            set
            {
                if (value != _IsSyncEnabled)
                {
                    _IsSyncEnabled = value;
                    OnPropertyChanged("IsSyncEnabled");
                    // Wakes the worker within about a second, so a pass runs with the new setting
                    // rather than at the end of the interval.
                    _NeedSync = true;
                }
            }
        }
        private void ChangeSyncState(bool state)
        {
            if (_OnSyncStateChanged != null) _OnSyncStateChanged.Invoke(state);
        }
        public void ChangeAuthData(string login)
        {
            _Login = login;
            _NeedSync = true;
        }
        /// <summary>
        /// Sets no wake flag, so the new calendar is used from the next pass.
        /// </summary>
        public void ChangeCalendar(string calendar)
        {
            _Calendar = calendar;
        }
        public void StartWork(string login, bool isSyncEnabled, string calendar, int minutes = 5)
        {
            try
            {
                // Below the Maximal edition no worker is started at all.
                if (!BelviRo.ProductEditions.IsCurrentEditionSatisfy(BelviRo.ProductEditions.ProductEdition.Maximal)) return;
                if (GoogleSyncController._Thread != null) return;
                _Login = login;
                // Example: the default of 5 minutes gives up to 300 one-second sleeps between
                // passes.
                _SyncTimeOut = System.TimeSpan.FromMinutes(minutes);
                _IsSyncEnabled = isSyncEnabled;
                _Calendar = calendar;
                GoogleSyncController._Thread = new System.Threading.Thread(() =>
                {
                    // Never exits; SyncCalendarData catches its own errors, so a failed pass does
                    // not stop the loop.
                    while (true)
                    {
                        SyncCalendarData();
                        System.TimeSpan wait = default(System.TimeSpan);
                        while (wait < _SyncTimeOut)
                        {
                            System.TimeSpan time = System.TimeSpan.FromSeconds(1);
                            Thread.Sleep(time);
                            wait = wait.Add(time);
                            if (_NeedSync)
                            {
                                _NeedSync = false;
                                break;
                            }
                        }
                    }
                });
                // Background, so the endless loop does not hold the process open on exit.
                GoogleSyncController._Thread.IsBackground = true;
                GoogleSyncController._Thread.Priority = System.Threading.ThreadPriority.BelowNormal;
                GoogleSyncController._Thread.Start();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void SyncCalendarData()
        {
            try
            {
                try
                {
                    // On an unsatisfied edition this returns before the state callback gets true,
                    // yet the finally block still reports false.
                    if (!BelviRo.ProductEditions.IsCurrentEditionSatisfy(BelviRo.ProductEditions.ProductEdition.Maximal)) return;
                    ChangeSyncState(true);
                    if (IsSyncEnabled)
                    {
                        Google.GoogleCalendar.IGoogleCalendarClient client = null;
                        // A new client is built for each pass from the current login and the
                        // embedded secret resource.
                        client = Google.GoogleCalendar.GoogleCalendarClient.Create(
                              _Login,
                              BelviRo.Properties.Resources.google_secret
                        );
                        var needToSync = _OnSyncCallBack.Invoke();
                        if (needToSync == null)
                        {
                            SyncMessageLevel = Google.GoogleSyncController.MessageLevel.Warning;
                            SyncMessage = BelviRo.Properties.Resources.SyncEntriesIsNull;
                            return;
                        }
                        // LastSyncDateTime and the success message are set only when SyncEntries
                        // and the update callback both return normally.
                        client.SyncEntries(needToSync, _Calendar);
                        _OnUpdateCallback.Invoke(needToSync);
                        LastSyncDateTime = System.DateTime.Now;
                        SyncMessageLevel = Google.GoogleSyncController.MessageLevel.Info;
                        SyncMessage = BelviRo.Properties.Resources.SyncSuccess;
                    }
                    else
                    {
                        SyncMessage = BelviRo.Properties.Resources.SyncDisabledMessage;
                        SyncMessageLevel = Google.GoogleSyncController.MessageLevel.Info;
                    }
                }
                catch (Google.GoogleApiException ex)
                {
                    // API errors show the HTTP status code, message and help link through the
                    // resource format string.
                    var msg = string.Format(BelviRo.Properties.Resources.GoogleExceptionDescription, (int)ex.HttpStatusCode, ex.Message, ex.HelpLink);
                    SyncMessage = msg;
                    SyncMessageLevel = Google.GoogleSyncController.MessageLevel.Error;
                }
                catch (AggregateException ex)
                {
                    // SyncEntries rethrows batch task failures as AggregateException; all inner
                    // messages are joined with "; ", and each assignment raises PropertyChanged.
                    SyncMessage = ex.Message + ": ";
                    ex.InnerExceptions.ToList().ForEach(e => SyncMessage += e.Message + "; ");
                    SyncMessageLevel = Google.GoogleSyncController.MessageLevel.Error;
                }
                catch (Exception ex)
                {
                    // All other failures, including the user-facing exceptions from SyncEntries,
                    // show their message, and nothing propagates to the worker loop.
                    SyncMessage = ex.Message;
                    SyncMessageLevel = Google.GoogleSyncController.MessageLevel.Error;
                }
            }
            finally
            {
                ChangeSyncState(false);
            }
        }
        #region property changed

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// Wakes the worker to start a new pass within about a second.
        /// </summary>
        internal void ImmediatelySync()
        {
            _NeedSync = true;
        }
        #endregion
    }
}
