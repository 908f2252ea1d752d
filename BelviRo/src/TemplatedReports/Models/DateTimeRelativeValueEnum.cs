/*
 * Choices for a report date value: an explicit DateTime or a named day, week, month, quarter or
 * year relative to now. The members have no explicit values, so inserting one renumbers every
 * member after it.
 */
namespace BelviRo.TemplatedReports.Models
{
    public enum DateTimeRelativeValueEnum
    {
        DateTime,
        Today,
        Yesterday,
        Tomorrow,
        ThisWeek,
        WeekPeriod,
        LastWeek,
        NextWeekPeriod,
        NextWeek,
        ThisMonth,
        MonthPeriod,
        LastMonth,
        NextMonthPeriod,
        NextMonth,
        ThisQuarter,
        FirstQuarter,
        SecondQuarter,
        ThirdQuarter,
        ForthQuarter,
        PreviousQuarter,
        NextQuarter,
        ThisYear,
        YearPeriod,
        LastYear,
        NextYearPeriod,
        NextYear
    }
}
