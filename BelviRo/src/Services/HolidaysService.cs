using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BelviRo.Services
{
    /// <summary>
    /// Working days: every day but Saturdays, Sundays and the holidays of the "holidays"
    /// resource (dates dd.MM.yyyy, separated by line breaks, spaces, commas or semicolons).
    /// </summary>
    public class HolidaysService
    {
        private static HolidaysService _Default;

        /// <summary>
        /// Built on first use from the program's "holidays" resource.
        /// </summary>
        public static HolidaysService Default
        {
            get { return _Default ?? (_Default = new HolidaysService(Properties.Resources.holidays)); }
        }

        private readonly HashSet<DateTime> _Holidays;

        public HolidaysService(string holidays)
        {
            _Holidays = new HashSet<DateTime>((holidays ?? "")
                .Split(new[] { '\r', '\n', ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => DateTime.ParseExact(x, "dd.MM.yyyy", CultureInfo.InvariantCulture)));
        }

        private bool IsWorkDay(DateTime date)
        {
            return date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday && !_Holidays.Contains(date.Date);
        }

        /// <summary>
        /// The day on which the given number of working days after date is reached: one working
        /// day after a Friday is the Monday. The time of day is kept.
        /// </summary>
        public DateTime AddWorkDays(DateTime date, int workDays)
        {
            var result = date;
            while (workDays > 0)
            {
                result = result.AddDays(1);
                if (IsWorkDay(result))
                    workDays--;
            }
            return result;
        }
    }
}
