/*
 * Converts between text and strings of '0'/'1' digits, eight digits per character with the most
 * significant bit first; Decode reads each 8-digit group back into one character.
 */
using System;

namespace Garverio.IO.Cryptography
{
    public static class Base2
    {
        public static string Decode(string str)
        {
            // Each character needs exactly eight digits, so any other length throws.
            if (str.Length % 8 != 0) throw new Exception("Encode Base2: invalid string");
            string ris = "";

            for (int i = 0; i < str.Length / 8; i++)
            {
                // The start index (i + 1) * 8 - 8 equals i * 8, so i = 2 reads digits 16 to 23.
                string sCar = str.Substring((i + 1) * 8 - 8, 8);
                // The weight p2 halves on each digit, so "01000001" gives 64 + 1 = 65.
                int p2 = 128, c2 = 0;

                for (int j = 0; j < 8; j++)
                {
                    // Any digit other than '1' counts as a zero bit.
                    if (sCar[j] == Convert.ToChar("1"))
                        c2 += p2;
                    p2 >>= 1;
                }

                ris += Convert.ToChar(c2);
            }

            return ris;
        }

        public static string Encode(string str)
        {
            string ris = "";

            for (int i = 0; i < str.Length; i++)
            {
                // The cast keeps only the low 8 bits of each character.
                byte c = (byte)str[i];
                int n = 128;

                while (n > 0)
                {
                    if ((c & n) > 0)
                        ris += "1";
                    else
                        ris += "0";
                    n >>= 1;
                }
            }

            return ris;
        }
    }
}
