/*
 * Converts a bool into a filter button's look, with the converter parameter choosing the aspect.
 * "back" gives a top-to-bottom red-to-dark-red gradient when true and light gray when false.
 * "opacity" gives 1.0 when true and 0.5 when false.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace BelleLor
{
    /// <summary>
    /// 색상을 적용시키는 변환기
    /// </summary>
    public class FilterButtonColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must be non-null; any text other than the two cases falls through and
            // returns null.
            switch (parameter.ToString())
            {
                case "back":
                    if ((bool)value == true)
                    {
                        LinearGradientBrush linear = new LinearGradientBrush();
                        // StartPoint (0,0) and EndPoint (0,1) are relative coordinates, so the
                        // gradient runs vertically with Red at the top.
                        linear.StartPoint = new System.Windows.Point(0, 0);
                        linear.EndPoint = new System.Windows.Point(0, 1);
                        linear.GradientStops.Add(new GradientStop(Colors.Red, 0));
                        linear.GradientStops.Add(new GradientStop(Colors.DarkRed, 1));
                        return linear;
                    }
                    else
                        return Brushes.LightGray;
                case "opacity":
                    if ((bool)value)
                        return 1.0;
                    else
                        return 0.5;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The conversion is one-way, and any attempt to convert back throws.
            throw new NotImplementedException();
        }
    }
}
