/*
 * Decodes a password stored as letters by pairing each character in the first half with the one at
 * the same place in the second.
 */
namespace Garverio.Mobile.Encryption
{
    using System;

    public static class SimpleEncrypter
    {
        public static string DecodePassword(string sPassword)
        {
            string res = "";
            int i;

            int n = sPassword.Length;
            if(n == 0) return res;
            n = n / 2;


            for(i = 0; i < n; i++)
            {
                // Shift binds looser than minus, so (first - 'A') << 4 is added to (second - 'A');
                // for example, "EB" gives (4 << 4) + 1 = 65, which is 'A'. With an odd length, the
                // last character is ignored.
                int encodeValue = (Convert.ToInt32(sPassword[i]) - Convert.ToInt32('A') << 4) +
                    (Convert.ToInt32(sPassword[i + n]) - Convert.ToInt32('A'));

                res = res + Convert.ToChar(encodeValue);
            }

            return res;
        }
    }
}
