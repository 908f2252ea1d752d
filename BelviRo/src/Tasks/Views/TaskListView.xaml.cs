/*
 * Shows the outgoing, ingoing and archived task lists of one TaskListViewModel. SetModel binds the
 * model and loads all three lists. Loaded and Unloaded switch the model's periodic refresh on and
 * off. A double-click on a list runs the matching model command if that command can run.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using BelleLor;
using BelviRo.Tasks.ViewModels;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// The task screen: outgoing, ingoing and archived tasks. Placed in a window it makes its own
    /// model; the lists are loaded when it is shown and reloaded by the model's timer while it
    /// stays shown.
    /// </summary>
    public partial class TaskListView : UserControl, IPSKWindow, IPSKViewModelWindow<TaskListViewModel>
    {
        private TaskListViewModel _model;

        public TaskListView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                // The model is made only on the first load, so showing the view again reuses it
                // and only turns refreshing back on.
                if (_model == null) SetModel(new TaskListViewModel(ViewManager.Default));
                _model.Refreshing(true);
            };
            Unloaded += (s, e) => { if (_model != null) _model.Refreshing(false); };
        }

        public void Apply()
        {
        }

        public bool IsReadySave => true;

        public long ContentObject { get => -1; set { } }

        public TaskListViewModel Model => _model;

        public void SetModel(ViewModelBase model)
        {
            _model = model as TaskListViewModel;
            DataContext = _model;
            // The lists load in the order shown; if one throws, the lists after it stay unloaded
            // and the error goes to ShowException.
            try
            {
                _model.OutgoingTaskListRefresh();
                _model.IngoingTaskListRefresh();
                _model.ArchiveTaskListRefresh();
            }
            catch (Exception ex)
            {
                ViewManager.Default.ShowException(_model, ex);
            }
        }

        public long? GetResultId()
        {
            return null;
        }

        public void Closed()
        {
            _model.Refreshing(false);
        }

        /// <summary>
        /// Runs the command with a null parameter only when CanExecute allows it, so a double-click
        /// with nothing to act on is ignored.
        /// </summary>
        private static void Execute(CommandHandler command)
        {
            if (command.CanExecute(null)) command.Execute(null);
        }

        private void listOutgoing_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Execute(_model.ChangeOutgoingTaskCommand);
        }

        private void listIngoing_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Execute(_model.ChangeIngoingTaskCommand);
        }

        private void listArchive_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Execute(_model.ViewArchiveTaskCommand);
        }
    }
}
