using System.Text;

namespace GALVONIA.Hermes.Basic
{
    /// <summary>
    /// Byte forms of the values sent to the terminal (little endian, zero terminated text).
    /// </summary>
    public static class FromToBytes
    {
        public static byte[] Int16ToBytes(short value)
        {
            return new byte[] { (byte)value, (byte)(value >> 8) };
        }

        public static byte[] StringToBytes(string text)
        {
            byte[] chars = Encoding.GetEncoding(1252).GetBytes(text ?? string.Empty);
            byte[] result = new byte[chars.Length + 1];
            chars.CopyTo(result, 0);
            return result;
        }
    }
}
