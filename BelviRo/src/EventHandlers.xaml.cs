/*
 * Provides a resource dictionary type whose constructor does nothing, and a one-way value
 * converter that yields a tab's height while it is selected and zero otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BelviRo
{
    public class EventHandlers : ResourceDictionary
    {
        public EventHandlers()
        {
        }
    }

    public class TabHeighConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// A selected TabItem returns its own Height. An unselected one returns 0.0, and any other
        /// value returns 0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is TabItem)
            {
                TabItem item = value as TabItem;
                if (!item.IsSelected)
                    return 0d;
                else
                {
                    return item.Height;
                }
            }
            else
                return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

}
