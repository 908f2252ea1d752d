/*
 * Ignores the bound value and parameter and returns true exactly when the current user has the
 * ViewAndModifyCases right, otherwise false.
 */
using System;
using System.Windows.Data;

namespace BelviRo
{
    public class RightsToBoolInverseConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool ret = false;
            if (AccessControl.HasRight(AccessControl.Right.ViewAndModifyCases, false))
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding back to the source is not supported; use the converter one-way.
            throw new NotImplementedException();
        }

        #endregion
    }
}
