/*
 * Holds one report filter's date condition: either an explicit date or a relative option such as
 * today, this week or next quarter. GetDateTime turns that condition into a concrete from/to range
 * measured from the current clock. Setting the date pushes this model back into the owning
 * FilterListItemViewModel and closes its date picker. Choosing the explicit-date option seeds a
 * missing date with now, which triggers that push as well. ToString, GetHashCode and Equals treat
 * the stored date as significant only for the explicit-date option. ToString shows the range that
 * GetDateTime computes, and ToDateTimeRelativeValue and the value constructor convert to and from
 * the persisted form.
 */
using System;
using System.Linq.Expressions;
using WELVOLOR.Core;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// The ViewModelBase base class supplies the expression-based OnPropertyChanged used by the
    /// setters, and the Title that is overridden below.
    /// </summary>
    public class DateTimeRelativeValueEnumModel : ViewModelBase<DateTimeRelativeValueEnumModel>
    {
        /// <summary>
        /// Every SelectedDateTime set writes into this filter row, including the set triggered from
        /// the ValueEnum setter, so it must be non-null before either setter runs.
        /// </summary>
        private FilterListItemViewModel _FilterListItemViewModel;//- ссылка, чтобы изменить флаг выборов пользователя
        /// <summary>
        /// Null means no option is chosen. GetDateTime then yields no range, ToString returns an
        /// empty string and GetHashCode returns -1.
        /// </summary>
        private EnumItem<DateTimeRelativeValueEnum> _ValueEnum = null;
        /// <summary>
        /// Only meaningful with the explicit-date option. The date is kept when another option is
        /// chosen, but ToString, Equals, GetHashCode and the persisted value ignore it then.
        /// </summary>
        private DateTime? _SelectedDateTime = null;

        public DateTimeRelativeValueEnumModel(FilterListItemViewModel filterListItemViewModel)
        {
            _FilterListItemViewModel = filterListItemViewModel;
        }

        /// <summary>
        /// Restores a persisted value. The fields are set directly, so nothing is pushed into the
        /// filter item; the item may be null when the value is only used to filter a report run.
        /// </summary>
        public DateTimeRelativeValueEnumModel(FilterListItemViewModel filterListItemViewModel, DateTimeRelativeValue value)
            : this(filterListItemViewModel)
        {
            _ValueEnum = new EnumItem<DateTimeRelativeValueEnum>(value.ValueEnum);
            _SelectedDateTime = value.DateTime;
        }

        /// <summary>
        /// The persisted form: the option, and the date only for the explicit-date option.
        /// </summary>
        public DateTimeRelativeValue ToDateTimeRelativeValue()
        {
            // With no option chosen, this writes the explicit-date option with a null date. A
            // round trip through the value constructor therefore gives back a chosen explicit-date
            // option with no date, rather than no option at all.
            return new DateTimeRelativeValue()
            {
                ValueEnum = ValueEnum == null ? DateTimeRelativeValueEnum.DateTime : ValueEnum.Value,
                DateTime = ValueEnum != null && ValueEnum.Value == DateTimeRelativeValueEnum.DateTime ? SelectedDateTime : null
            };
        }

        public EnumItem<DateTimeRelativeValueEnum> ValueEnum
        {
            get { return _ValueEnum; }
            // The change notification is raised before the date is seeded, so listeners see the
            // option change first. An existing date is kept, so switching to another option and
            // back restores the earlier date.
            set
            {
                _ValueEnum = value;
                this.OnPropertyChanged(x => x.ValueEnum);
                if (value != null && value.Value == DateTimeRelativeValueEnum.DateTime)
                {
                    if (SelectedDateTime == null)
                    {
                        SelectedDateTime = DateTime.Now;
                    }
                }
            }
        }

        public DateTime? SelectedDateTime
        {
            get { return _SelectedDateTime; }
            // Every set, even to the same value or to null, replaces the filter item's parameter
            // with this model and closes its date picker.
            set
            {
                _SelectedDateTime = value;
                this.OnPropertyChanged(x => x.SelectedDateTime);
                _FilterListItemViewModel.FilterParameter = this;
                _FilterListItemViewModel.DatePickerDropDownOpened = false;
            }
        }

        /// <summary>
        /// Returns empty when no option is chosen or an explicit date is missing, and the long date
        /// for an explicit date. For a relative option it returns the option item's string form
        /// followed by the computed range in parentheses.
        /// </summary>
        public override string ToString()
        {
            if (ValueEnum == null) return "";

            if (ValueEnum.Value == DateTimeRelativeValueEnum.DateTime)
            {
                if (!SelectedDateTime.HasValue) return "";

                return SelectedDateTime.Value.ToLongDateString();
            }

            GetDateTime(out var dateTimeFrom, out var dateTimeTo);

            string valueRange = "";

            // A one-day range such as Today prints a single short date. A longer range such as
            // ThisWeek prints its Monday and Sunday as "from - to".
            if (dateTimeFrom.Value.Date == dateTimeTo.Value.Date)
            {
                valueRange = string.Format("{0}", dateTimeFrom.Value.ToShortDateString());
            }
            else
            {
                valueRange = string.Format("{0} - {1}", dateTimeFrom.Value.ToShortDateString(), dateTimeTo.Value.ToShortDateString());
            }

            return string.Format("{0} ({1})", ValueEnum, valueRange);
        }

        /// <summary>
        /// The title is always empty and assignments are ignored.
        /// </summary>
        public override string Title { get { return ""; } set { } }

        /// <summary>
        /// Kept consistent with Equals. It returns -1 for no option or for an explicit date that is
        /// missing, and the date's hash for an explicit date. For any other option it returns the
        /// option item's hash, so relative options hash alike whatever date is stored.
        /// </summary>
        public override int GetHashCode()
        {
            if (ValueEnum == null) return -1;

            if (ValueEnum.Value == DateTimeRelativeValueEnum.DateTime)
            {
                if (!SelectedDateTime.HasValue) return -1;

                return SelectedDateTime.GetHashCode();
            }

            return ValueEnum.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            DateTimeRelativeValueEnumModel dateTimeRelativeValueEnumModel = obj as DateTimeRelativeValueEnumModel;

            if (dateTimeRelativeValueEnumModel == null) return false;
            if (dateTimeRelativeValueEnumModel == this) return true;
            // Two models with no option chosen are equal, as their hash codes are.
            if ((dateTimeRelativeValueEnumModel.ValueEnum == null && ValueEnum != null) || (ValueEnum == null && dateTimeRelativeValueEnumModel.ValueEnum != null) || !Equals(dateTimeRelativeValueEnumModel.ValueEnum, ValueEnum))
            {
                return false;
            }

            // With the explicit-date option the chosen date must match too, as in GetHashCode.
            return ValueEnum == null || ValueEnum.Value != DateTimeRelativeValueEnum.DateTime || dateTimeRelativeValueEnumModel.SelectedDateTime == SelectedDateTime;
        }

        /// <summary>
        /// Computes an inclusive range for the chosen option from DateTime.Now, with From at
        /// midnight and To set by the GetDayEnd extension. Both outputs stay null when no option is
        /// chosen or when an explicit date is missing. Errors are logged and rethrown.
        /// </summary>
        public void GetDateTime(out DateTime? dateTimeFrom, out DateTime? dateTimeTo)
        {
            var dateTimeRelativeValue = this;
            BelleLor.L.Debug("");
            BelleLor.L.Debug("Enter method:");
            try
            {

                // Both outputs are assigned before the first return so that every path sets them,
                // as out parameters require.
                dateTimeFrom = null;
                dateTimeTo = null;

                if (dateTimeRelativeValue.ValueEnum == null) return;

                // Starts as the chosen option. The quarter cases replace it with the current
                // calendar quarter, and it then decides whether the quarter block after the switch
                // runs.
                DateTimeRelativeValueEnum? dateTimeRelativeValueEnumQuarter = dateTimeRelativeValue.ValueEnum.Value;

                switch (dateTimeRelativeValue.ValueEnum.Value)
                {
                    case DateTimeRelativeValueEnum.DateTime:
                        if (dateTimeRelativeValue.SelectedDateTime.HasValue)
                        {
                            dateTimeFrom = dateTimeRelativeValue.SelectedDateTime.Value.Date;
                            dateTimeTo = dateTimeRelativeValue.SelectedDateTime.GetDayEnd();
                        }
                        break;
                    case DateTimeRelativeValueEnum.Today:
                        dateTimeFrom = DateTime.Now.Date;
                        dateTimeTo = DateTime.Now.GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.Yesterday:
                        dateTimeFrom = DateTime.Now.Date.AddDays(-1);
                        dateTimeTo = DateTime.Now.AddDays(-1).GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.Tomorrow:
                        dateTimeFrom = DateTime.Now.Date.AddDays(1);
                        dateTimeTo = DateTime.Now.AddDays(1).GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.ThisWeek:
                        // Walks back from today to Monday, so From is that Monday's midnight. To
                        // walks forward to Sunday.
                        DateTime dateTime = DateTime.Now.Date;
                        while (dateTime.DayOfWeek != DayOfWeek.Monday) dateTime = dateTime.AddDays(-1);
                        dateTimeFrom = dateTime;
                        dateTime = DateTime.Now.Date;
                        while (dateTime.DayOfWeek != DayOfWeek.Sunday) dateTime = dateTime.AddDays(1);
                        dateTimeTo = dateTime.GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.NextWeek:
                        // Walks forward from tomorrow, so on a Monday From is the following
                        // Monday rather than today.
                        DateTime dateTimeNextWeek_DateFrom = DateTime.Now.Date.AddDays(1);
                        while (dateTimeNextWeek_DateFrom.DayOfWeek != DayOfWeek.Monday) dateTimeNextWeek_DateFrom = dateTimeNextWeek_DateFrom.AddDays(1);
                        dateTimeFrom = dateTimeNextWeek_DateFrom;
                        var dateTimeNextWeek_DateTo = dateTimeFrom.Value;
                        while (dateTimeNextWeek_DateTo.DayOfWeek != DayOfWeek.Sunday) dateTimeNextWeek_DateTo = dateTimeNextWeek_DateTo.AddDays(1);
                        dateTimeTo = dateTimeNextWeek_DateTo.GetDayEnd();
                        break;
                    // A rolling range of eight calendar days: the seven before today plus today.
                    // On Wednesday the 10th it runs from the 3rd to the end of the 10th.
                    case DateTimeRelativeValueEnum.WeekPeriod:
                        dateTimeFrom = DateTime.Now.AddDays(-7).Date;
                        dateTimeTo = DateTime.Now.GetDayEnd();
                        break;
                    // Today through the same weekday one week ahead, inclusive.
                    case DateTimeRelativeValueEnum.NextWeekPeriod:
                        dateTimeFrom = DateTime.Now.Date;
                        dateTimeTo = DateTime.Now.AddDays(7).GetDayEnd();
                        break;
                    // Starts from the same weekday one week back, then walks back to Monday and
                    // forward to Sunday. On Wednesday the 17th that start is the 10th, giving
                    // Monday the 8th to Sunday the 14th. On Sunday the 21st it is also 8th to
                    // 14th, the week before ThisWeek's 15th to 21st.
                    case DateTimeRelativeValueEnum.LastWeek:
                        DateTime dateTimeLastWeek_DateFrom = DateTime.Now.Date.AddDays(-7);
                        while (dateTimeLastWeek_DateFrom.DayOfWeek != DayOfWeek.Monday) dateTimeLastWeek_DateFrom = dateTimeLastWeek_DateFrom.AddDays(-1);
                        dateTimeFrom = dateTimeLastWeek_DateFrom;
                        dateTimeLastWeek_DateFrom = DateTime.Now.Date.AddDays(-7);
                        while (dateTimeLastWeek_DateFrom.DayOfWeek != DayOfWeek.Sunday) dateTimeLastWeek_DateFrom = dateTimeLastWeek_DateFrom.AddDays(1);
                        dateTimeTo = dateTimeLastWeek_DateFrom.GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.ThisMonth:
                        dateTimeFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date;
                        dateTimeTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).GetDayEnd();
                        break;
                    // A rolling 30 days before today plus today, not a calendar month.
                    case DateTimeRelativeValueEnum.MonthPeriod:
                        dateTimeFrom = DateTime.Now.Date.AddDays(-30);
                        dateTimeTo = DateTime.Now.GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.NextMonthPeriod:
                        dateTimeFrom = DateTime.Now.Date;
                        dateTimeTo = DateTime.Now.AddDays(30).GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.LastMonth:
                        // The first of this month is stepped back one month, and To is one month
                        // later minus a day. In March that gives 1 February to the end of 28 or 29
                        // February; in January it gives the previous December.
                        dateTimeFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date.AddMonths(-1);
                        dateTimeTo = dateTimeFrom.Value.AddMonths(1).AddDays(-1).GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.NextMonth:
                        dateTimeFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date.AddMonths(1);
                        dateTimeTo = dateTimeFrom.Value.AddMonths(1).AddDays(-1).GetDayEnd();
                        break;
                    // Only the current calendar quarter is picked here, for example SecondQuarter
                    // in May. The range itself is set in the block after this switch.
                    case DateTimeRelativeValueEnum.ThisQuarter:
                    case DateTimeRelativeValueEnum.PreviousQuarter:
                    case DateTimeRelativeValueEnum.NextQuarter:
                        if (DateTime.Now.Month >= 1 && DateTime.Now.Month <= 3)
                        {
                            dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.FirstQuarter;
                        }
                        else if (DateTime.Now.Month >= 4 && DateTime.Now.Month <= 6)
                        {
                            dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.SecondQuarter;
                        }
                        else if (DateTime.Now.Month >= 7 && DateTime.Now.Month <= 9)
                        {
                            dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.ThirdQuarter;
                        }
                        else
                        {
                            dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.ForthQuarter;
                        }
                        break;
                    case DateTimeRelativeValueEnum.ThisYear:
                        dateTimeFrom = new DateTime(DateTime.Now.Year, 1, 1).Date;
                        dateTimeTo = new DateTime(DateTime.Now.Year, 12, 31).GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.YearPeriod:
                        // AddYears on 29 February lands on 28 February of the previous year.
                        dateTimeFrom = DateTime.Now.Date.AddYears(-1);
                        dateTimeTo = DateTime.Now.GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.NextYearPeriod:
                        dateTimeFrom = DateTime.Now.Date;
                        dateTimeTo = DateTime.Now.Date.AddYears(1).GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.LastYear:
                        dateTimeFrom = new DateTime(DateTime.Now.Year, 1, 1).Date.AddYears(-1);
                        dateTimeTo = new DateTime(DateTime.Now.AddYears(-1).Year, 12, 31).GetDayEnd();
                        break;
                    case DateTimeRelativeValueEnum.NextYear:
                        dateTimeFrom = new DateTime(DateTime.Now.Year, 1, 1).Date.AddYears(1);
                        dateTimeTo = new DateTime(DateTime.Now.AddYears(1).Year, 12, 31).GetDayEnd();
                        break;
                }

                // Runs only for the quarter options, the only cases that leave both ends null with
                // a known option. The explicit-date option with no date also reaches this point,
                // and it is excluded here, so both ends stay null.
                if (dateTimeFrom == null && dateTimeTo == null && dateTimeRelativeValueEnumQuarter != DateTimeRelativeValueEnum.DateTime)
                {
                    //- quarter value
                    var dateTimeYear = DateTime.Now;

                    // Shifts the current quarter by one for the previous and next options. The
                    // year changes only when stepping back from the first quarter or forward from
                    // the fourth. Other options, such as ThisQuarter or a quarter chosen directly,
                    // keep the quarter unchanged.
                    switch (dateTimeRelativeValueEnumQuarter.Value)
                    {
                        case DateTimeRelativeValueEnum.FirstQuarter:
                            if (dateTimeRelativeValue.ValueEnum.Value == DateTimeRelativeValueEnum.PreviousQuarter)
                            {
                                dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.ForthQuarter;
                                dateTimeYear = dateTimeYear.AddYears(-1);
                            }
                            if (dateTimeRelativeValue.ValueEnum.Value == DateTimeRelativeValueEnum.NextQuarter) dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.SecondQuarter;
                            break;
                        case DateTimeRelativeValueEnum.SecondQuarter:
                            if (dateTimeRelativeValue.ValueEnum.Value == DateTimeRelativeValueEnum.PreviousQuarter) dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.FirstQuarter;
                            if (dateTimeRelativeValue.ValueEnum.Value == DateTimeRelativeValueEnum.NextQuarter) dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.ThirdQuarter;
                            break;
                        case DateTimeRelativeValueEnum.ThirdQuarter:
                            if (dateTimeRelativeValue.ValueEnum.Value == DateTimeRelativeValueEnum.PreviousQuarter) dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.SecondQuarter;
                            if (dateTimeRelativeValue.ValueEnum.Value == DateTimeRelativeValueEnum.NextQuarter) dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.ForthQuarter;
                            break;
                        case DateTimeRelativeValueEnum.ForthQuarter:
                            if (dateTimeRelativeValue.ValueEnum.Value == DateTimeRelativeValueEnum.PreviousQuarter) dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.ThirdQuarter;
                            if (dateTimeRelativeValue.ValueEnum.Value == DateTimeRelativeValueEnum.NextQuarter)
                            {
                                dateTimeRelativeValueEnumQuarter = DateTimeRelativeValueEnum.FirstQuarter;
                                dateTimeYear = dateTimeYear.AddYears(1);
                            }
                            break;
                        // Not reached by the options above, all of which set a quarter.
                        default: throw new System.ApplicationException(string.Format("Unexpected quarter value: '{0}'; dateTimeRelativeValue.ValueEnum.Value == {1}", dateTimeRelativeValueEnumQuarter, dateTimeRelativeValue.ValueEnum.Value));
                    }

                    // Maps the quarter to its first and last day in dateTimeYear. For example,
                    // PreviousQuarter in February gives 1 October to the end of 31 December of the
                    // previous year.
                    switch (dateTimeRelativeValueEnumQuarter.Value)
                    {
                        case DateTimeRelativeValueEnum.FirstQuarter:
                            dateTimeFrom = new DateTime(dateTimeYear.Year, 1, 1).Date;
                            dateTimeTo = new DateTime(dateTimeYear.Year, 3, 31).GetDayEnd();
                            break;
                        case DateTimeRelativeValueEnum.SecondQuarter:
                            dateTimeFrom = new DateTime(dateTimeYear.Year, 4, 1).Date;
                            dateTimeTo = new DateTime(dateTimeYear.Year, 6, 30).GetDayEnd();
                            break;
                        case DateTimeRelativeValueEnum.ThirdQuarter:
                            dateTimeFrom = new DateTime(dateTimeYear.Year, 7, 1).Date;
                            dateTimeTo = new DateTime(dateTimeYear.Year, 9, 30).GetDayEnd();
                            break;
                        case DateTimeRelativeValueEnum.ForthQuarter:
                            dateTimeFrom = new DateTime(dateTimeYear.Year, 10, 1).Date;
                            dateTimeTo = new DateTime(dateTimeYear.Year, 12, 31).GetDayEnd();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                BelleLor.L.Exception(ex, "General exception", "");
                // The exception is rethrown after logging, so callers such as ToString receive it.
                throw;
            }
            finally
            {
                BelleLor.L.Debug("Leave method");
                BelleLor.L.Debug("");
            }
        }
    }

}
