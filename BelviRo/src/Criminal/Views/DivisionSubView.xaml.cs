/*
 * Shows a list of law officers. The constructor defines the list's columns and then binds its
 * items. A double-click asks the DivisionSubViewModel held in DataContext to edit the current
 * item. When DataContext holds another type, the double-click only logs a warning. Any exception
 * raised while editing is logged and shown in a message box, so it never leaves the event handler.
 */
using System;
using System.Windows.Input;
using System.Windows.Controls;

using BelviRo.Criminal.ViewModels;
using BelleLor;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для DivisionSubView.xaml
    /// </summary>
    public partial class DivisionSubView : UserControl
    {
        public DivisionSubView()
        {
            InitializeComponent();

            // Each column pairs a LawOfficerItemViewModel property selector with a header and a
            // width of 100. The division column reads Title through the officer's Division.
            listOfficers.SetSourceItemType(typeof(LawOfficerItemViewModel), new System.Collections.Generic.List<WELVOLORColumn>()
            {
                new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Name, "Имя", 100),
                new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Patronymic, "Отчество", 100),
                new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Surname, "Фамилия", 100),
                new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Division.Title, "Подразделение", 100),
                new WELVOLORColumn<LawOfficerItemViewModel>(x => x.MobilePhone, "Мобильный телефон", 100),
                new WELVOLORColumn<LawOfficerItemViewModel>(x => x.WorkPhone, "Рабочий телефон", 100),
                new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Email, "E-mail", 100)
            });
            listOfficers.BindItems();
        }

        private void Items_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try 
            {
                var vm = this.DataContext as DivisionSubViewModel;
                if (vm == null) { L.Warn("vm == null in listViewExt_MouseDoubleClick, type={0}", this.GetType()); return; }
                // Editing starts only when the edit panel allows editing the current item, so
                // otherwise the double-click does nothing.
                if (vm.EditPanel.CanEditCurrentItem) vm.EditCurrentItem();
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                WELVOLORMessageBox.ShowException(exception);
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }
    }
}
