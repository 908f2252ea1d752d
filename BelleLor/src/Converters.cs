using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.CodeDom;

namespace BelleLor
{
    /// <summary>
    /// Для привязки данных. Конвертируем DateTime в наиболее длинную строку
    /// </summary>
    public class DateToLongDateTime : IValueConverter
    {
        #region члены IValueConverter

        /// <summary>
        /// Gives the long date, a space, then the short time. The time is dropped at exactly
        /// midnight, so a date-only value shows as the date with a trailing space.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string sDate = "";
            string sTime = "";
            DateTime? dt = null;
            if (value is DateTime)
            {
                sDate = ((DateTime)value).ToLongDateString();
            }
            else if (value is DateTime?)
            {
                // A null nullable date gives null here; concatenation turns it into an empty
                // string, so the result is a single space.
                sDate = ((DateTime?)value).HasValue ? ((DateTime?)value).Value.ToLongDateString() : null;
            }
            if (value is DateTime)
            {
                dt = (DateTime)value;
            }
            else if (value is DateTime? && ((DateTime?)value).HasValue)
            {
                dt = ((DateTime?)value).Value;
            }

            if (dt.HasValue)
            {
                // Milliseconds are ignored, so 00:00:00.500 still counts as midnight and shows no
                // time.
                if (dt.Value.Hour != 0 || dt.Value.Minute != 0 || dt.Value.Second != 0)
                    sTime = dt.Value.ToShortTimeString();
            }

            return sDate + " " + sTime;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
    /// <summary>
    /// Конвертируем utc в локальную дату и время
    /// </summary>
    public class DateToLongDateTimeLocal : IValueConverter
    {
        #region члены IValueConverter

        /// <summary>
        /// Treats the value as UTC, or unspecified, and shows local date and time. The time is
        /// always shown, midnight included, unlike DateToLongDateTime. A value already of kind
        /// Local is not shifted.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string sDate = "";
            string sTime = "";
            if (value is DateTime)
            {
                DateTime dt = ((DateTime)value);
                dt=dt.ToLocalTime();
                sDate = dt.ToLongDateString();
            }
            else if (value is DateTime?)
            {
                sDate = ((DateTime?)value).HasValue ? ((DateTime?)value).Value.ToLocalTime().ToLongDateString() : null;
            }
            if (value is DateTime)
            {
                DateTime dt = ((DateTime)value);
                dt=dt.ToLocalTime();
                sTime = dt.ToShortTimeString() ;
            }
            else if (value is DateTime?)
            {
                sTime = ((DateTime?)value).HasValue ? ((DateTime?)value).Value.ToLocalTime().ToShortTimeString() : null;
            }
            return sDate + " " + sTime;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
    /// <summary>
    /// The long date under the name the program's lists use; it is DateToLongDateTime, so a value
    /// with a time of day also shows the time.
    /// </summary>
    public class DateToLongDate : DateToLongDateTime
    {
    }

    /// <summary>
    /// Для привязки данных. Конвертируем DateTime в короткую строку даты
    /// </summary>
    public class DateToShortDate : IValueConverter
    {
        /// <summary>
        /// A DateTime, or a DateTime? with a value, gives its short date in the current culture;
        /// anything else gives an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
                return ((DateTime)value).ToShortDateString();
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Конвертер. Собираем полное имя Фамилия Имя Отчество
    /// в виде одной строки
    /// </summary>
    public class UserFullNameConverter : IValueConverter
    {
        #region члены IValueConverter

        /// <summary>
        /// Reads Name, SurName and Patronymic by reflection from any object, so the bound type
        /// needs no shared interface. Missing properties give empty parts, while a null value
        /// throws. The order is surname, name, patronymic, joined by single spaces.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string sName = "";
            string sSurName = "";
            string sPatronymic = "";
            PropertyInfo inf = value.GetType().GetProperty("Name");
            if (inf != null) sName = (string)inf.GetValue(value, null);
            inf = value.GetType().GetProperty("SurName");
            if (inf != null) sSurName = (string)inf.GetValue(value, null);
            inf = value.GetType().GetProperty("Patronymic");
            if (inf != null) sPatronymic = (string)inf.GetValue(value, null);
            return string.Format("{0} {1} {2}", sSurName, sName, sPatronymic);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
