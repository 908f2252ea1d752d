/*
 * Converts between a packed ARGB number and a SolidColorBrush for WPF bindings. Convert unpacks
 * the number into bytes and prefers a matching brush from the shared ColorPicker palette.
 * ConvertBack packs a brush's color back into a long through ColorToUint. A null value throws
 * ArgumentNullException; other failures go to L.Exception and yield null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media;


namespace BelleLor
{
    public class ColorConverter : IValueConverter
    {
        /// <summary>
        /// Puts A in bits 24–31, R in 16–23, G in 8–15 and B in 0–7. For example A=0, R=1, G=2, B=3
        /// gives 65536 + 512 + 3 = 66051. The shifts run in int arithmetic before the result is
        /// widened to double.
        /// </summary>
        internal static double ColorToUint(Color color)
        {
            L.Debug();
            L.Debug("Enter method: color={0}", color);



            try
            {
                try
                {
                    double uintColor = (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
                    L.Debug("ColorNumber = {0}", uintColor);
                    return uintColor;
                }
                catch (Exception ex)
                {
                    L.Exception(ex);
                }
                // Reached only after an exception, so callers get 0 for a failed conversion.
                return 0;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            L.Debug();
            L.Debug("Enter method: value={0}, targetType={1}, parameter={2}", value, targetType, parameter);
            try
            {
                if (value == null)
                {
                    L.Error("value is null");
                    // This throw sits outside the inner try, so it reaches the binding instead of
                    // becoming null.
                    throw new ArgumentNullException("value");
                }
                try
                {
                    // Unboxing cast: value must be a boxed long, otherwise the cast throws and the
                    // catch returns null.
                    long number = (long)value;
                    // Each byte cast keeps only the low 8 bits of the shifted value; 0xFF102030
                    // gives a=0xFF, r=0x10, g=0x20, b=0x30.
                    byte a = (byte)(number >> 24);
                    byte r = (byte)(number >> 16);
                    byte g = (byte)(number >> 8);
                    byte b = (byte)(number);
                    Color color = Color.FromArgb(a, r, g, b);
                    SolidColorBrush br_ret = null;
                    // Searching the picker's palette returns the very brush instance the picker
                    // lists when the color matches. A new brush is created only when none does.
                    List<Brush> brushes_for_picker = ColorPicker.GetBrushes();
                    foreach (Brush br in brushes_for_picker)
                    {
                        if (!(br is SolidColorBrush))
                            L.Warn("br={0} is not SolidColorBrush", br);                           
                        else
                        {
                            SolidColorBrush coloredBrush = br as SolidColorBrush;
                            if (coloredBrush.Color == color)
                            {
                                L.Debug("Brush found: {0}", br);
                                br_ret = (SolidColorBrush)br;
                                break;
                            }
                        }
                    }
                    if (br_ret == null)
                    {
                        L.Debug("Brush not found, creating new...");
                        br_ret = new SolidColorBrush(color);
                        L.Debug("Done.");
                    }
                    return br_ret;
                }
                catch (Exception ex)
                {
                    L.Exception(ex);
                }
                return null;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            L.Debug();
            L.Debug("Enter method: value={0}, targetType={1}, parameter={2}", value, targetType, parameter);
            try
            {
                if (value == null)
                {
                    L.Error("value is null");
                    throw new ArgumentNullException("value");
                }
                try
                {
                    // Anything other than a SolidColorBrush, such as a gradient, converts to null.
                    SolidColorBrush br = value as SolidColorBrush;
                    if (br == null)
                    {
                        L.Warn("brush is not SolidColorBrush");
                        return null;
                    }
                    L.Debug("brush.Color={0}", br.Color);
                    long number = (long)ColorToUint(br.Color);
                    L.Debug("ColorNumber = {0}", number);
                    return number;
                }
                catch (Exception ex)
                {
                    L.Exception(ex);
                }
                return null;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}
