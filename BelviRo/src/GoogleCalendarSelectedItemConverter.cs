/*
 * Multi-binding converter that turns a calendar id plus a list of GoogleCalendar objects into the
 * matching calendar for a selection, and a selected calendar back into its id; in the designer
 * both directions return null.
 */
using Google.GoogleCalendar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace BelviRo
{
    public class GoogleCalendarSelectedItemConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return null;

            string calendarId = values[0] as string;
            List<GoogleCalendar> calendars = values[1] as List<GoogleCalendar>;

            // A missing list or a blank id gives no selection; otherwise the first calendar whose
            // Id equals the id is returned, or null if none does.
            if (calendars == null || string.IsNullOrWhiteSpace(calendarId))
                return null;

            return calendars.Where(x => x.Id == calendarId).FirstOrDefault();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return null;

            var calendar = value as GoogleCalendar;
            if (calendar == null)
                return new object[1];

            return new object[] { calendar.Id };
        }
    }
}
