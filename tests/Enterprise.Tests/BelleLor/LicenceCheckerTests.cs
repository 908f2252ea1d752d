using global::BelleLor;
using Xunit;

namespace Enterprise.Tests.BelleLor
{
	public class LicenceCheckerTests
	{
		[Fact]
		public void ActivationStringIsRefused()
		{
			// Issued for this machine and signed: the vendor's key is not in the build, so even this
			// record cannot verify.
			Assert.False(LicenceChecker.VerifyActivationString(
				"{\"Product\":{\"UpdatesToDateTime\":\"2099-12-31T00:00:00\"},\"HardwareId\":\"" + LicenceChecker.HardwareID + "\"," +
				"\"Signature\":\"c2lnbmF0dXJl\"}"));
			// Not an activation record at all: refused, not thrown.
			Assert.False(LicenceChecker.VerifyActivationString("licence key text"));
			Assert.False(LicenceChecker.VerifyActivationString(null));
		}
	}
}
