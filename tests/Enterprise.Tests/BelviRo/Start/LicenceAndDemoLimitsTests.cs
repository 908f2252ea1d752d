using global::BelleLor;
using global::BelviRo;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.BelviRo.Start
{
	/// <summary>
	/// The start applies the licence: no activation verifies without the vendor's key, so the
	/// program runs in demo mode, and its demo limits then bind.
	/// </summary>
	public class LicenceAndDemoLimitsTests
	{
		[Fact]
		public void StartTurnsDemoModeOnWhenTheStoredActivationDoesNotVerify()
		{
			string stored = global::BelleLor.Properties.Settings.Default.ActivationFile;
			bool demoMode = WELVOLORSettings.Default.DemoMode;
			try
			{
				global::BelleLor.Properties.Settings.Default.ActivationFile =
					"{\"Product\":{\"UpdatesToDateTime\":\"2099-12-31T00:00:00\"},\"HardwareId\":\"" + LicenceChecker.HardwareID + "\"}";
				WELVOLORSettings.Default.DemoMode = false;

				DemoMode.ApplyLicence();

				Assert.True(WELVOLORSettings.Default.DemoMode);
			}
			finally
			{
				global::BelleLor.Properties.Settings.Default.ActivationFile = stored;
				WELVOLORSettings.Default.DemoMode = demoMode;
			}
		}

		[Fact]
		public void DemoLimitsBindOnlyInDemoModeAndFromTheLimitOn()
		{
			bool demoMode = WELVOLORSettings.Default.DemoMode;
			try
			{
				// Outside demo mode nothing is counted, so no database is asked.
				WELVOLORSettings.Default.DemoMode = false;
				Assert.True(DemoMode.CheckLimits(true, null, PropertyObjectType.Case));
			}
			finally
			{
				WELVOLORSettings.Default.DemoMode = demoMode;
			}

			Assert.False(DemoMode.IsLimitReached(DemoMode.ObjectsLimit - 1));
			Assert.True(DemoMode.IsLimitReached(DemoMode.ObjectsLimit));
			// A kind of object that the demo mode does not count is never refused.
			Assert.False(DemoMode.IsLimitReached(null));
		}
	}
}
