/*
 * Returns the MD5 digest of a string as 32 lowercase hex characters; the bytes come from
 * Encoding.Default, so the result depends on that encoding.
 */
using System.Security.Cryptography;
using System.Text;

namespace Garverio.IO.Cryptography
{
    public static class MD5Encrypter
    {
        public static string GetHash(string input)
        {
            MD5 md5 = MD5.Create();
            byte[] inputBytes = Encoding.Default.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            var sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // The "x2" format gives two hex digits per byte.
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
