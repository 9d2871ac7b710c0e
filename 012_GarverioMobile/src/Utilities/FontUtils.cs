/*
 * Encodes a FontStyle as a four-character string of '1' and '0' flags in the order Bold, Italic,
 * Underline, Strikeout, and decodes it back. For example, Bold plus Underline becomes "1010".
 */
using System;
using System.Drawing;

namespace Garverio.Mobile.Utilities
{
    public static class FontUtils
    {
        public static String FontStylesToBitString(FontStyle fontStyle)
        {
            String bitString = "";
            bitString += ((fontStyle & FontStyle.Bold) == FontStyle.Bold ? '1' : '0');
            bitString += ((fontStyle & FontStyle.Italic) == FontStyle.Italic ? '1' : '0');
            bitString += ((fontStyle & FontStyle.Underline) == FontStyle.Underline ? '1' : '0');
            bitString += ((fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout ? '1' : '0');
            return bitString;
        }

        /// <summary>
        /// A string of any length other than four decodes to FontStyle.Regular. Any character other
        /// than '1' counts as an unset flag, so "1x10" gives Bold plus Underline.
        /// </summary>
        public static FontStyle BitStringToFontStyles(String bitString)
        {
            FontStyle fontStyle = 0;
            if (bitString.Length == 4)
            {
                if (bitString[0] == '1')
                {
                    fontStyle |= FontStyle.Bold;
                }
                if (bitString[1] == '1')
                {
                    fontStyle |= FontStyle.Italic;
                }
                if (bitString[2] == '1')
                {
                    fontStyle |= FontStyle.Underline;
                }
                if (bitString[3] == '1')
                {
                    fontStyle |= FontStyle.Strikeout;
                }
            }
            return fontStyle;
        }
    }
}
