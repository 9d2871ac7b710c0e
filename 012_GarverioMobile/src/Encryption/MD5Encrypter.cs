/*
 * Returns the MD5 hash of text as lowercase hex, encoding the text with the platform's default
 * code page.
 */
namespace Garverio.Mobile.Encryption
{
    using System.Text;
    using System.Security.Cryptography;

    public static class MD5Encrypter
    {
        public static string GetHash(string input)
        {
            MD5 md5Hash = System.Security.Cryptography.MD5.Create();
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();

            for(int i = 0; i < data.Length; i++)
            {
                // The "x2" format pads each byte to two digits, so 0x0A becomes "0a" and the
                // result is always 32 characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            return sBuilder.ToString();
        }
    }
}
