using global::BelviRo.ViewModels;
using TelraDor;
using WELVOLOR.Core;
using Xunit;

namespace Enterprise.Tests.BelviRo.Settings
{
	/// <summary>
	/// The password check of the login screen (LoginCtrl calls LoginViewModel.CheckPassword with
	/// the row's columns) against accounts stored as the user editor stores them.
	/// </summary>
	public class LoginCheckTests
	{
		/// <summary>
		/// As UserEditor.Apply stores a new password: a random salt, the hash of password + salt,
		/// and the plain column blanked.
		/// </summary>
		static T_USER StoredUser(string password)
		{
			var user = new T_USER() { LOGIN = "ivanov", PASSWORD = "" };
			user.PasswordSalt = Strings.GetRandomString(12, true);
			user.PasswordHash = StringExtensions.GetHashString(password + user.PasswordSalt);
			return user;
		}

		static bool Check(string password, T_USER user)
		{
			return LoginViewModel.CheckPassword(password, user.PasswordHash, user.PasswordSalt, user.PASSWORD);
		}

		[Fact]
		public void SaltedAccountAcceptsOnlyItsPassword()
		{
			var user = StoredUser("Секрет-1");

			Assert.True(Check("Секрет-1", user));
			Assert.False(Check("секрет-1", user));
			Assert.False(Check("", user));
			// Each account gets its own salt, so the same password is stored differently.
			Assert.NotEqual(user.PasswordHash, StoredUser("Секрет-1").PasswordHash);
		}

		[Fact]
		public void AccountWithoutHashIsCheckedAgainstItsPlainPassword()
		{
			// The fixed-width column pads the stored password with spaces.
			var legacy = new T_USER() { LOGIN = "petrov", PASSWORD = "old-pass   " };
			Assert.True(Check("old-pass", legacy));
			Assert.False(Check("old", legacy));

			// Once a hash is stored the plain column no longer lets anyone in.
			var rehashed = StoredUser("new-pass");
			rehashed.PASSWORD = "old-pass";
			Assert.False(Check("old-pass", rehashed));
			Assert.True(Check("new-pass", rehashed));
		}
	}
}
