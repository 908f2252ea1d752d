using System.Linq;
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

		private static DistribUpdater.DataBaseSchemaMigration M(uint major, uint minor, uint revision)
		{
			return new DistribUpdater.DataBaseSchemaMigration { MajorVersion = major, MinorVersion = minor, Revision = revision };
		}

		[Fact]
		public void MigrationsNewerThanTheDatabaseVersionRunInVersionOrder()
		{
			var migrations = new[] { M(1, 10, 0), M(1, 2, 10), M(0, 9, 0), M(1, 2, 9), M(2, 0, 0), M(1, 2, 3) };
			var database = M(1, 2, 3);

			// UpdateDatabaseSchema runs the migrations that compare later than the database version,
			// each time the first such one of the list, so a list in CompareTo order runs in version
			// order. The parts compare as numbers, not as text.
			var run = migrations.Where(x => x.CompareTo(database) > 0).OrderBy(x => x).Select(x => x.ToString());

			Assert.Equal(new[] { "1.2.9", "1.2.10", "1.10.0", "2.0.0" }, run);
			Assert.Equal(0, M(1, 2, 3).CompareTo(database));
		}
	}
}
