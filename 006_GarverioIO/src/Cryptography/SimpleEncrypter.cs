using System;

namespace Garverio.IO.Cryptography
{
    public static class SimpleEncrypter
    {
        /// <summary>
        /// Decripta una stringa criptata con l'algoritmo "shl".
        /// </summary>
        /// <param name="value">La stringa criptata da decriptare.</param>
        public static string DecryptShl(string value)
        {
            string res = "";
            int n = value.Length;

            if (n == 0) return res;

            n /= 2;

            for (int i = 0; i < n; i++)
            {
                int nByte = ((Convert.ToInt32(value[i]) - Convert.ToInt32('A')) << 4) +
                            ((Convert.ToInt32(value[i + n]) - Convert.ToInt32('A')));
                res += Convert.ToChar(nByte);
            }

            return res;
        }

        /// <summary>
        /// Cripta una stringa utilizzando l'algoritmo "shl".
        /// </summary>
        /// <param name="value">La stringa da criptare.</param>
        public static string EncryptShl(string value)
        {
            int n;
            char[] outChars;
            n = value.Length;
            if (n == 0)
                return "";

            outChars = new char[n*2];

            for (int i = 0; i < n; i++)
            {
                int nByte = value[i];
                outChars[i] = Convert.ToChar(((nByte >> 4) & 15) + 65);
                outChars[i + n] = Convert.ToChar((nByte & 15) + 65);
            }

            return new string(outChars);
        }

        /// <summary>
        /// Decripta una stringa criptata con l'algoritmo "base64".
        /// </summary>
        /// <param name="value">La stringa criptata da decriptare.</param>
        public static string DecryptBase64(string value)
        {
            string res = "";
            value = Base64.Decode(value);
            for (int i = 0; i < value.Length; i++)
            {
                res += (char) (value[i] ^ ((15 * (i + 1)) & 0xFF));
            }
            return res;
        }

        /// <summary>
        /// Cripta una stringa utilizzando l'algoritmo "base64".
        /// </summary>
        /// <param name="value">La stringa da criptare.</param>
        public static string EncryptBase64(string value)
        {
            string res = "";
            for (int i = 0; i < value.Length; i++)
            {
                res += (char) (value[i] ^ ((15 * (i + 1)) & 0xFF));
            }
            res = Base64.Encode(res);
            return res;
        }
    }
}
