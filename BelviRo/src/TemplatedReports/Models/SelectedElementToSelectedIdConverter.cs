/*
 * WPF binding converter that turns a selected EnumeratorElement into its Id. It gives null for
 * null or for a value of any other type, and ConvertBack returns its input unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BelviRo.Dictionaries;

namespace BelviRo.TemplatedReports.Models
{
    public class SelectedElementToSelectedIdConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            EnumeratorElement selectedItem = value as EnumeratorElement;


            if (selectedItem == null) return null;

            return selectedItem.Id;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

}
