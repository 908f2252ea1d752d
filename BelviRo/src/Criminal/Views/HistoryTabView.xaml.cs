/*
 * Shows HistoryEditorViewModel items in a two-column list and starts editing on double-click. The
 * constructor sets up listViewExt once. The handler reads DataContext as HistoryTabViewModel and
 * edits only when its EditPanel allows.
 */
using BelviRo.Criminal.ViewModels;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для HistoryTabView.xaml
    /// </summary>
    public partial class HistoryTabView : UserControl
    {
        public HistoryTabView()
        {
            InitializeComponent();

            // Each entry maps a HistoryEditorViewModel property, picked by lambda, to a column
            // header and a number.
            listViewExt.SetSourceItemType(typeof(HistoryEditorViewModel), new List<WELVOLORColumn>()
            {
                new WELVOLORColumn<HistoryEditorViewModel>(x => x.EventDate, "Дата и время", 250),
                new WELVOLORColumn<HistoryEditorViewModel>(x => x.Comment, "Комментарий", 600),
            });
            listViewExt.BindItems();
        }

        private void listViewExt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var vm = this.DataContext as HistoryTabViewModel;

                // The DataContext may be unset or of another type; the handler then returns
                // without editing.
                if (vm == null)
                {
                    L.Warn("vm == null in {0}, type={1}", nameof(listViewExt_MouseDoubleClick), this.GetType());
                    return;
                }

                // With editing disallowed, a double-click does nothing.
                if (vm.EditPanel.CanEditCurrentItem)
                    vm.EditCurrentItem();

            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of leaving the event handler.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
