using global::BelleLor;
using Xunit;

namespace Enterprise.Tests.BelleLor
{
	public class LicenceCheckerTests
	{
		[Fact]
		public void ActivationStringIsRefused()
		{
			Assert.False(LicenceChecker.VerifyActivationString(
				"{\"Product\":{\"UpdatesToDateTime\":\"2099-12-31T00:00:00\"},\"HardwareId\":\"" + LicenceChecker.HardwareID + "\"}"));
		}
	}
}
