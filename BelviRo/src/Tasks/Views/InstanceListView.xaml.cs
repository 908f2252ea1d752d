/*
 * Lets the user pick an instance from the list of an InstanceListViewModel. SetModel binds the
 * model and refreshes it, a double-click applies the view only when an instance is selected, and
 * GetResultId returns that instance's id.
 */
using System.Windows.Controls;
using System.Windows.Input;
using BelleLor;
using BelviRo.Tasks.ViewModels;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// Picker of an instance of the task's case; the result is the selected instance's id.
    /// </summary>
    public partial class InstanceListView : UserControl, IPSKWindow, IPSKViewModelWindow<InstanceListViewModel>
    {
        private InstanceListViewModel _model;

        public InstanceListView()
        {
            InitializeComponent();
        }

        public void Apply()
        {
        }

        /// <summary>
        /// True only with a model and a selected instance; a double-click on an empty selection
        /// therefore does nothing.
        /// </summary>
        public bool IsReadySave => _model != null && _model.SelectedInstance != null;

        public long ContentObject { get => -1; set { } }

        public InstanceListViewModel Model => _model;

        public void SetModel(ViewModelBase model)
        {
            _model = model as InstanceListViewModel;
            DataContext = _model;
            _model.Refresh();
        }

        public long? GetResultId()
        {
            // Null when no instance is selected, otherwise the selected instance's Id.
            return _model.SelectedInstance == null ? null : (long?)_model.SelectedInstance.Id;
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
