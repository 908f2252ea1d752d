/*
 * Looks up a user type by its ID in T_USER_TYPEs and returns that type's Name for display. Each
 * call opens its own AuthorizationDataContext, and ConvertBack always yields null.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace BelleLor
{
    class AccountTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BelleLor.Authorization.AuthorizationDataContext context = new BelleLor.Authorization.AuthorizationDataContext(DbSettingsCtrl.ConnectionString);
            // The cast unboxes value, so the binding must supply a boxed long. An int or another
            // numeric box throws InvalidCastException.
            var types = from type in context.T_USER_TYPEs
                        where type.ID == (long)value
                        select type;

            return types.FirstOrDefault().Name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
