/*
 * Lists the user accounts that are not removed and opens UserEditor in a modal window to add or
 * edit them. Removal is soft: it sets IsRemoved and unlinks the employee. After each action the
 * list reloads from the database and reselects the affected user by ID. The enums give the numeric
 * IDs that UserEditor compares against, and the two converters turn a type ID or a rights ID into
 * its NAME for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using TelraDor;
using System.Windows.Data;
using System.Globalization;
using BelleLor;
using System.Collections.ObjectModel;

namespace BelviRo
{
	/// <summary>
	/// Interaction logic for UsersCtrl.xaml
	/// </summary>
	public partial class UsersCtrl : UserControl
	{
		/// <summary>
		/// The list's own context is separate from each editor's context. LoadList refreshes it so
		/// that changes saved by an editor appear here.
		/// </summary>
		VeltatecDataContext m_DataContext = new VeltatecDataContext( WELVOLORSettings.Default.DbSettings.ConnectionString );
		private enum ACTION
		{
			ADD,
			EDIT,
			REMOVE,
		}
		/// <summary>
		/// These numeric values are stored in T_USER.RIGHTS.
		/// </summary>
		public enum UserRight
		{
			None = 1,
			Read = 2,
			ReadWrite = 3,
		}
		/// <summary>
		/// These values are compared with T_USER_TYPE.ID.
		/// </summary>
		public enum AccountType
		{
			Internal = 2,
			Domain = 1
		}
		public UsersCtrl()
		{
			InitializeComponent();
		}

		private void buttonEdit_Click( object sender, RoutedEventArgs e )
		{
			Action( ACTION.EDIT );
		}

		private void editPanel_AddClick( object sender, RoutedEventArgs e )
		{
			Action( ACTION.ADD );
		}

		private void editPanel_RemoveClick( object sender, RoutedEventArgs e )
		{
			Action( ACTION.REMOVE );
		}

		/// <summary>
		/// When selectedObject stays null (add, or edit with nothing selected), the editor receives
		/// -1 and opens as a new user.
		/// </summary>
		private void Action( ACTION act )
		{
			WELVOLORWindow window = new WELVOLORWindow();
			T_USER selectedObject = null;
			UserEditor userCtrl = new UserEditor();

			window.SizeToContent = SizeToContent.WidthAndHeight;
			window.ContentGrid.Child = userCtrl;

			switch( act )
			{
				case ACTION.ADD:
					window.Title = "Добавление учётной записи:";
					window.buttonApply.Visibility = Visibility.Collapsed;
					break;
				case ACTION.EDIT:
					selectedObject = listUsers.ListView.SelectedItem as T_USER;
					window.Title = "Редактирование учётной записи:";
					break;
				case ACTION.REMOVE:
					selectedObject = listUsers.ListView.SelectedItem as T_USER;
					if( selectedObject == null )
						return;

					// User ID 1 can never be removed.
					if( selectedObject.ID == 1 )
					{
						WELVOLORMessageBox.Show( "Эта учётная запись не может быть удалена", "Удаление учётной записи",
								MessageBoxButton.OK, MessageBoxImage.Warning );
						return;
					}
					else
					{
						MessageBoxResult msr = WELVOLORMessageBox.Show( "Вы уверены, что хотите удалить учётную запись " + selectedObject.LOGIN.Trim() + "?",
							"Удаление учётной записи", MessageBoxButton.YesNo, MessageBoxImage.Question );
						if( msr == MessageBoxResult.Yes )
						{
							// delete user
							var dataDel = from x in m_DataContext.T_USERs where x.ID == selectedObject.ID select x;
							var deleted = dataDel.FirstOrDefault();
							// If the row no longer exists in the database, it is only dropped from
							// the visible list and no reload happens.
							if( deleted != null )
							{
								deleted.IsRemoved = true;
								deleted.T_MINISTRY_EMPLOYEE = null;
								m_DataContext.SubmitChanges();
							}
							else
							{
								listUsers.ElementCollection.Remove( selectedObject );
								return;
							}
						}
						else
						{
							return;
						}
					}
					break;
			}

			if( selectedObject != null )
				userCtrl.ContentObject = selectedObject.ID;
			else
				userCtrl.ContentObject = -1;
			// Remove skips the dialog but still loads the user into the editor. That gives
			// LoadList an ID, although the removed row is filtered out and stays unselected.
			if( act != ACTION.REMOVE )
				window.ShowDialog();

			// After a cancelled add the editor's ID is still 0, so no row is selected.
			LoadList( userCtrl.ContentObject );
		}

		private void UserControl_IsVisibleChanged( object sender, DependencyPropertyChangedEventArgs e )
		{
			// Each time the control becomes visible, the collection and columns are rebuilt and
			// the list reloads with selectID 0.
			if( !IsVisible ) return;
			listUsers.ElementCollection = new ObservableCollection<object>();
			listUsers.SetSourceItemType( typeof( T_USER ), new List<WELVOLORColumn>() {
				new WELVOLORColumn<T_USER>(x => x.LOGIN, "Логин"),
				new WELVOLORColumn<T_USER>(x => x.T_USER_TYPE, "Тип учётной записи"),
				new WELVOLORColumn<T_USER>(x => x.T_MINISTRY_EMPLOYEE, "Сотрудник"),
			} );
			LoadList( 0 );
		}

		private void LoadList( long selectID )
		{
			listUsers.ElementCollection.Clear();
			// OverwriteCurrentValues replaces cached entity values with the database values, so
			// saves made through another context become visible.
			m_DataContext.Refresh( System.Data.Linq.RefreshMode.OverwriteCurrentValues, m_DataContext.T_USERs );
			var metadata = from m in m_DataContext.T_USERs where ( m.IsRemoved == null || m.IsRemoved == false ) select m;
			foreach( var element in metadata )
			{
				listUsers.ElementCollection.Add( element );
				if( selectID == element.ID ) listUsers.ListView.SelectedItem = element;
			}
		}

		private void listUsers_ElementDoubleClick( object arg1, MouseButtonEventArgs arg2, object arg3 )
		{
			Action( ACTION.EDIT );
		}
	}

	/// <summary>
	/// Each call opens a fresh context, and value must be a boxed long for the cast to succeed. The
	/// converter is one-way, so ConvertBack returns null.
	/// </summary>
	class AccountTypeConverter : IValueConverter
	{
		public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			VeltatecDataContext wDataContext = new VeltatecDataContext( WELVOLORSettings.Default.DbSettings.ConnectionString );
			var data = from type in wDataContext.T_USER_TYPEs where type.ID == (long)value select type;
			return data.FirstOrDefault().NAME;
		}

		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
		{
			return null;
		}
	}

	class UserRightsConverter : IValueConverter
	{
		public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			VeltatecDataContext wDataContext = new VeltatecDataContext( WELVOLORSettings.Default.DbSettings.ConnectionString );
			var data = from right in wDataContext.T_RIGHTs where right.ID == (long)value select right;
			return data.FirstOrDefault().NAME;
		}

		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
		{
			return null;
		}
	}
}
