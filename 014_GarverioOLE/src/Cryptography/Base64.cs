/*
 * Encodes text with a six-bit alphabet of '0'-'9', 'A'-'Z', 'a'-'z', '$' and '%', working through
 * the bit strings made by Base2. Encode splits the bits into groups of six, padding the end with
 * zeros, and maps each group to one symbol. Decode maps each symbol back to six bits, cuts the
 * result to whole bytes and rebuilds the characters.
 */
using System;


namespace Garverio.OLE.Cryptography
{
    public static class Base64
    {
        // Codice in base64
        public static string Encode(string str)
        {
            string stringRes = "", subPattern = "";

            subPattern = Base2.Encode(str);
            // Zero padding fills the last group: "A" gives "01000001", padded to "010000010000".
            if ((subPattern.Length % 6) != 0)
                subPattern = subPattern.PadRight(subPattern.Length + (6 - subPattern.Length % 6), '0');

            var count = subPattern.Length / 6;
            for (int i = 0; i < count; i++)
            {
                // The "00" prefix makes eight bits, so Base2.Decode returns a character whose
                // value is 0 to 63; "010000" gives 16.
                char c = Base2.Decode("00" + subPattern.Substring(((i + 1) * 6) - 6, 6))[0];

                // Values 0-9 become digits, 10-35 become 'A'-'Z', 36-61 become 'a'-'z', 62 becomes
                // '$' and 63 becomes '%'; 16 gives 'G', so "A" encodes as "GG".
                if (c >= 0 && c <= 9)
                    c = (char)(c + 48);
                else if (c >= 10 && c <= 35)
                    c = (char)(c - 10 + 65);
                else if (c >= 36 && c <= 61)
                    c = (char)(c - 36 + 97);
                else if (c == 62)
                    c = (char)36;
                else if (c == 63)
                    c = (char)37;

                stringRes += ((char)c).ToString();
            }

            return stringRes;
        }


        // Decodifica da base64
        public static string Decode(string str)
        {
            string stringRes = "", subPattern = "";

            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];

                // Any character outside the alphabet and '$' or '%' throws.
                if (Char.IsNumber(c))
                    c = (char)(c - 48);
                else if (Char.IsUpper(c))
                    c = (char)(c - 65 + 10);
                else if (Char.IsLower(c))
                    c = (char)(c - 97 + 36);
                else if (c == '$')
                    c = (char)62;
                else if (c == '%')
                    c = (char)63;
                else
                    throw new Exception("DecodeBase64: invalid string");

                // Encoding a value from 0 to 63 gives "00" followed by six bits, and Substring(2,
                // 6) keeps those six bits.
                subPattern += Base2.Encode(c.ToString()).Substring(2, 6);
            }

            var remind = subPattern.Length % 8;
            if (remind != 0)
            {
                if (remind == 4 && remind * 8 > subPattern.Length) // Converte la lunghezza in 1
                    remind = 1;
                // Trailing bits that do not fill a byte are the padding added by Encode and are
                // dropped: "GG" gives 12 bits, cut to "01000001", which decodes to "A".
                subPattern = subPattern.Substring(0, subPattern.Length - subPattern.Length % 8);
            }

            return Base2.Decode(subPattern);
        }
    }
}
