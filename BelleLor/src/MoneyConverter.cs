/*
 * Formats money values for WPF bindings. Convert renders a boxed decimal or double as a currency
 * string, and renders any other value, including null, as zero in currency form. The culture
 * argument is ignored, and formatting always follows CultureInfo.CurrentCulture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BelleLor
{
    public class MoneyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is decimal)
            {
                return value == null ? 0.ToString("C", System.Globalization.CultureInfo.CurrentCulture) : (value as decimal?).Value.ToString("C", System.Globalization.CultureInfo.CurrentCulture);
            }
            else if (value is double)
            {
                return value == null ? 0.ToString("C", System.Globalization.CultureInfo.CurrentCulture) : (value as double?).Value.ToString("C", System.Globalization.CultureInfo.CurrentCulture);
            }
            else
            {
                // Ints, strings and every other type land here too, so a boxed int 5 shows as zero
                // currency.
                return 0.ToString("C", System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
