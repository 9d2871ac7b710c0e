/*
 * Converts colours to and from hexadecimal ARGB text, falling back to a caller default when
 * parsing fails.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace Garverio.Mobile.Utilities
{
    public static class ColorUtils
    {
        /// <summary>
        /// All '#' characters are removed and the rest is parsed as a 32-bit hex ARGB value, so
        /// "#FF0000FF" gives opaque blue. A six-digit "FF0000" gets alpha 0 and is fully
        /// transparent.
        /// </summary>
        public static Color HexToColor(string hexColor, Color defColor)
        {
            try
            {
                hexColor = hexColor.Replace("#", ""); 
                Int32 i = Int32.Parse(hexColor, NumberStyles.HexNumber);
                return Color.FromArgb(i);
            }
            catch
            {
                return defColor;
            }
        }

        public static string ColorToHex(Color color, string defHexColor)
        {
            System.String sHexColor;
            try
            {
                Byte a = color.A;
                sHexColor = a.ToString("X2") + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
            }
            catch
            {
                sHexColor = defHexColor;
            }
            return sHexColor;
        }
    }
}
