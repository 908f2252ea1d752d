using System;

namespace WELVOLOR.Core
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// The last moment of the day that SQL Server's datetime can hold (23:59:59.997), so that
		/// a "&lt;= end" filter takes in the whole day without rounding up to the next one.
		/// </summary>
		public static DateTime GetDayEnd(this DateTime value)
		{
			return value.Date.AddDays(1).AddMilliseconds(-3);
		}

		public static DateTime? GetDayEnd(this DateTime? value)
		{
			return value?.GetDayEnd();
		}
	}
}
