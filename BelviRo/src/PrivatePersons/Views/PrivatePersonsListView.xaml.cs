/*
 * Code-behind for a grid of private persons whose DataContext is a PrivatePersonsListViewModel. It
 * saves a row after each cell edit, and it hands a double-click on the organization text to that
 * row's item view model. When the grid is scrolled to its last row, it asks the list view model
 * for the next page. The double-click and scroll handlers log any exception and show it in a
 * message box instead of letting it propagate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelviRo.PrivatePersons.ViewModels;
using WELVOLOR.Core;
using BelleLor;

namespace BelviRo.PrivatePersons.Views
{
    public partial class PrivatePersonsListView : UserControl
    {
        public PrivatePersonsListView()
        {
            InitializeComponent();
        }

        private void gridPrivatePersons_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var viewModel = DataContext as PrivatePersonsListViewModel;

            // Every finished cell edit saves its row. This handler fires before the edited value
            // is committed to the item, so the save is queued to run after the commit. It does
            // not check whether the edit was cancelled.
            var item = e.EditingElement.DataContext as PrivatePersonListItemViewModel;
            Dispatcher.BeginInvoke(new Action(() => viewModel.Save(item)), System.Windows.Threading.DispatcherPriority.Background);
        }

        private void textOrganization_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // OriginalSource is the element actually clicked, and it inherits the row's
                // DataContext. A click whose context is not a row item returns without doing
                // anything.
                var viewItem = (e.OriginalSource as FrameworkElement).DataContext as PrivatePersonListItemViewModel;
                if (viewItem == null) return;

                viewItem.SelectOrganization();

            }
            catch (System.Exception ex)
            {
                L.Exception(ex, "General exception", "");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void gridPrivatePersons_ScrollChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                var viewModel = DataContext as PrivatePersonsListViewModel;
                // Scroll events can arrive before the DataContext is set, and they are ignored
                // then.
                if (viewModel == null) return;

                var eArgs = e as System.Windows.Controls.ScrollChangedEventArgs;
                if (eArgs == null) return;

                // The test treats offset and viewport height as row counts. With 50 loaded items,
                // a 20-row viewport and an offset of 30, 30 + 20 == 50, so the last row is visible
                // and another page is requested. The Count check stops an empty grid (0 + 0 == 0)
                // from requesting pages.
                if (viewModel.Items.Count != 0 && eArgs.VerticalOffset + eArgs.ViewportHeight == viewModel.Items.Count)
                {
                    viewModel.LoadNextPage();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception", "");
                WELVOLORMessageBox.ShowException(ex);
            }
        }
    }
}
