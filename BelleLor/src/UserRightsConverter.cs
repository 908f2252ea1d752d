/*
 * Looks up a right by its ID in T_RIGHTs and returns that right's Name for display. Every
 * conversion opens a new AuthorizationDataContext, and converting back returns null.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace BelleLor
{
    class UserRightsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BelleLor.Authorization.AuthorizationDataContext context = new BelleLor.Authorization.AuthorizationDataContext(DbSettingsCtrl.ConnectionString);
            // Unboxing with (Int64) needs value to arrive as a boxed long. Any other boxed type
            // fails the cast.
            var rights = from right in context.T_RIGHTs
                         where right.ID == (Int64)value
                         select right;

            return rights.FirstOrDefault().Name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
