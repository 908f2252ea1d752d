/*
 * Multi-binding converter that shows the maximum width when the checked flag is true and zero
 * otherwise. Converting back yields a flag that is true for any nonzero width, plus the width
 * itself.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace BelleLor
{
    public class BoolToWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null input, a count other than two, or an unset value collapses the width to 0.0.
            if (values == null ||
           values.Count() != 2 ||
           values.Any(x => x == DependencyProperty.UnsetValue))
                return 0.0;

            bool isChecked = (bool)values[0];
            double maxWidth = (double)values[1];
            return isChecked ? maxWidth : 0;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            double width = (double)value;
            return new object[] { width != 0.0, width };
        }
    }
}
