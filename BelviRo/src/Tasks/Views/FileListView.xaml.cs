/*
 * Code-behind for a file list whose double click runs the FileListViewModel's ViewFileCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelviRo.Tasks.ViewModels;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// Логика взаимодействия для FileListView.xaml
    /// </summary>
    public partial class FileListView : UserControl
    {
        public FileListView()
        {
            InitializeComponent();
        }

        private void ListBoxFiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The command runs only if CanExecute allows it, and the DataContext must be a
            // FileListViewModel.
            if ((DataContext as FileListViewModel).ViewFileCommand.CanExecute(null))
                (DataContext as FileListViewModel).ViewFileCommand.Execute(null);
        }
    }
}
