/*
 * Checks the embedded schema script against the LINQ to SQL mappings and the enums of the program
 * by parsing its text through SchemaScript; no database is opened. The mapped entity types are
 * walked for tables, columns and foreign keys, the procedure methods of VeltatecDataContext are
 * matched against the batches the updater's splitter produces, and the INSERT rows are compared
 * with enum values, with the court session results and with the seeded administrator. Every lookup
 * goes through Text, so a test sees the script exactly as the start runs it.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BelviRo;
using TelraDor;
using WELVOLOR.Core;
using Xunit;
using static Enterprise.Tests.DataModel.SchemaScript;

namespace Enterprise.Tests.DataModel
{
	/// <summary>
	/// The schema script that the start runs on a new database, against the LINQ to SQL mappings
	/// and the fixed ids the code looks up.
	/// </summary>
	public class SchemaScriptTests
	{
		[Fact]
		public void EveryMappedTableAndColumnIsCreatedWithItsType()
		{
			var created = CreatedTables();
			var missing = new List<string>();

			foreach (var entity in MappedEntities())
			{
				string table = TableName(entity);
				// A table absent from the script is reported once and its columns are skipped, so
				// one missing table does not add an entry per column.
				if (!created.TryGetValue(table, out var columns))
				{
					missing.Add(table);
					continue;
				}
				foreach (var member in Members(entity))
				{
					var column = member.GetCustomAttribute<ColumnAttribute>();
					// Members without [Column], such as associations, are not columns and are not
					// checked.
					if (column == null) continue;
					string name = ColumnName(member);
					// Only the first word of the definition is compared, case-insensitively, with
					// the DbType stripped of its NULL, NOT NULL and IDENTITY tail: "BigInt
					// IDENTITY(1,1) NOT NULL" gives "BigInt", "BigInt NOT NULL IDENTITY" gives
					// "BigInt", a match. A column with no DbType is checked only for its presence.
					if (!columns.TryGetValue(name, out var definition))
						missing.Add(table + "." + name);
					else if (column.DbType != null && !string.Equals(definition.Split(' ')[0], SqlType(column.DbType), StringComparison.OrdinalIgnoreCase))
						missing.Add(table + "." + name + " " + definition + " instead of " + column.DbType);
				}
			}

			// Gathering every gap first lists all of them in one failure instead of stopping at
			// the first.
			Assert.Empty(missing);
		}

		[Fact]
		public void EveryForeignKeyOfTheMappingsIsCreated()
		{
			var missing = new List<string>();

			foreach (var entity in MappedEntities())
				foreach (var member in Members(entity))
				{
					var association = member.GetCustomAttribute<AssociationAttribute>();
					// Only the side with IsForeignKey owns the constraint, so each key is expected
					// once and not again from the parent's collection side.
					if (association == null || !association.IsForeignKey) continue;
					var other = member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member).FieldType;
					// ThisKey and OtherKey name members, not columns; ColumnName turns them into
					// the [Column] names the script uses.
					string column = ColumnName(entity, association.ThisKey);
					string otherColumn = ColumnName(other, association.OtherKey);
					// A key onto the same column of the same row constrains nothing.
					if (other == entity && column == otherColumn) continue;
					// The script must hold this exact text: for table T_A, column X referencing
					// T_B.ID it is "ALTER TABLE [dbo].[T_A] ADD CONSTRAINT [FK_T_A_X_T_B] FOREIGN
					// KEY ([X]) REFERENCES [dbo].[T_B] ([ID])", so other spacing or constraint
					// names fail.
					string key = string.Format("ALTER TABLE [dbo].[{0}] ADD CONSTRAINT [FK_{0}_{1}_{2}] FOREIGN KEY ([{1}]) REFERENCES [dbo].[{2}] ([{3}])", TableName(entity), column, TableName(other), otherColumn);
					if (!Text.Contains(key))
						missing.Add(key);
				}

			Assert.Empty(missing);
		}

		[Fact]
		public void EachMappedProcedureOpensItsOwnBatchWithTheParametersOfItsMapping()
		{
			// The updater's own splitter is used, so the batches are the ones it will execute.
			string[] batches = global::BelleLor.DistribUpdater.SplitSqlScript(Text);
			var functions = typeof(VeltatecDataContext).GetMethods()
				.Select(m => new { Method = m, Function = m.GetCustomAttribute<FunctionAttribute>() })
				.Where(x => x.Function != null && x.Function.Name.StartsWith("dbo."))
				.ToList();

			// Pinning the count makes a newly mapped or removed procedure fail here until its
			// batch is checked too.
			Assert.Equal(7, functions.Count);
			foreach (var function in functions)
			{
				string name = function.Function.Name.Substring("dbo.".Length);
				// CREATE PROCEDURE must be the first statement of its batch; comments may come before it.
				var batch = Assert.Single(batches, b => Regex.IsMatch(b, @"\A(\s|--[^\n]*\n)*CREATE PROCEDURE \[dbo\]\.\[" + name + @"\]\s"));
				// The header runs from CREATE PROCEDURE to the first line that is just AS, so only
				// the parameter list is searched.
				string header = Regex.Match(batch, @"CREATE PROCEDURE.*?\nAS\r?\n", RegexOptions.Singleline).Value;
				// Each line ending in "@name type" with an optional comma yields "name type", e.g.
				// "@Id BigInt," gives "Id BigInt".
				var declared = Regex.Matches(header, @"@(\w+) (\S+?),?\s*$", RegexOptions.Multiline).Cast<Match>()
					.Select(x => x.Groups[1].Value + " " + x.Groups[2].Value).ToList();
				// The mapped side is the ParameterAttribute name, or the C# name when it has none,
				// plus its DbType; the two lists are compared in order.
				var mapped = function.Method.GetParameters()
					.Select(p => new { p.Name, Attribute = p.GetCustomAttribute<ParameterAttribute>() })
					.Select(p => (p.Attribute.Name ?? p.Name) + " " + p.Attribute.DbType).ToList();
				Assert.Equal(mapped, declared);
			}
			// Any line that begins with GO splits the script, so only the separators may.
			Assert.All(Regex.Matches(Text, @"^go.*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Cast<Match>(), x => Assert.Equal("GO", x.Value.TrimEnd('\r')));
		}

		[Fact]
		public void TheRowsTheCodeLooksUpByFixedIdAreInserted()
		{
			// Both sides are sorted, so declaration and insert order do not matter, but every enum
			// value needs exactly one row and no row may lack a value.
			Assert.Equal(Values<TaskOutgoingState>(), Ids("T_TASK_OUTGOING_STATE", "Id"));
			Assert.Equal(Values<TaskIngoingState>(), Ids("T_TASK_INGOING_STATE", "Id"));
			Assert.Equal(Values<PersonType>(), Ids("T_ACT_PERSON_TYPE", "ID"));
			Assert.Equal(Values<CaseState>(), Ids("T_ACT_STATE", "ID"));
			Assert.Equal(Values<InstanceState>(), Ids("T_INSTANCE_STATE", "ID"));
			Assert.Equal(Values<EmployeeType>(), Ids("T_MINEMPLOYEE_ACT_TYPE", "ID"));
			Assert.Equal(Values<NoticeType>(), Ids("T_NOTICE_TYPE", "ID"));
			// These two tables are keyed by EnumNumber instead of their ID.
			Assert.Equal(Values<PropertyObjectType>(), Ids("T_PROPERTY_OBJECT_TYPE", "EnumNumber"));
			// PropertyType.NA and InstanceType.Act have no rows and are left out of the
			// expectation.
			Assert.Equal(Values<PropertyType>().Where(x => x != (long)PropertyType.NA), Ids("T_PROPERTY_TYPE", "EnumNumber"));
			Assert.Equal(Values<InstanceType>().Where(x => x != (long)InstanceType.Act), Ids("T_INSTANCE_TYPE", "ID"));
			Assert.Equal(new long[] { 1, 2, 3 }, Ids("T_RIGHT", "ID"));
			Assert.Equal(Values<global::BelviRo.AccessControl.Right>(), Ids("T_R_RIGHT", "ID"));

			// The session results that the KAD import and the case card find by their KAD id.
			var results = Rows("T_COURT_SESSION_RESULT");
			Assert.Equal(Common.ChronologyResultNames.OrderBy(x => x.Key), results.Select(x => new KeyValuePair<string, string>(x["KadId"], x["NAME"])).OrderBy(x => x.Key));
			// Subset takes the superset first: every SessionResult value must be an inserted ID,
			// while the table may hold further results.
			Assert.Subset(new HashSet<long>(results.Select(x => long.Parse(x["ID"]))), new HashSet<long>(Values<SessionResult>()));
			Assert.Single(Rows("T_KAD_IMPORT_CONFIG"));

			// A column missing from its table, or a NOT NULL column without a value, would fail the
			// whole migration.
			var created = CreatedTables();
			// This pattern takes every INSERT, whatever its table; created[...] throws if a row
			// goes into a table the script never creates.
			Assert.All(Regex.Matches(Text, @"^INSERT INTO \[dbo\]\.\[(\w+)\] \(([^)]*)\)", RegexOptions.Multiline).Cast<Match>(), x =>
			{
				var columns = created[x.Groups[1].Value];
				var given = x.Groups[2].Value.Split(',').Select(c => c.Trim().Trim('[', ']')).ToList();
				Assert.All(given, c => Assert.Contains(c, columns.Keys));
				// Required columns are those ending in NOT NULL that are not IDENTITY; each must
				// be among the listed ones.
				Assert.All(columns.Where(c => c.Value.EndsWith("NOT NULL") && !c.Value.Contains("IDENTITY")), c => Assert.Contains(c.Key, given));
			});
		}

		[Fact]
		public void TheFirstAdministratorLogsInWithTheDocumentedPassword()
		{
			var admin = Assert.Single(Rows("T_USER"));

			// LoginViewModel reads user 1 while IsRemoved is NULL; LoginCtrl reads internal (2) accounts.
			Assert.Equal("1", admin["ID"]);
			// Rows turns an unquoted NULL into null, so a quoted 'NULL' would fail here.
			Assert.Null(admin["IsRemoved"]);
			Assert.Equal("2", admin["TYPE"]);
			Assert.Equal("3", admin["RIGHTS"]);
			Assert.Equal("admin", admin["LOGIN"]);
			// LoginViewModel.CheckPassword: the hash of password + salt.
			Assert.Equal(admin["PasswordHash"], ("admin" + admin["PasswordSalt"]).GetHashString());
		}

		static IEnumerable<long> Values<T>()
		{
			// Convert.ToInt64 widens the values of an enum of any underlying type, so they compare
			// with the parsed ids.
			return Enum.GetValues(typeof(T)).Cast<object>().Select(Convert.ToInt64).OrderBy(x => x);
		}

		static IEnumerable<long> Ids(string table, string column)
		{
			// long.Parse throws on a NULL id, which Rows gives as null.
			return Rows(table).Select(x => long.Parse(x[column])).OrderBy(x => x);
		}
	}
}
