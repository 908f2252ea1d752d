/*
 * Backs a login dialog. The view pushes the PasswordBox content in through PasswordChanged, and a
 * validation rule requires a non-blank Login. OnApply reads one user record and sets Authenticated
 * from a case-insensitive, trimmed login match plus CheckPassword. CheckPassword compares a salted
 * hash when either hash field is present and the plain stored password otherwise. A wrong pair
 * shows a message box; database errors are logged and shown, leaving Authenticated unchanged.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelviRo.Validation;
using TelraDor;
using WELVOLOR.Core;
using BelleLor;

namespace BelviRo.ViewModels
{
	public class LoginViewModel : ValidatingScreen, IDialogWindowContent, IHaveWindowSettings, IHaveDialogWindowSettings
	{
		public LoginViewModel()
		{
			DisplayName = "Авторизация";

			Password = "";

			AddValidationRule(() => Login).Condition(() => string.IsNullOrWhiteSpace(Login)).Message("Необходимо ввести имя учётной записи");
		}

		string _Login;
		public string Login
		{
			get { return _Login; }
			set
			{
				// Null is stored as an empty string.
				if (value == null)
					value = "";
				_Login = value;
				NotifyOfPropertyChange(() => Login);
			}
		}

		string _Password;
		public string Password
		{
			get { return _Password; }
			set
			{
				if (value == null)
					value = "";
				_Password = value;
				NotifyOfPropertyChange(() => Password);
			}
		}

		public void PasswordChanged(PasswordBox passwordBox)
		{
			// A null box is ignored and Password keeps its previous value.
			if (passwordBox == null)
				return;
			Password = passwordBox.Password;
		}

		string _TopTextMessage;
	
		public string TopTextMessage
		{
			get { return _TopTextMessage; }
			set
			{
				_TopTextMessage = value;
				NotifyOfPropertyChange(() => TopTextMessage);
				NotifyOfPropertyChange(() => TopTextMessageVisibility);
			}
		}

		public Visibility TopTextMessageVisibility
		{
			get { return string.IsNullOrWhiteSpace(TopTextMessage) ? Visibility.Collapsed : Visibility.Visible; }
		}




		bool _Authenticated;

		public bool Authenticated
		{
			get { return _Authenticated; }
			set { _Authenticated = value; NotifyOfPropertyChange(() => Authenticated); }
		}

		public void OnApply()
		{
			L.Debug("");
			L.Debug("Enter method:}");


			try
			{
				using (var db = new VeltatecDataContext(BelleLor.DbSettingsCtrl.ConnectionString))
				{
					LoginAndPassword user = null;
					// Only the non-removed row with ID 1 is queried, so that single account is the
					// only one that can log in.
					var items = db.T_USERs.Where(x => x.IsRemoved == null && x.ID == 1);
					try
					{
						user = items.Select(x =>
							new LoginAndPassword()
							{
								Login = x.LOGIN,
								PasswordHash = x.PasswordHash,
								PasswordSalt = x.PasswordSalt,
								LegacyPassword = x.PASSWORD
							}).FirstOrDefault();
					}
					catch 
					{
						// If projecting the hash and salt columns throws, the query is retried
						// with only the login and legacy password. Hash and salt then stay null,
						// so CheckPassword falls back to the legacy comparison.
						user = items.Select(x =>
							new LoginAndPassword()
							{
								Login = x.LOGIN,
								LegacyPassword = x.PASSWORD
							}).FirstOrDefault();
					}
					
					
					
					if (user != null)
					{
						// Both sides are trimmed and lower-cased, so " Admin " matches a stored
						// "admin".
						Authenticated = this.Login.Trim().ToLower() == user.Login.Trim().ToLower() && CheckPassword(Password, user.PasswordHash, user.PasswordSalt,user.LegacyPassword);
						if (!Authenticated)
						{
							WELVOLORMessageBox.Show("Введена некорректная пара логин/пароль", "Авторизация", MessageBoxButton.OK, MessageBoxImage.Exclamation);
						}
					}
					else
					{
						// A missing user row fails silently, without a message box.
						Authenticated = false;
					}
				}
			}
			catch (Exception exc)
			{
				L.Exception(exc, "General exception");
				WELVOLORMessageBox.ShowException(exc);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		public WindowSettings WindowSettings
		{
			get { return new WindowSettings { SizeToContent = System.Windows.SizeToContent.WidthAndHeight }; }
		}

		public DialogWindowSettings DialogWindowSettings
		{
			get { return new DialogWindowSettings { HideApplyButton = true }; }
		}

		/// <summary>
		/// Holds the projected user columns; the hash and salt stay null when the fallback query is
		/// used.
		/// </summary>
		class LoginAndPassword
		{
			public string Login { get; set; }
			public string PasswordHash { get; set; }
			public string PasswordSalt { get; set; }
			public string LegacyPassword { get; set; }
		}

		public static bool CheckPassword(string password, string passwordHash, string passwordSalt, string legacyPassword)
		{
			if (legacyPassword == null)
				legacyPassword = "";

			// The legacy password is used only when both hash and salt are blank; the stored value
			// is trimmed but the input is not.
			if (String.IsNullOrWhiteSpace(passwordHash) && String.IsNullOrWhiteSpace(passwordSalt))
			{
				return password == legacyPassword.Trim();
			}
			// The salt is appended to the password before hashing. For example, "abc" with salt
			// "s1" hashes "abcs1", and the result must equal the stored hash exactly.
			return (password + passwordSalt).GetHashString() == passwordHash;
		}
	}
}
