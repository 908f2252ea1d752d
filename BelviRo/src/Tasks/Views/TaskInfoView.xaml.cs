using System.Windows;
using System.Windows.Controls;
using BelviRo.Tasks.ViewModels;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// The task message panel: a button with the count of tasks that need attention, which
    /// opens the lists of overdue, soon-due and unsent tasks and of new notices. Placed in a
    /// window it makes its model and starts the model's monitoring once.
    /// </summary>
    public partial class TaskInfoView : UserControl
    {
        private TaskInfoViewModel _model;

        public TaskInfoView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                if (_model != null) return;
                _model = new TaskInfoViewModel(ViewManager.Default, Dispatcher);
                DataContext = _model;
                _model.StartMonitoring();
            };
        }

        public TaskInfoViewModel Model => _model;

        private void buttonInfo_Checked(object sender, RoutedEventArgs e)
        {
            _model.RefreshLists();
        }
    }
}
