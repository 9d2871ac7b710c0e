/*
 * Encodes text into a 64-symbol alphabet and back, using Base2 bit strings as the middle step.
 * Encode cuts the bits into 6-bit groups and maps each group to a digit, an uppercase letter, a
 * lowercase letter, '$' or '%'. Decode maps each symbol back to its 6 bits, joins the groups and
 * rebuilds the characters with Base2.Decode.
 */
using System;

namespace Garverio.IO.Cryptography
{
    public static class Base64
    {
        public static string Encode(string str)
        {
            string ris = "", s;
            int c;

            s = Base2.Encode(str);

            // Zero bits fill the last group. For example, "A" gives 8 bits, which are padded to 12
            // and become two symbols.
            if (s.Length % 6 != 0)
                s = s.PadRight(s.Length + 6 - s.Length % 6, '0');

            for (int i = 0; i < s.Length / 6; i++)
            {
                // The "00" prefix makes eight digits, so Base2.Decode returns one character whose
                // code is the 6-bit value, from 0 to 63.
                c = Base2.Decode("00" + s.Substring((i + 1) * 6 - 6, 6))[0];

                // Values 0-9 map to '0'-'9', 10-35 to 'A'-'Z' and 36-61 to 'a'-'z'; 62 maps to
                // code 36 ('$') and 63 to code 37 ('%'). For example, "A" becomes 010000 010000,
                // which is 16 and 16, so the result is "GG".
                if (c >= 0 && c <= 9)
                    c += 48;
                else
                {
                    if (c >= 10 && c <= 35)
                        c += 65 - 10;
                    else
                    {
                        if (c >= 36 && c <= 61)
                            c += 97 - 36;
                        else
                        {
                            if (c == 62)
                                c = 36;
                            else
                            {
                                if (c == 63)
                                    c = 37;
                            }
                        }
                    }
                }

                ris += Convert.ToChar(c);
            }

            return ris;
        }

        public static string Decode(string str)
        {
            string ris = "";

            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];

                // Each symbol is turned back into its 6-bit value, and any symbol outside the
                // alphabet throws.
                if (Char.IsNumber(ch))
                    ch = (char)(ch - 48);
                else
                {
                    if (char.IsUpper(ch))
                        ch = (char)(ch - 65 + 10);
                    else
                    {
                        if (char.IsLower(ch))
                            ch = (char)(ch - 97 + 36);
                        else
                        {
                            if (ch == '$')
                                ch = (char)62;
                            else
                            {
                                if (ch == '%')
                                    ch = (char)63;
                                else throw new Exception("DecodeBase64: invalid string");
                            }
                        }
                    }
                }

                // Base2.Encode gives eight digits, the first two of them zero, so Substring(2, 6)
                // keeps only the six data bits.
                ris += Base2.Encode(ch.ToString()).Substring(2, 6);
            }

            // The padding bits that do not fill a whole byte are dropped, so "GG" gives 12 bits,
            // is cut to 8 and decodes to "A".
            if (ris.Length % 8 != 0) ris = ris.Substring(0, (ris.Length / 8) * 8);
            return Base2.Decode(ris);
        }
    }
}
