/*
 * Passes a bound value through unchanged unless it is a string, which becomes null. The value is
 * logged on entry, exceptions are logged and rethrown, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BelleLor
{
  public class TabControlTagConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      L.Debug("");
      L.Debug("Enter method: value={0}", value);
      try
      {
        // A null value is not a string, so it passes through as null.
        if (value is string)
        {
          return null;
        }
        return value;
      }
      catch (Exception ex)
      {
        L.Exception(ex, "General exception");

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
