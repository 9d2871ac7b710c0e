namespace Garverio.Utils
{
    public static class Convertions
    {
        public static byte[] StringToByteArray(string s)
        {
            byte[] byteArray = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                byteArray[i] = (byte)s[i];
            }
            return byteArray;
        }
    }
}
