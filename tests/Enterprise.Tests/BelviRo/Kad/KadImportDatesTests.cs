using System;
using System.Linq;
using BelviRo.Services;
using JudKadActSynchronisation;
using Xunit;

namespace Enterprise.Tests.BelviRo.Kad
{
	/// <summary>
	/// Dates of the import: the appeal deadline of simplified proceedings and the start date count
	/// working days, and the card's times are read in the zone the KAD import settings name.
	/// </summary>
	public class KadImportDatesTests
	{
		[Fact]
		public void WorkingDaysSkipWeekendsAndTheListedHolidays()
		{
			var holidays = new HolidaysService("23.02.2024\r\n08.03.2024; 01.05.2024");

			// Thursday 7 March: the 8th is a holiday, then the weekend.
			Assert.Equal(new DateTime(2024, 3, 11, 14, 0, 0), holidays.AddWorkDays(new DateTime(2024, 3, 7, 14, 0, 0), 1));
			// A deadline on a Saturday: the next working day is the Monday.
			Assert.Equal(new DateTime(2024, 3, 11), holidays.AddWorkDays(new DateTime(2024, 3, 9), 1));
			// 15 working days from Friday 1 March.
			Assert.Equal(new DateTime(2024, 3, 25), holidays.AddWorkDays(new DateTime(2024, 3, 1), 15));
		}

		[Fact]
		public void CardTimesAreReadInTheChosenZoneOrInThisComputersOwn()
		{
			var moment = new DateTimeOffset(2020, 6, 15, 12, 0, 0, TimeSpan.Zero);
			var zone = TimeZoneInfo.GetSystemTimeZones().First(z => z.GetUtcOffset(moment) != TimeZoneInfo.Local.GetUtcOffset(moment));
			var parameters = new SynchronisationParameters { UseLocalDateTimeOffset = false, TimeZoneId = zone.Id };

			Assert.Equal(new DateTime(2020, 6, 15, 12, 0, 0) + zone.GetUtcOffset(moment), parameters.ConvertDateTime(moment));

			parameters.UseLocalDateTimeOffset = true;
			Assert.Equal(moment.LocalDateTime, parameters.ConvertDateTime(moment));
		}
	}
}
