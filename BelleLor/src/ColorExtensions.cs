using System;
using System.Windows.Media;

namespace BelleLor
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Цветовой тон (угол в радианах)
        /// </summary>
        public static double GetHue(this Color color)
        {
            // Hue angle from the opponent axes x = 2R−G−B and y = √3·(G−B). Example: pure red
            // gives atan2(0, 510) = 0; pure green gives about 2.09 (120°).
            return Math.Atan2(Math.Sqrt(3) * (color.G - color.B), 2 * color.R - color.G - color.B);
        }

        public static ulong ToARGB(this Color color)
        {
            // Packs as 0xAARRGGBB. Each channel is widened to ulong before shifting, so A ≥ 128
            // stays in the low 32 bits.
            return ((ulong)color.A << 24) | ((ulong)color.R << 16) | ((ulong)color.G << 8) | color.B;
        }
    }
}
