/*
 * Supplies a drop shadow to bindings whatever the bound value: each conversion returns one shared
 * effect instance, or null while the process is set to render in software only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace BelleLor
{
  public class EffectConverter : IValueConverter
  {
    readonly DropShadowEffect dsf = new DropShadowEffect()
    {
      BlurRadius = 0,
      Color = ShadowColor,
      ShadowDepth = 1,
      Direction = 270
    };
    /// <summary>
    /// Static, so it is initialized before the instance field dsf reads it, even though it is
    /// declared below it.
    /// </summary>
    static readonly Color ShadowColor = Color.FromArgb(255, 235, 235, 235);

    public object Convert(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
      if (RenderOptions.ProcessRenderMode == System.Windows.Interop.RenderMode.SoftwareOnly) return null;
        return dsf;
    }

    public object ConvertBack(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
