using System.Collections.Generic;
using System.IO;
using BelleLor;

namespace BelviRo.Database
{
	/// <summary>
	/// The database schema versions that the start hands to DistribUpdater.DoWork, in ascending
	/// order (DoWork runs the first one newer than the database, then the next). A version must
	/// not be newer than the program's version, which DoWork records as the database's version.
	/// </summary>
	public static class DatabaseMigrations
	{
		public static readonly IEnumerable<DistribUpdater.DataBaseSchemaMigration> All = new[]
		{
			// A new (0.0.0) database: the tables, stored procedures and fixed rows.
			new DistribUpdater.DataBaseSchemaMigration { MajorVersion = 1, MinorVersion = 0, Revision = 0, ChangesSqlScript = ReadScript("Schema.sql") }
		};

		static string ReadScript(string fileName)
		{
			using (var stream = typeof(DatabaseMigrations).Assembly.GetManifestResourceStream("BelviRo.Database." + fileName))
			using (var reader = new StreamReader(stream))
				return reader.ReadToEnd();
		}
	}
}
