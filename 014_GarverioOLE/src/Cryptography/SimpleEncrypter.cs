using System;

namespace Garverio.OLE.Cryptography
{
    /// <summary>
    /// Questa classe implementa degli algoritmi di crittografia molto semplici, 
    /// assolutamente non sicuri, ma vengono usati per dare un minimo di crittografia
    /// in campi di database in cui le password non hanno bisogno di molta segretezza.
    /// </summary>
    public static class SimpleEncrypter
    {
        // Decodifica i dati crittografati con l algoritmo EncodeShl
        public static string DecryptShl(string value)
        {
            string stringRes = "";
            int valueLen = value.Length;
            if (valueLen == 0) // Nessuna crittografia o chiave vuota
                return stringRes;
            valueLen /= 2;

            for (int i = 0; i < valueLen; i++)
            {
                // Lettura a otto a otto dei bit rilevati
                int charCode = ((Convert.ToInt32(value[i]) - Convert.ToInt32('A')) << 4) +
                                (Convert.ToInt32(value[i + valueLen]) - Convert.ToInt32('A'));

                stringRes += Convert.ToChar(charCode).ToString();
            }

            return stringRes;
        }


        // Crittografia field con uno shift a 8-bit 
        public static string EncryptShl(string value)
        {
            if (value.Length == 0)
                return "";

            char[] buff = new char[value.Length * 2];
            int valueLen = value.Length;

            for (int i = 0; i < valueLen; i++)
            {
                int charCode = value[i];
                buff[i] = (char)(((charCode >> 4) & 0x0f) + 'A');
                buff[i + valueLen] = (char)((charCode & 0x0f) + 'A');
            }

            return new string(buff);
        }


        //------------------------------------------------------------------
        public static string DecryptBase64(string value)
        {
            string stringRes = "";

            value = Base64.Decode(value);

            for (int i = 0; i < value.Length; i++)
            {
                stringRes += ((char)((value[i]) ^ ((15 * (i + 1)) & 0xFF))).ToString();
            }

            return stringRes;
        }


        public static string EncryptBase64(string value)
        {
            string stringRes = "";

            for (int i = 0; i < value.Length; i++)
            {
                stringRes += ((char)(value[i] ^ ((15 * (i + 1)) & 0xFF))).ToString();
            }

            return Base64.Encode(stringRes);
        }
    }


}
