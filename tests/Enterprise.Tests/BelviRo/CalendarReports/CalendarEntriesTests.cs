using System;
using System.Globalization;
using System.Linq;
using BelviRo;
using Xunit;

namespace Enterprise.Tests.BelviRo.CalendarReports
{
	/// <summary>
	/// The calendar's list groups the hearings of the month by DayName: hearings of one day fall
	/// in one group whatever their time, and the group is headed by the weekday and the date.
	/// </summary>
	public class CalendarEntriesTests
	{
		[Fact]
		public void HearingsOfOneDayShareTheirGroupAndTheNextDayStartsAnother()
		{
			var culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
			try
			{
				var entries = new[]
				{
					new ChronologyElement { ID = 1, DateTime = new DateTime(2015, 3, 2, 9, 30, 0) },
					new ChronologyElement { ID = 2, DateTime = new DateTime(2015, 3, 2, 16, 0, 0) },
					new ChronologyElement { ID = 3, DateTime = new DateTime(2015, 3, 3, 9, 30, 0) },
				};

				var groups = entries.GroupBy(x => x.DayName).ToList();

				Assert.Equal(new[] { new long[] { 1, 2 }, new long[] { 3 } }, groups.Select(g => g.Select(x => x.ID).ToArray()));
				Assert.StartsWith(CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DayOfWeek.Monday), groups[0].Key);
				Assert.EndsWith(" 2015", groups[0].Key);
				Assert.Contains("2 ", groups[0].Key);
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}
	}
}
