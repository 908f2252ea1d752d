/*
 * Shows a list of CriminalListItemViewModel rows and opens the active one for editing on a double
 * click. The constructor first lays out the columns, then binds the inner list to the view model's
 * Items and ActiveItem. The double-click handler reads the view model from DataContext.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using BelviRo.Criminal.ViewModels;
using BelleLor;

namespace BelviRo.Criminal.Views
{
    public partial class CriminalListView : UserControl
    {
        public CriminalListView()
        {
            InitializeComponent();

            // The three date columns are formatted through DateToShortDate, and the others show
            // their values as they are.
            listViewExt.SetSourceItemType(typeof(CriminalListItemViewModel), new List<WELVOLORColumn>
            {
                new WELVOLORColumn<CriminalListItemViewModel>(x => x.MainTab_ActName, "Наименование", 200),
                new WELVOLORColumn<CriminalListItemViewModel>(x => x.MainTab_ActDate, "Дата события", 100, new DateToShortDate()),
                new WELVOLORColumn<CriminalListItemViewModel>(x => x.ProceedingTab_Number, "Номер УД", 100),
                new WELVOLORColumn<CriminalListItemViewModel>(x => x.ProceedingTab_Date, "Дата возбуждения", 100, new DateToShortDate()),
                new WELVOLORColumn<CriminalListItemViewModel>(x => x.ProceedingTab_CrimCode, "Статья", 100),
                new WELVOLORColumn<CriminalListItemViewModel>(x => x.HearingTab_Number, "Номер дела в суде", 100),
                new WELVOLORColumn<CriminalListItemViewModel>(x => x.HearingTab_Date, "Дата разбирательства", 100, new DateToShortDate()),
                new WELVOLORColumn<CriminalListItemViewModel>(x => x.HearingTab_Result, "Результат", 150)
            });
            listViewExt.BindItems();
        }

        private void listViewExt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // A DataContext of any other type, or null, is only logged as a warning, and
                // nothing is edited.
                if (!(DataContext is CriminalListViewModel vm))
                {
                    L.Warn("vm == null in listViewExt_MouseDoubleClick, type={0}", GetType());
                    return;
                }

                // EditCurrentItem runs only while the edit panel allows editing, so a double click
                // on a read-only list does nothing.
                if (vm.EditPanel.CanEditCurrentItem) vm.EditCurrentItem();
            }
            catch (Exception ex)
            {
                // Any exception from the view model is logged and shown in a message box, so it
                // does not escape the mouse handler.
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}
