/*
 * Edits one user account, which is loaded by its ID through ContentObject. The ContentObject
 * setter either loads the T_USER row or creates a new one, fills the account-type combo, and binds
 * the entity as the control's DataContext. ContentObject must be set before Verify or Apply runs,
 * because both read m_Object. Verify checks that the login is unique and checks the password
 * rules. Apply salts and hashes any newly typed password, inserts a new row, submits, and then
 * saves the calendar settings and rights under the resulting user ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using TelraDor;
using BelleLor;
using System.Diagnostics;

namespace BelviRo
{
	/// <summary>
	/// Interaction logic for UserEditor.xaml
	/// </summary>
	public partial class UserEditor : UserControl, IPSKWindow, IPSKVerifyWindow
	{
		/// <summary>
		/// Each editor has its own data context, so its pending changes are kept apart from the
		/// list control's context.
		/// </summary>
		VeltatecDataContext m_DataContext = new VeltatecDataContext( WELVOLORSettings.Default.DbSettings.ConnectionString );
		public VeltatecDataContext VeltatecDataContext
		{
			get
			{
				return m_DataContext;
			}
			set
			{
				// Setting the ContentObject again reloads the current user by ID, so the entity
				// being edited belongs to the newly assigned context.
				m_DataContext = value;
				if( m_Object != null )
					ContentObject = m_Object.ID;
			}
		}
		private T_USER m_Object = null;
		private bool IsNew = false;

		public UserEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The password boxes are enabled only when the Internal account type (ID 2) is selected.
		/// </summary>
		private void comboAccountType_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
			if( comboAccountType.SelectedItem == null ) return;
			// internal's fields enabling
			if( ( comboAccountType.SelectedItem as T_USER_TYPE ).ID == (long)UsersCtrl.AccountType.Internal )
			{
				textPassword.IsEnabled = true;
				textPasswordRepeat.IsEnabled = true;
			}
			else
			{
				textPassword.IsEnabled = false;
				textPasswordRepeat.IsEnabled = false;
			}
		}

		public void Apply()
		{
			// An empty password box leaves the stored hash as it is. A typed password clears
			// PASSWORD and stores a fresh 12-character salt with the hash of password plus salt.
			if( !string.IsNullOrEmpty( textPassword.Password ) )
			{
				m_Object.PASSWORD = "";
				m_Object.PasswordSalt = WELVOLOR.Core.Strings.GetRandomString( 12, true );
				m_Object.PasswordHash = WELVOLOR.Core.StringExtensions.GetHashString( textPassword.Password + m_Object.PasswordSalt );
			}
			m_Object.T_USER_TYPE = comboAccountType.SelectedItem as T_USER_TYPE;
			// ID 0 means the entity has not been stored yet, so it is queued for insert and starts
			// unblocked.
			if( m_Object.ID == 0 )
			{
				m_DataContext.T_USERs.InsertOnSubmit( m_Object );
				m_Object.IsBlocked = false;
			}
			m_DataContext.SubmitChanges();

			// These calls run after SubmitChanges, so a newly inserted user's ID is the one passed
			// to the calendar settings and the rights control.
			googleCalendarSettingsCtrl.Save( m_Object.ID );
			rightsCtrl.UserId = m_Object.ID;
			rightsCtrl.Apply();
		}

		public bool IsReadySave
		{
			get
			{
				// The form is ready only when the bound fields pass validation and both password
				// boxes hold the same text.
				bool result = BelleLor.Validator.IsValid( this );
				result = result && ( textPassword.Password == textPasswordRepeat.Password );
				return result;
			}
		}

		public long ContentObject
		{
			get
			{
				return m_Object != null ? m_Object.ID : 0;
			}
			set
			{
				// User ID 1 never shows the rights tab.
				if( value == 1 )
				{
					tabRights.Visibility = Visibility.Collapsed;
				}
				else
				{
					tabRights.Visibility = Visibility.Visible;
				}
				rightsCtrl.UserId = value;
				var metadata = from me in m_DataContext.T_USERs
							   where me.ID == value
							   select me;
				// An ID with no row, such as -1, produces a fresh user with ReadWrite rights. Its
				// ID stays 0 until Apply inserts it.
				m_Object = metadata.FirstOrDefault();
				if( m_Object == null )
				{
					m_Object = new T_USER();
					m_Object.RIGHTS = (long)UsersCtrl.UserRight.ReadWrite;
					IsNew = true;
				}
				else
				{
					IsNew = false;
				}
				googleCalendarSettingsCtrl.UserId = m_Object.ID;
				List<T_USER_TYPE> userTypeList = m_DataContext.T_USER_TYPEs.ToList();
				comboAccountType.ItemsSource = userTypeList;

				// A stored account keeps its type; a new one starts as the type at index 1, which needs
				// at least two account types in the table.
				comboAccountType.SelectedItem = m_Object.TYPE.HasValue ? userTypeList.FirstOrDefault( x => x.ID == m_Object.TYPE.Value ) : userTypeList[ 1 ];
				// The DataContext is assigned last, so the XAML bindings attach to the entity that
				// was loaded or created above.
				DataContext = m_Object;
			}
		}
		/// <summary>
		/// Show window as dialog
		/// </summary>
		public static bool ShowDialog( out long selectedItem )
		{
			// Passing -1 matches no row, so the dialog always starts a new user.
			UserEditor editor = new UserEditor();
			editor.ContentObject = -1;
			WELVOLORWindow window = new WELVOLORWindow();
			window.SizeToContent = SizeToContent.WidthAndHeight;
			window.ContentGrid.Child = editor;
			window.buttonApply.Visibility = Visibility.Collapsed;
			bool preResult = window.ShowDialog().Value;
			// This is 0 unless Apply stored the new user before the window closed.
			selectedItem = editor.ContentObject;

			return preResult;
		}

		public bool Verify()
		{
			// The login comparison trims and ignores case, so " Admin" collides with "admin".
			// Removed users and this user itself are skipped.
			if( m_DataContext.T_USERs
				.Where( x => ( x.IsRemoved == null || x.IsRemoved == false ) && x.LOGIN.ToLower().Trim() == textLogin.Text.ToLower().Trim() && x.ID != m_Object.ID )
				.FirstOrDefault() != null )
			{
				WELVOLORMessageBox.Show( "Введённое имя пользователя уже используется", "Имя пользователя",
							MessageBoxButton.OK, MessageBoxImage.Warning );
				return false;
			}

			// The password rules apply only to the Internal account type.
			if( ( comboAccountType.SelectedItem is T_USER_TYPE ) && ( comboAccountType.SelectedItem as T_USER_TYPE ).ID == (long)UsersCtrl.AccountType.Internal )
			{
				// An empty password is rejected for a new user, or once the box has been changed,
				// for example typed into and then cleared. An untouched box on a stored user keeps
				// the existing hash.
				if( string.IsNullOrEmpty( textPassword.Password ) && ( m_Object.ID == 0 || _PasswordChanged ) )
				{
					WELVOLORMessageBox.Show( "Пароль учётной записи не должен быть пустым", "Пароль",
						MessageBoxButton.OK, MessageBoxImage.Warning );
					return false;
				}

				if( textPassword.Password != textPasswordRepeat.Password )
				{
					WELVOLORMessageBox.Show( "Пароль должен совпадать с подтверждением", "Пароль",
						MessageBoxButton.OK, MessageBoxImage.Warning );
					return false;
				}
			}

			return true;
		}

		private void buttonSelectEmploee_Click( object sender, RoutedEventArgs e )
		{
			try
			{
				// When no employee is linked, -1 is passed. The dialog overwrites the value
				// through ref with the chosen employee ID.
				long emploeeId = m_Object.T_MINISTRY_EMPLOYEE != null ? m_Object.T_MINISTRY_EMPLOYEE.ID : -1;
				if( ( Dictionary_MinDepartment_List.ShowDialog( ref emploeeId, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES ).Ok ) )
				{
					var del = from d in m_DataContext.T_MINISTRY_EMPLOYEEs where d.ID == emploeeId select d;
					m_Object.T_MINISTRY_EMPLOYEE = del.FirstOrDefault();
				}
			}
			catch( Exception ex )
			{
				L.Exception( ex, "General exception", "" );
				WELVOLORMessageBox.ShowException( ex );
			}
		}

		private void buttonClearEmploee_Click( object sender, RoutedEventArgs e )
		{
			try
			{
				m_Object.T_MINISTRY_EMPLOYEE = null;
			}
			catch( Exception ex )
			{
				L.Exception( ex, "General exception", "" );
				WELVOLORMessageBox.ShowException( ex );
			}
		}

		private void UserControl_Loaded( object sender, RoutedEventArgs e )
		{
			L.Debug( "" );
			L.Debug( "Enter method:" );
			try
			{
				// The ID 1 check runs after the rights-based visibility, so it overrides it.
				AccessControl.ApplyRightOnVisibility( AccessControl.Right.ConfigureAccessControl, tabRights );
				if( m_Object != null && m_Object.ID == 1 )
				{
					tabRights.Visibility = Visibility.Collapsed;
				}

				ProductEditions.ApplyEditionLimits( this );
			}
			catch( Exception ex )
			{
				L.Exception( ex, "General exception", "" );
				// The exception is logged and then rethrown, so the caller still sees it.
				throw;
			}
			finally
			{
				L.Debug( "Leave method" );
				L.Debug( "" );
			}
		}

		/// <summary>
		/// Set by any edit to the password box. Verify uses it to tell an untouched password from a
		/// cleared one.
		/// </summary>
		bool _PasswordChanged = false;
		private void textPassword_PasswordChanged( object sender, RoutedEventArgs e )
		{
			_PasswordChanged = true;
		}
	}
}
