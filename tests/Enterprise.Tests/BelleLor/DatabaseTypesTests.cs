/*
 * Checks DatabaseTypes in two parts. The first is the list of engine names, and a name check that
 * ignores case and surrounding spaces. The second is the connection-string check. It passes a
 * string only for a known engine and a string that engine's builder accepts, and it refuses
 * everything else without throwing.
 */
using System.Linq;
using BelleLor.Database;
using Xunit;

namespace Enterprise.Tests.BelleLor
{
	public class DatabaseTypesTests
	{
		[Fact]
		public void EnginesAreTheFiveConstantsInAnyCase()
		{
			// OrderBy makes the comparison independent of the order in which GetAllDatabaseTypes
			// returns the names.
			Assert.Equal(new[] { "mssql2008", "mysql", "oledb", "oracle10", "sqlite" },
				DatabaseTypes.GetAllDatabaseTypes().OrderBy(x => x).ToArray());

			Assert.True(DatabaseTypes.IsCorrectDatabaseType("sqlite"));
			// Surrounding spaces and letter case are ignored, so " MySQL " counts as mysql.
			Assert.True(DatabaseTypes.IsCorrectDatabaseType(" MySQL "));
			Assert.True(DatabaseTypes.IsCorrectDatabaseType("MSSQL2008"));
			Assert.False(DatabaseTypes.IsCorrectDatabaseType("postgres"));
			// A blank name and a null name are both refused rather than thrown on.
			Assert.False(DatabaseTypes.IsCorrectDatabaseType(" "));
			Assert.False(DatabaseTypes.IsCorrectDatabaseType(null));
		}

		[Fact]
		public void ConnectionStringsAreCheckedByTheEnginesBuilder()
		{
			Assert.True(DatabaseTypes.IsCorrectConnectionString("sqlite", "Data Source=judical.db"));
			Assert.True(DatabaseTypes.IsCorrectConnectionString("MSSQL2008", "Data Source=srv;Initial Catalog=JudicalSystem;Integrated Security=True"));
			Assert.True(DatabaseTypes.IsCorrectConnectionString("mysql", "Server=db;Database=shop;Uid=user;Pwd=secret"));

			// A key without a value is refused, and so is a well-formed pair whose key the engine
			// does not know.
			Assert.False(DatabaseTypes.IsCorrectConnectionString("mssql2008", "Data Source"));
			Assert.False(DatabaseTypes.IsCorrectConnectionString("mssql2008", "Colour=blue"));
			Assert.False(DatabaseTypes.IsCorrectConnectionString("mysql", "Colour=blue"));
			// Oracle is an accepted engine, but none of its connection strings is.
			Assert.False(DatabaseTypes.IsCorrectConnectionString("oracle10", "Data Source=orcl;User Id=u;Password=p"));
			Assert.False(DatabaseTypes.IsCorrectConnectionString("postgres", "Host=db"));
			// A null on either side gives false, not an exception.
			Assert.False(DatabaseTypes.IsCorrectConnectionString("sqlite", null));
			Assert.False(DatabaseTypes.IsCorrectConnectionString(null, "Data Source=judical.db"));
		}
	}
}
