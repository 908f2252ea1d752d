/*
 * Hosts an IngoingTaskViewModel for editing, saves it through IngoingTaskService on apply, and
 * lets that service close the window via the shared view manager.
 */
using BelviRo.Tasks.Services;
using BelviRo.Tasks.ViewModels;
using BelleLor;
using System.Data.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// Логика взаимодействия для IngoingTaskView.xaml
    /// </summary>
    public partial class IngoingTaskView : UserControl, IPSKWindow, IPSKViewModelWindow<IngoingTaskViewModel>
    {
        private IngoingTaskService _service;
        private IViewManager _viewManager;
        private IngoingTaskViewModel _model;

        public IngoingTaskView()
        {
            InitializeComponent();
            _viewManager = ViewManager.Default;
            // This assignment replaces any earlier callback on the default manager; true applies
            // this window and false cancels it.
            _viewManager.NeedCloseView = (save) => { if (save) WELVOLORWindow.ApplyWindow(this); else WELVOLORWindow.CancelWindow(this); };
            _service = new IngoingTaskService(_viewManager);
        }

        public void Apply()
        {
            _service.Save(_model);
        }

        /// <summary>
        /// Saving is allowed only when the validator accepts this control.
        /// </summary>
        public bool IsReadySave => BelleLor.Validator.IsValid(this);

        public long ContentObject
        {
            // -1 means no model has been set yet.
            get => _model != null ? _model.Id : -1;
            set { }
        }
        public IngoingTaskViewModel Model => _model;

        public void SetModel(ViewModelBase model)
        {
            _model = model as IngoingTaskViewModel;
            DataContext = _model;
        }

        public long? GetResultId()
        {
            // Requires SetModel to have run first.
            return _model.Id;
        }

        public void Closed()
        {
        }
    }
}
