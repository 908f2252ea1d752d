/*
 * Sets up the divisions list and handles double-clicks on it. The constructor declares three
 * columns of DivisionListItemViewModel for title, address and comment, then binds the items. On a
 * double-click, when DataContext is a DivisionListViewModel whose edit panel can edit the current
 * item, the view model's TryClose(true) is called instead of opening an editor.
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
    public partial class DivisionListView : UserControl
    {
        public DivisionListView()
        {
            InitializeComponent();

            // These columns pass only a property and a caption, with no width or converter.
            listViewExt.SetSourceItemType(typeof(DivisionListItemViewModel),
                new List<WELVOLORColumn> {
                    new WELVOLORColumn<DivisionListItemViewModel>(x=>x.Title, "Наименование"),
                    new WELVOLORColumn<DivisionListItemViewModel>(x=>x.Address, "Адрес"),
                    new WELVOLORColumn<DivisionListItemViewModel>(x=>x.Description, "Комментарий")
                }
            );
            listViewExt.BindItems();
        }

        private void listViewExt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            
            try
            {
                if (!(DataContext is DivisionListViewModel vm))
                {
                    L.Warn("vm == null in listViewExt_MouseDoubleClick, type={0}", GetType());
                    return;
                }

                // When editing is not allowed, the double-click does nothing.
                if (vm.EditPanel.CanEditCurrentItem) vm.TryClose(true);
            }
            catch (Exception ex)
            {
                // Any exception is shown through WELVOLORMessageBox rather than propagated from
                // the handler.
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
