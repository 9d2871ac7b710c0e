/*
 * Converts text to and from a string of '0' and '1' characters, eight per character with the most
 * significant bit first. Encode writes the low eight bits of each character, so "A" (65) becomes
 * "01000001", and Decode turns each eight-character group back into one character. Base64 uses
 * both methods to move between characters and raw bit strings.
 */
using System;

namespace Garverio.OLE.Cryptography
{
    public static class Base2
    {
        //--------------------------------------------------------------------
        // Decodifica da base2
        //--------------------------------------------------------------------
        public static string Decode(string str)
        {
            int charCode = 0, weight = 128;

            // Input whose length is not a multiple of 8 throws; an empty string passes and yields
            // "".
            if ((str.Length % 8) != 0)
                throw new Exception("Encode Base2: invalid string");

            string stringRes = "";
            var count = str.Length / 8;
            for (int it = 0; it < count; it++)
            {
                // The start index ((it + 1) * 8) - 8 is simply it * 8, giving the it-th group of
                // eight.
                string partStr = str.Substring(((it + 1) * 8) - 8, 8);

                weight = 128;
                charCode = 0;
                for (int i = 0; i < 8; i++)
                {
                    // Any character other than '1' counts as a zero bit.
                    if (partStr[i] == '1')
                        charCode += weight;
                    weight >>= 1;
                }

                stringRes += ((char)charCode).ToString();
            }

            return stringRes;
        }

        //--------------------------------------------------------------------
        // Codifica in base2
        //--------------------------------------------------------------------
        public static string Encode(string str)
        {
            int charCode = 0, weight = 128;
            string stringRes = "";

            for (int i = 0; i < str.Length; i++)
            {
                charCode = str[i];
                weight = 128;

                // Only bits 7 to 0 are tested, so higher bits of a character are dropped: 256
                // encodes as "00000000".
                while (weight > 0)
                {
                    if ((charCode & weight) > 0)
                        stringRes += "1";
                    else
                        stringRes += "0";

                    weight >>= 1;
                }
            }

            return stringRes;
        }
    }
}
