using System.Linq;
using System.Text;
using System.Security.Cryptography;


namespace Garverio.OLE.Cryptography
{
    public static class MD5Encrypter
    {
        public static string GetHash(string input)
        {
            // Create a new instance of the MD5 object.
            MD5 md5Hasher = MD5.Create();

            byte[] data = md5Hasher.ComputeHash(System.Text.Encoding.Default.GetBytes(input)); ;
            md5Hasher.Dispose();

            // Return the hexadecimal string.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Loop through each byte of the hashed data and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString("x2"));
            }

            return sb.ToString();
        }


    }
}
