/*
 * Code-behind for a law officer list: the constructor defines the list control's columns over
 * LawOfficerItemViewModel and binds its items, and a double-click closes the owning view model
 * with a true result when its edit panel allows editing the current item.
 */
namespace BelviRo.Criminal.Views
{
	using BelviRo.Criminal.ViewModels;
	using BelleLor;
	using System;
	using System.Collections.Generic;
	using System.Windows.Controls;
	using System.Windows.Input;
	/// <summary>
	/// Логика взаимодействия для LawOfficerListView.xaml
	/// </summary>
	public partial class LawOfficerListView : UserControl
	{
		public LawOfficerListView()
		{
			InitializeComponent();
			// Seven columns, each 100 wide; the Division column reads Division.Title.
			listViewExt.SetSourceItemType(typeof(LawOfficerItemViewModel), new List<WELVOLORColumn>
			{
				new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Name, "Имя", 100),
				new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Patronymic, "Отчество", 100),
				new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Surname, "Фамилия", 100),
				new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Division.Title, "Подразделение", 100),
				new WELVOLORColumn<LawOfficerItemViewModel>(x => x.MobilePhone, "Мобильный телефон", 100),
				new WELVOLORColumn<LawOfficerItemViewModel>(x => x.WorkPhone, "Рабочий телефон", 100),
				new WELVOLORColumn<LawOfficerItemViewModel>(x => x.Email, "E-mail", 100),
			});
			listViewExt.BindItems();
		}

		
		private void listViewExt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			L.Debug();
			L.Debug("Enter method:");
			try
			{
				var vm = DataContext as LawOfficerListViewModel;
				// If the DataContext is not a LawOfficerListViewModel, the click only logs a
				// warning with this view's type.
				if (vm == null) { L.Warn("vm == null in listViewExt_MouseDoubleClick, type={0}", GetType()); return; }
				if (vm.EditPanel.CanEditCurrentItem)
					vm.TryClose(true);
			}
			catch (Exception ex)
			{
				// Any exception is logged and shown to the user instead of propagating out of the
				// event handler.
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
