using System.Linq;
using System.Windows.Controls;
using BelleLor;
using BelviRo.Tasks.Services;
using BelviRo.Tasks.ViewModels;
using TelraDor;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// Editor of an outgoing task, hosted by the view manager; OK saves the task.
    /// </summary>
    public partial class OutgoingTaskView : UserControl, IPSKWindow, IPSKViewModelWindow<OutgoingTaskViewModel>
    {
        private OutgoingTaskService _service;
        private IViewManager _viewManager;
        private OutgoingTaskViewModel _model;

        public OutgoingTaskView()
        {
            InitializeComponent();
            _viewManager = ViewManager.Default;
            // Lets the task's commands close this view: true applies it, false cancels it.
            _viewManager.NeedCloseView = (save) => { if (save) WELVOLORWindow.ApplyWindow(this); else WELVOLORWindow.CancelWindow(this); };
            _service = new OutgoingTaskService(_viewManager);
            using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                comboPriority.ItemsSource = dc.T_TASK_OUTGOING_PRIORITies.OrderBy(x => x.ID).ToList();
        }

        public void Apply()
        {
            _service.Save(_model);
        }

        /// <summary>
        /// A cancelled or archived task is only viewed.
        /// </summary>
        public bool IsReadySave => _model != null && !_model.IsReadOnly;

        public long ContentObject
        {
            get => _model != null ? _model.Id : -1;
            set { }
        }

        public OutgoingTaskViewModel Model => _model;

        public void SetModel(ViewModelBase model)
        {
            _model = model as OutgoingTaskViewModel;
            comboPriority.IsEnabled = !_model.IsReadOnly;
            DataContext = _model;
        }

        public long? GetResultId()
        {
            return _model.IsNew ? (long?)null : _model.Id;
        }

        public void Closed()
        {
        }
    }
}
