/*
 * Exercises static helpers of the TelraDor entities: the instance name built from a court and an
 * instance type, the calendar label of a session with its shortened result, and the table types
 * behind reference property types.
 */
using System;
using BelviRo;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.DataModel
{
	public class TelraDorTests
	{
		[Theory]
		[InlineData(InstanceType.Appeal, "АС Московского округа [Апелляция]")]
		[InlineData(InstanceType.WatchSupCourt, "АС Московского округа [Надзор (Верховный Суд РФ)]")]
		[InlineData(InstanceType.Act, "АС Московского округа []")]
		public void InstanceNameIsTheCourtWithTheNameOfTheInstanceType(InstanceType type, string expected)
		{
			// For Act the brackets stay empty, so the type name part is empty while the court is
			// kept.
			Assert.Equal(expected, T_INSTANCE.GetInstanceName("АС Московского округа", type));
		}

		[Fact]
		public void CalendarLabelShortensTheSessionResult()
		{
			var label = T_COURT_SESSION_CHRONOLOGY.GetStringForCalendarGoogleMount("А40-123456/2020", "ООО Ромашка", "Иванов", "Судебное заседание");

			// The case number is cut before the slash, "ООО Ромашка" is cut to its first ten
			// characters, and the session name is shortened.
			Assert.Equal("Иванов А40-123456| ООО Ромашк| Суд.зас.", label);
			Assert.Equal("Отл.", new T_COURT_SESSION_RESULT { NAME = "Отложено" }.ToStringShort());
		}

		[Fact]
		public void ReferencePropertiesReadTheirValuesFromDictionaryTables()
		{
			// GetPropertyValues casts the table of each of these property types to IEnumeratorTable
			// and the dictionary screens create rows with Activator.
			var types = new[] { PropertyType.Court, PropertyType.Department, PropertyType.Organization, PropertyType.Employee, PropertyType.Persons };

			// _DataTypes gives the row type for each property type; both checks cover every listed
			// type.
			Assert.All(types, x => Assert.True(typeof(IEnumeratorTable).IsAssignableFrom(T_PROPERTY._DataTypes[x])));
			Assert.All(types, x => Assert.NotNull(Activator.CreateInstance(T_PROPERTY._DataTypes[x])));
		}
	}
}
