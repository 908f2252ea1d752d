using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using BelleLor;
using TelraDor;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Lists the live rows of the dictionary table a property's type tag names (an assembly
    /// qualified type name, see PropertyTypeTagToTypeConverter), as id text and name pairs, for the
    /// value editor of dictionary and result properties.
    /// </summary>
    public class PropertyTypeTagToValuesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var typeName = value as string;
            if (string.IsNullOrWhiteSpace(typeName))
                return null;

            using (var db = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
            {
                return db.GetTable(Type.GetType(typeName)).Cast<IEnumeratorTable>().ToList()
                    .Where(x => !x.IsRemoved)
                    .OrderBy(x => x.NAME)
                    .Select(x => new KeyValuePair<string, string>(x.ID.ToString(), x.NAME))
                    .ToList();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
