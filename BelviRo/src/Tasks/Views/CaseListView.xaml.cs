/*
 * Lets the user pick a case from the list of a CaseListViewModel. SetModel binds the model and
 * refreshes it, a double-click applies the view once a case is selected, and GetResultId reports
 * that case's id.
 */
using System.Windows.Controls;
using System.Windows.Input;
using BelleLor;
using BelviRo.Tasks.ViewModels;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// Picker of the case a task is about; the result is the selected case's id.
    /// </summary>
    public partial class CaseListView : UserControl, IPSKWindow, IPSKViewModelWindow<CaseListViewModel>
    {
        private CaseListViewModel _model;

        public CaseListView()
        {
            InitializeComponent();
        }

        public void Apply()
        {
        }

        /// <summary>
        /// Needs both a model and a selected case; the double-click handler checks this same gate
        /// before applying the view.
        /// </summary>
        public bool IsReadySave => _model != null && _model.SelectedCase != null;

        public long ContentObject { get => -1; set { } }

        public CaseListViewModel Model => _model;

        public void SetModel(ViewModelBase model)
        {
            _model = model as CaseListViewModel;
            DataContext = _model;
            _model.Refresh();
        }

        /// <summary>
        /// With no case selected the result is null rather than an id.
        /// </summary>
        public long? GetResultId()
        {
            return _model.SelectedCase == null ? null : (long?)_model.SelectedCase.Id;
        }

        public void Closed()
        {
        }

        private void list_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (IsReadySave) WELVOLORWindow.ApplyWindow(this);
        }
    }
}
