/*
 * Loads the court-session chronology entries of one case, optionally narrowed to a single
 * instance, and exposes them newest first for a list with a selected entry. The constructor only
 * stores the filter values, so Chronologies stays null until Refresh is called. Each Refresh
 * queries the database, replaces the whole list and raises change notification. Errors are logged
 * and shown to the user instead of being thrown.
 */
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviRo.Tasks.ViewModels
{
    public class ChronologyListViewModel :
        ViewModelBase<ChronologyListViewModel>
    {

        public ChronologyListViewModel(IViewManager viewManager, long caseId, string caseName, long? instanceId = null)
        {
            _viewManager = viewManager;
            _caseId = caseId;
            _caseName = caseName;
            _instanceId = instanceId;
        }
        private IViewManager _viewManager;
        private long _caseId;
        private long? _instanceId;
        private string _caseName;
        public IEnumerable<ChronologyElement> Chronologies { get; private set; }
        public void Refresh()
        {
            L.Debug(); L.Debug("Enter method");
            try
            {
                using (var dc = new TelraDor.VeltatecDataContext(BelleLor.DbSettingsCtrl.ConnectionString))
                {
                    // Drops entries flagged as removed and keeps only those whose instance belongs
                    // to the case, matching the instance's ACT against _caseId.
                    var q = dc.T_COURT_SESSION_CHRONOLOGies.Where(x => !x.IsRemoved).Where(x => x.T_INSTANCE.ACT == _caseId);
                    // With an instance id the list is restricted to that instance; without one,
                    // entries from every instance of the case are shown.
                    if (this._instanceId.HasValue)
                        q = q.Where(x => x.INSTANCE == _instanceId);
                    // ToList runs the query while the data context is still open; deferred
                    // enumeration after the using block would hit a disposed context.
                    this.Chronologies = q.OrderByDescending(x => x.DT_DATE).Select(x => new ChronologyElement(x.ID)
                    {
                        DateTime = x.DT_DATE,
                        Comment = x.Comment,
                        Result = x.T_COURT_SESSION_RESULT.NAME,
                        InstanceName = x.T_INSTANCE_TYPE.NAME,
                        CourtName = x.T_INSTANCE.T_COURT.TITLE,
                    }).ToList();
                    // Required because Chronologies has a plain private setter that raises nothing
                    // by itself.
                    this.OnPropertyChanged(x => x.Chronologies);
                }
            }
            catch (Exception e)
            {
                // On failure Chronologies keeps whatever list it held before this call.
                L.Exception(e, "General exception");
                _viewManager.ShowException(this, e);

            }
            finally
            {
                L.Debug("Leave method"); L.Debug();
            }
        }

        public override string Title
        {
            get { return String.Format("Список событий ({0})", _caseName); }
            set { }
        }

        ChronologyElement _SelectedChronology;
        public ChronologyElement SelectedChronology
        {
            get { return _SelectedChronology; }
            set
            {
                _SelectedChronology = value;
                this.OnPropertyChanged(x => x.SelectedChronology);
            }
        }

        public class ChronologyElement : ViewModelBaseObject<ChronologyElement>
        {

            public ChronologyElement(long id)
                : base(id)
            {

            }
            DateTime? _dateTime;
            public DateTime? DateTime { get { return _dateTime; } set { _dateTime = value; } }
            string _result;
            public string Result { get { return _result; } set { _result = value; } }
            string _instanceName;
            public string InstanceName { get { return _instanceName; } set { _instanceName = value; } }
            string _court;
            public string CourtName { get { return _court; } set { _court = value; } }
            string _comment;
            public string Comment { get { return _comment; } set { _comment = value; } }

            public override string Title
            {
                // The row title is the session result name.
                get { return this.Result; }
                set { }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }
        }
    }
}
