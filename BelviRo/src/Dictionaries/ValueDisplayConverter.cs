using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

using TelraDor;
using BelleLor;
using WELVOLOR.Core;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Turns a stored property value into display text for a multi-binding, using the property's
    /// type to pick yes/no text, a looked-up record name or the raw value.
    /// </summary>
    public class ValueDisplayConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects values[0] to be either the raw string or a PropertyValueElement carrying it, and
        /// values[1] to be the PropertyType that decides how it is shown.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = values[0] as String;
            var propType = (PropertyType)values[1];

            // When values[0] is not a string, the value is read from the element; any exception
            // from that read is swallowed, so val stays null.
            if (val == null)
            {
                try
                {
                    val = (values[0] as PropertyValueElement).Value;
                }
                catch
                {

                }
                // A missing value shows nothing instead of an empty lookup.
                if (val == null)
                    return null;
            }

            // Boolean values other than "1" or "0" after trimming are not mapped and are shown as
            // stored.
            if (propType == PropertyType.Boolean)
                if (val.ToString().Trim() == "1")
                    return BooleanExtensions.ToYesNoString(true);
                else if (val.ToString().Trim() == "0")
                    return BooleanExtensions.ToYesNoString(false);

            if (propType == PropertyType.Court
                || propType == PropertyType.Department
                || propType == PropertyType.Organization
                || propType == PropertyType.Employee
                || propType == PropertyType.Persons
                || propType == PropertyType.Results
                || propType == PropertyType.DictionaryValues)
                using (VeltatecDataContext db = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    long id = 0;
                    // Blank or non-numeric text skips the lookup and falls through to the raw
                    // value: "abc" is shown as "abc", while "42" becomes the NAME of the row whose
                    // ID is 42, or null if no row matches.
                    if (!string.IsNullOrWhiteSpace(val) && long.TryParse(val, out id))
                        if (propType == PropertyType.DictionaryValues
                            || propType == PropertyType.Results)
                        {
                            // For these two kinds, the table's entity type is resolved by name
                            // from the element's tag rather than from the fixed type map.
                            var type = Type.GetType((values[0] as PropertyValueElement).PropertyTypeTag);
                            var table = db.GetTable(type);
                            // The ID filter and NAME projection run as one database query.
                            var en = table.Cast<IEnumeratorTable>().Where(x => x.ID == id)
                                .Select(x => x.NAME).FirstOrDefault();
                            return en;
                        }
                        else
                        {
                            var type = T_PROPERTY._DataTypes[propType];
                            var table = db.GetTable(type);
                            // Here the matching rows are loaded first, and NAME is picked from
                            // them in memory.
                            var en = table.Cast<IEnumeratorTable>().Where(x => x.ID == id)
                                .ToList()
                                .Select(x => x.NAME).FirstOrDefault();
                            return en;

                        }
                }

            return val;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only display is supported; converting back throws.
            throw new NotImplementedException();
        }
    }
}
