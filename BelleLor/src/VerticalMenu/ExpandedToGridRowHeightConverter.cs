/*
 * Turns an item's Expanded flag into a grid row height: true gives a star row that takes the
 * remaining space, false an Auto row sized to its content; converting back is not supported.
 */
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace BelleLor.VerticalMenu
{
	internal class ExpandedToGridRowHeightConverter : IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			return (bool)value ? new GridLength(1, GridUnitType.Star) : new GridLength(1, GridUnitType.Auto);
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			throw new System.NotImplementedException();
		}
	}
}
