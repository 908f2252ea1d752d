/*
 * Sets up the contracts list and turns a double-click on it into an edit request. The constructor
 * declares the list's item type and four columns, then binds the items. The double-click handler
 * reads a ContractsViewModel from DataContext and calls EditCurrentItem only when its edit panel
 * reports that the current item can be edited.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelviRo.Criminal.ViewModels;
using BelleLor;

namespace BelviRo.Criminal.Views
{
    public partial class ContractsView : UserControl
    {
        public ContractsView()
        {
            InitializeComponent();

            // The columns are declared before BindItems runs. Each column is 100 wide, and the
            // date column also gets a DateToShortDate instance.
            listContractual.SetSourceItemType(typeof(ContractsEditorViewModel),
                new List<WELVOLORColumn> {

                    new WELVOLORColumn<ContractsEditorViewModel>(x=>x.ContractDate, "Дата заключения договора", 100, new DateToShortDate()),
                    new WELVOLORColumn<ContractsEditorViewModel>(x=>x.ContractKind, "Тип договора", 100),
                    new WELVOLORColumn<ContractsEditorViewModel>(x=>x.ContractNumber, "Номер договора", 100),
                    new WELVOLORColumn<ContractsEditorViewModel>(x=>x.ContractSum, "Сумма договора", 100)
                }
            );
            listContractual.BindItems();
        }

        private void listContractual_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            
            try
            {
                // A null DataContext, or one of any other type, ends the handler with a warning
                // instead of an exception.
                if (!(DataContext is ContractsViewModel vm))
                {
                    L.Warn("vm == null in listViewExt_MouseDoubleClick, type={0}", GetType());
                    return;
                }

                if (vm.EditPanel.CanEditCurrentItem) vm.EditCurrentItem();
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and do not escape the event handler.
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
