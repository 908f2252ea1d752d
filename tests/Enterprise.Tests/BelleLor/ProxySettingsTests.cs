/*
 * Checks how WELVOLORSettings.ProxySettings.CreateWebProxy builds a proxy from the settings page's
 * options. The constructor turns autosave off, stores the nine options, and sets a manual address
 * of proxy.example:3128. Dispose puts the nine options back and only then turns autosave on again.
 * xUnit builds a new instance for each test, so every test starts from these values and ends
 * restored. The tests cover three cases: no proxy when the option is off, credentials typed into
 * the options, and credentials taken from the program's sign-in.
 */
using System;
using System.Collections.Generic;
using System.Net;
using global::BelleLor;
using Xunit;

namespace Enterprise.Tests.BelleLor
{
	/// <summary>
	/// The proxy that the clients of outside services get from the settings page's proxy options.
	/// </summary>
	public class ProxySettingsTests : IDisposable
	{
		/// <summary>
		/// The instance is read once, so the constructor, the tests and Dispose all work on the
		/// same object.
		/// </summary>
		readonly WELVOLORSettings.WebProxySettings _Proxy = WELVOLORSettings.ProxySettings;
		/// <summary>
		/// The values are stored boxed, in the order Dispose reads them back, so the casts there
		/// must name each option's exact type.
		/// </summary>
		readonly object[] _Stored;

		public ProxySettingsTests()
		{
			// Nothing is written to the user's settings file: the options change in memory only
			// and are put back afterwards.
			_Proxy.AutoSaveSettings = false;
			_Stored = new object[] { _Proxy.UseProxy, _Proxy.UseSystemSettings, _Proxy.ProxyAddress, _Proxy.ProxyPort, _Proxy.NeedAuthentication,
				_Proxy.UseDomainAccountForAuthentication, _Proxy.Login, _Proxy.Password, _Proxy.Domain };
			// System settings are turned off so that the proxy's address comes from the host and
			// port set here.
			_Proxy.UseSystemSettings = false;
			_Proxy.ProxyAddress = "proxy.example";
			_Proxy.ProxyPort = 3128;
		}

		public void Dispose()
		{
			_Proxy.UseProxy = (bool)_Stored[0];
			_Proxy.UseSystemSettings = (bool)_Stored[1];
			_Proxy.ProxyAddress = (string)_Stored[2];
			// The stored port is unboxed as ushort; unboxing succeeds only with the exact type the
			// value was boxed from.
			_Proxy.ProxyPort = (ushort)_Stored[3];
			_Proxy.NeedAuthentication = (bool)_Stored[4];
			_Proxy.UseDomainAccountForAuthentication = (bool)_Stored[5];
			_Proxy.Login = (string)_Stored[6];
			_Proxy.Password = (string)_Stored[7];
			_Proxy.Domain = (string)_Stored[8];
			// Autosave comes back only after every option has its old value.
			_Proxy.AutoSaveSettings = true;
		}

		[Fact]
		public void ProxyIsBuiltFromTheAddressAndAccountEntered()
		{
			_Proxy.UseProxy = false;
			// With UseProxy off, no proxy object is made and callers get null.
			Assert.Null(_Proxy.CreateWebProxy());

			_Proxy.UseProxy = true;
			_Proxy.NeedAuthentication = false;
			var proxy = (WebProxy)_Proxy.CreateWebProxy();
			Assert.Equal(new Uri("http://proxy.example:3128/"), proxy.Address);
			Assert.Null(proxy.Credentials);

			_Proxy.NeedAuthentication = true;
			_Proxy.UseDomainAccountForAuthentication = false;
			_Proxy.Login = "ivanov";
			_Proxy.Password = "pw";
			_Proxy.Domain = "CORP";
			// With a typed account, the login, password and domain pass into the credential
			// unchanged.
			var credential = (NetworkCredential)_Proxy.CreateWebProxy().Credentials;
			Assert.Equal("ivanov", credential.UserName);
			Assert.Equal("pw", credential.Password);
			Assert.Equal("CORP", credential.Domain);
		}

		[Fact]
		public void DomainAccountOptionTakesTheProgramsSignInAndIsAnnouncedUnderItsName()
		{
			var changed = new List<string>();
			System.ComponentModel.PropertyChangedEventHandler handler = (s, e) => changed.Add(e.PropertyName);
			_Proxy.PropertyChanged += handler;
			try
			{
				_Proxy.UseProxy = true;
				_Proxy.NeedAuthentication = true;
				_Proxy.Login = "ivanov";
				_Proxy.UseDomainAccountForAuthentication = true;
			}
			finally
			{
				// The handler is removed before asserting, so a failing test leaves no subscriber
				// on the shared object.
				_Proxy.PropertyChanged -= handler;
			}
			Assert.Contains("UseDomainAccountForAuthentication", changed);

			// The sign-in values are static and shared as well, so they are saved and restored
			// like the options.
			string[] signIn = { WELVOLORSettings.EnteredLoginName, WELVOLORSettings.EnteredPassword, WELVOLORSettings.DomainUserName,
				WELVOLORSettings.DomainName };
			bool isDomainAccount = WELVOLORSettings.IsDomainAccount;
			try
			{
				WELVOLORSettings.EnteredLoginName = "CORP\\petrov";
				WELVOLORSettings.EnteredPassword = "secret";
				WELVOLORSettings.DomainUserName = "petrov";
				WELVOLORSettings.DomainName = "CORP";

				// A domain sign-in hands on the domain, user and password entered at login.
				WELVOLORSettings.IsDomainAccount = true;
				var credential = (NetworkCredential)_Proxy.CreateWebProxy().Credentials;
				Assert.Equal("petrov", credential.UserName);
				Assert.Equal("secret", credential.Password);
				Assert.Equal("CORP", credential.Domain);

				// A program account hands on the login name as typed.
				WELVOLORSettings.IsDomainAccount = false;
				credential = (NetworkCredential)_Proxy.CreateWebProxy().Credentials;
				Assert.Equal("CORP\\petrov", credential.UserName);
				Assert.Equal("secret", credential.Password);
			}
			finally
			{
				WELVOLORSettings.EnteredLoginName = signIn[0];
				WELVOLORSettings.EnteredPassword = signIn[1];
				WELVOLORSettings.DomainUserName = signIn[2];
				WELVOLORSettings.DomainName = signIn[3];
				WELVOLORSettings.IsDomainAccount = isDomainAccount;
			}
		}
	}
}
