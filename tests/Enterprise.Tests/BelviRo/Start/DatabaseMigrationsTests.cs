using System;
using System.Linq;
using BelleLor;
using BelviRo.Database;
using Enterprise.Tests.DataModel;
using Xunit;

namespace Enterprise.Tests.BelviRo.Start
{
	/// <summary>
	/// The migrations that the start hands to DistribUpdater.DoWork.
	/// </summary>
	public class DatabaseMigrationsTests
	{
		[Fact]
		public void TheSchemaScriptIsTheFirstMigrationOfANewDatabase()
		{
			var first = DatabaseMigrations.All.First();

			// DoWork reads a database without a version row as 0.0.0 and runs the first newer migration.
			Assert.True(first.CompareTo(new DistribUpdater.DataBaseSchemaMigration()) > 0);
			Assert.Equal(SchemaScript.Text, first.ChangesSqlScript);
		}

		[Fact]
		public void NoMigrationIsNewerThanTheProgram()
		{
			// After the migrations DoWork stores the program's version (App.ProductVersion) as the
			// database's; a newer migration would run again, on the filled database, at each start.
			var program = typeof(DatabaseMigrations).Assembly.GetName().Version;
			var programVersion = new DistribUpdater.DataBaseSchemaMigration { MajorVersion = (uint)program.Major, MinorVersion = (uint)program.Minor, Revision = (uint)program.Build };

			Assert.All(DatabaseMigrations.All, x => Assert.True(x.CompareTo(programVersion) <= 0, x + " is newer than the program's " + programVersion));
		}
	}
}
