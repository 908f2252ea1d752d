using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Enterprise.Tests.DataModel
{
	/// <summary>
	/// The schema script of BelviRo/src/Database (linked into this assembly) read as its
	/// CREATE TABLE statements and its INSERT ... VALUES rows, and the mappings it is made from.
	/// </summary>
	static class SchemaScript
	{
		public static readonly string Text = Read();

		static string Read()
		{
			using (var stream = typeof(SchemaScript).Assembly.GetManifestResourceStream("Schema.sql"))
			using (var reader = new StreamReader(stream))
				return reader.ReadToEnd();
		}

		/// <summary>Table name → column name → its definition as written ("BigInt IDENTITY(1,1) NOT NULL").</summary>
		public static Dictionary<string, Dictionary<string, string>> CreatedTables()
		{
			var result = new Dictionary<string, Dictionary<string, string>>();
			foreach (Match table in Regex.Matches(Text, @"^CREATE TABLE \[dbo\]\.\[(\w+)\] \((.*?)^\)", RegexOptions.Multiline | RegexOptions.Singleline))
				result.Add(table.Groups[1].Value, Regex.Matches(table.Groups[2].Value, @"^\s*\[(\w+)\] (.+?),?\r?$", RegexOptions.Multiline)
					.Cast<Match>().ToDictionary(x => x.Groups[1].Value, x => x.Groups[2].Value));
			return result;
		}

		/// <summary>The rows of the one-row INSERT ... VALUES statements into a table, column → literal (strings unquoted, NULL as null).</summary>
		public static List<Dictionary<string, string>> Rows(string table)
		{
			var rows = new List<Dictionary<string, string>>();
			foreach (Match insert in Regex.Matches(Text, @"^INSERT INTO \[dbo\]\.\[" + table + @"\] \(([^)]*)\) VALUES \((.*)\);\r?$", RegexOptions.Multiline))
			{
				var columns = insert.Groups[1].Value.Split(',').Select(x => x.Trim().Trim('[', ']')).ToList();
				var values = Values(insert.Groups[2].Value);
				rows.Add(columns.Select((c, i) => new { c, v = values[i] }).ToDictionary(x => x.c, x => x.v));
			}
			return rows;
		}

		static List<string> Values(string list)
		{
			var values = new List<string>();
			var value = new StringBuilder();
			bool quoted = false, text = false;
			for (int i = 0; i < list.Length; i++)
			{
				char ch = list[i];
				if (quoted)
				{
					if (ch == '\'' && i + 1 < list.Length && list[i + 1] == '\'') { value.Append('\''); i++; }
					else if (ch == '\'') quoted = false;
					else value.Append(ch);
				}
				else if (ch == '\'') { quoted = true; text = true; }
				else if (ch == ',') { values.Add(Literal(value, text)); value.Clear(); text = false; }
				else if (!(ch == 'N' && i + 1 < list.Length && list[i + 1] == '\'') && !char.IsWhiteSpace(ch)) value.Append(ch);
			}
			values.Add(Literal(value, text));
			return values;
		}

		static string Literal(StringBuilder value, bool text)
		{
			return !text && value.ToString() == "NULL" ? null : value.ToString();
		}

		/// <summary>The entity types of the Table&lt;T&gt; properties of the data contexts the program uses.</summary>
		public static IEnumerable<Type> MappedEntities()
		{
			var contexts = new[] { typeof(TelraDor.VeltatecDataContext), typeof(global::BelleLor.Activation.ActivationDataContext), typeof(global::BelleLor.Updater.UpdaterDataContext) };
			return contexts.SelectMany(c => c.GetProperties())
				.Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(Table<>))
				.Select(p => p.PropertyType.GetGenericArguments()[0]);
		}

		public static string TableName(Type entity)
		{
			return entity.GetCustomAttribute<TableAttribute>().Name.Replace("dbo.", "");
		}

		public static IEnumerable<MemberInfo> Members(Type entity)
		{
			return entity.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(m => m is PropertyInfo || m is FieldInfo);
		}

		public static string ColumnName(MemberInfo member)
		{
			return (member.GetCustomAttribute<ColumnAttribute>().Name ?? member.Name).Trim('[', ']');
		}

		public static string ColumnName(Type entity, string member)
		{
			return ColumnName(Members(entity).First(m => m.Name == member));
		}

		/// <summary>The SQL type of a [Column] DbType: "BigInt NOT NULL IDENTITY" → "BigInt".</summary>
		public static string SqlType(string dbType)
		{
			return Regex.Replace(dbType, @"\s+(NOT\s+NULL|NULL|IDENTITY).*$", "", RegexOptions.IgnoreCase);
		}
	}
}
