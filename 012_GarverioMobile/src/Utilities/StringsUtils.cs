/*
 * Text helpers for UI code. It offers trimmed, optionally case-insensitive string comparison,
 * pixel-based truncation with an ellipsis, word wrapping measured against a Graphics and Font, and
 * unpacking of base64 gzip text. WrapText relies on ApplyEllipsis to cut any line that still
 * exceeds the width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Ionic.Zlib;

namespace Garverio.Mobile.Utilities
{
    public static class StringsUtils
    {
        /// <summary>
        /// Both strings are trimmed before comparing, and a null argument throws from Trim.
        /// scmContains asks whether str1 contains str2, scmMatch uses culture-sensitive CompareTo,
        /// and any other mode returns false.
        /// </summary>
        public static bool Compare(String str1, String str2, bool caseSensitive, StringCompareMode strCompareMode)
        {
            bool bComp = false;
            str1 = str1.Trim();
            str2 = str2.Trim();

            if (!caseSensitive)
            {
                str1 = str1.ToUpper();
                str2 = str2.ToUpper();
            }

            switch (strCompareMode)
            {
                case StringCompareMode.scmContains:
                    bComp = str1.Contains(str2);
                    break;
                case StringCompareMode.scmMatch:
                    bComp = (str1.CompareTo(str2) == 0);
                    break;
            }
            return bComp;
        }

        public static string ApplyEllipsis(Graphics graphics, string text, Control container, Size size, Font font)
        {
            SizeF sizeF = graphics.MeasureString(text, font);

            // Each pass drops four characters and appends "...", a net one character shorter:
            // "ABCDEFGH" becomes "ABCD...", then "ABC...". Text of three characters or fewer is
            // never cut further, even if it is still too wide.
            while (sizeF.Width > size.Width && text.Length > 3)
            {
                text = text.Substring(0, text.Length - 4) + "...";
                sizeF = graphics.MeasureString(text, font);
            }
            return text;
        }

        public static List<string> WrapText(Graphics graphics, string text, Control container)
        {
            return StringsUtils.WrapText(graphics, text, container, container.Size, container.Font);
        }

        public static List<string> WrapText(Graphics graphics, string text, Control container, Size size, Font font)
        {
            string wordSeparator = " ";
            // Splitting on single spaces keeps empty entries for repeated spaces. Empty text
            // yields one empty entry and therefore no lines.
            var originalArray = new List<string>(text.Split(wordSeparator[0]));
            var finalArray = new List<string>();

            // Iterates over the text split by the separator
            string currentLine = "";
            for (int i = 0; i < originalArray.Count; i++)
            {
                string appendedString = currentLine + (i == 0 ? "" : wordSeparator) + originalArray[i];
                string textToMeasure = appendedString;

                SizeF sizeF = graphics.MeasureString(textToMeasure, font);
                // A word starts a new line only when the current line is non-empty. A single word
                // wider than the box therefore stays alone on its line and is cut by
                // ApplyEllipsis.
                if (sizeF.Width > size.Width && currentLine != "")
                {
                    currentLine = StringsUtils.ApplyEllipsis(graphics, currentLine, container, size, font);
                    finalArray.Add(currentLine);
                    currentLine = originalArray[i];
                }
                else
                {
                    currentLine = appendedString;
                }
            }

            if (currentLine != "")
            {
                currentLine = StringsUtils.ApplyEllipsis(graphics, currentLine, container, size, font);
                finalArray.Add(currentLine);
            }

            return finalArray;
        }

        /// <summary>
        /// Invalid base64 throws FormatException, and the decompressed bytes are read as UTF-8.
        /// </summary>
        public static String DecodeBase64Gzip(String input)
        {
            byte[] bytes = Convert.FromBase64String(input);
            MemoryStream stream = new MemoryStream(bytes);
            Stream gzip = new GZipStream(stream, CompressionMode.Decompress);
            return new StreamReader(gzip, System.Text.Encoding.UTF8).ReadToEnd();
        }
    }
}
