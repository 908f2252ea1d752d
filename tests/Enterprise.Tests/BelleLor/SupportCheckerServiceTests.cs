/*
 * Checks that SupportCheckerService.IsUpdateSupportValid treats a blank ActivationFile setting as
 * valid support with no end date. An activation record that does not verify, even one whose date
 * would cover the build, makes support invalid and leaves the end date null. The shared setting is
 * restored in finally.
 */
using System;
using global::BelleLor;
using global::BelleLor.Properties;
using Xunit;

namespace Enterprise.Tests.BelleLor
{
	public class SupportCheckerServiceTests
	{
		[Fact]
		public void SupportIsValidWithoutAnActivationAndExpiredWithAnUnverifiedOne()
		{
			string stored = Settings.Default.ActivationFile;
			try
			{
				var buildDate = new DateTime(2024, 1, 1);

				Settings.Default.ActivationFile = "";
				Assert.True(SupportCheckerService.IsUpdateSupportValid(buildDate));
				// Whitespace counts as blank, and a null build date is accepted.
				Settings.Default.ActivationFile = "  ";
				Assert.True(SupportCheckerService.IsUpdateSupportValid(null));
				Assert.Null(SupportCheckerService.UpdateSupportEndDate);

				// A well-formed record that would cover the build date still counts for nothing
				// unless it verifies.
				Settings.Default.ActivationFile = "{\"Product\":{\"UpdatesToDateTime\":\"2099-12-31T00:00:00\"}}";
				Assert.False(SupportCheckerService.IsUpdateSupportValid(buildDate));
				Assert.Null(SupportCheckerService.UpdateSupportEndDate);
			}
			finally
			{
				Settings.Default.ActivationFile = stored;
			}
		}
	}
}
