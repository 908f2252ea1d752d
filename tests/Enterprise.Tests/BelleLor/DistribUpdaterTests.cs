using global::BelleLor;
using Xunit;

namespace Enterprise.Tests.BelleLor
{
	public class DistribUpdaterTests
	{
		[Fact]
		public void MigrationScriptIsSplitIntoBatchesOnGoLines()
		{
			string script =
				"CREATE TABLE dbo.T_A (ID bigint)\n" +
				"GO\n" +
				"INSERT INTO dbo.T_A VALUES (1) -- not GO\n" +
				"go\n" +
				"SELECT 'GO' FROM dbo.T_A";

			string[] batches = DistribUpdater.SplitSqlScript(script);

			Assert.Equal(new[]
			{
				"CREATE TABLE dbo.T_A (ID bigint)\n",
				"\nINSERT INTO dbo.T_A VALUES (1) -- not GO\n",
				"\nSELECT 'GO' FROM dbo.T_A"
			}, batches);
		}
	}
}
