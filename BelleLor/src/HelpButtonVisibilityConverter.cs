/*
 * Turns a bound value into the help button's visibility: Visible only when the default help
 * processor is enabled and the value is a Window, Collapsed otherwise. Exceptions are logged and
 * rethrown to the binding.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelleLor.HelpSystem;

namespace BelleLor
{
  public class HelpButtonVisibilityConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      L.Debug("");
      L.Debug("Enter method:");
      try
      {
        if (!HelpProcessor.Default.IsEnabled)
          return Visibility.Collapsed;
        var window = value as Window;
        if (window == null)
          return Visibility.Collapsed;
        if (HelpProcessor.Default.IsEnabled)
        {
          return Visibility.Visible;
        }
        return Visibility.Collapsed;
      }
      catch (Exception ex)
      {
        L.Exception(ex, "General exception");

        // A bare throw keeps the original stack trace after logging.
        throw;
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
