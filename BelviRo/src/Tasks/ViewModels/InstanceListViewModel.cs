/*
 * Lists the court instances of one case that are not marked deleted, for selection in a view. The
 * constructor starts with an empty collection, and Refresh replaces it with fresh rows from the
 * database, optionally reselecting one by id. SetCase changes only the stored case id and name, so
 * the list follows the new case only after the next Refresh.
 */
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BelviRo.Tasks.ViewModels
{
    public class InstanceListViewModel : ViewModelBase<InstanceListViewModel>
    {
        public InstanceListViewModel(IViewManager viewManager, long caseId, string caseName)
        {
            _viewManager = viewManager;
            _caseId = caseId;
            _caseName = caseName;
            this.Instances = new ObservableCollection<InstanceElement>();
        }

        IViewManager _viewManager;

        long _caseId;
        string _caseName;

        /// <summary>
        /// Does not reload; call Refresh afterwards to load the new case's instances.
        /// </summary>
        public void SetCase(long caseId, string caseName)
        {
            _caseId = caseId;
            _caseName = caseName;
        }

        private IEnumerable<InstanceElement> _Instances;
        public IEnumerable<InstanceElement> Instances { get { return _Instances; } private set { this._Instances = value; OnPropertyChanged(x => x.Instances); } }

        InstanceElement _SelectedInstance;
        public InstanceElement SelectedInstance { get { return _SelectedInstance; } set { _SelectedInstance = value; this.OnPropertyChanged(x => x.SelectedInstance); } }

        public void Refresh(long? selectedId = null)
        {
            L.Debug(); L.Debug("Enter method");
            try
            {
                using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    // Instances with no state (StateID null) count as not deleted and stay in the
                    // list.
                    Instances = dc.T_INSTANCEs
                        .Where(x => x.ACT == _caseId && (x.StateID == null || x.StateID != (long)InstanceState.Deleted))
                        .OrderByDescending(x => x.T_COURT_SESSION_CHRONOLOGies.Min(c => c.DT_DATE))
                        .Select(x => new InstanceElement(x.ID) { InstanceType = (InstanceType)x.INSTANCE_TYPE, CourtName = x.T_COURT.TITLE })
                        .ToList();
                    // If no row has that id, the selection becomes null; without an id,
                    // SelectedInstance is left as it was.
                    if (selectedId.HasValue) SelectedInstance = Instances.Where(x => x.Id == selectedId.Value).FirstOrDefault();
                }
            }
            catch (Exception e) //Тотальный перехват всех исключений, что бы отображать их пользователю.
            {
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
            get { return String.Format("Список инстанций ({0})", _caseName); }
            set { }
        }

        public class InstanceElement : ViewModelBaseObject<InstanceElement>
        {

            public InstanceElement(long id)
                : base(id)
            {

            }

            #region Properties
            public string CourtName { get; set; }
            public InstanceType InstanceType { get; set; }
            /// <summary>
            /// The display name is derived from InstanceType on every read by
            /// Common.GetNameInstance.
            /// </summary>
            public string InstanceTypeName { get { return Common.GetNameInstance(InstanceType); } }
            #endregion

            public override string Title
            {
                get { return this.InstanceTypeName; }
                set { }
            }
        }

    }
}
