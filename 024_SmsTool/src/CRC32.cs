using System;
using System.Text;

namespace SmsTool
{
    /// <summary>
    /// CRC-32 (IEEE 802.3, polynomial 0xEDB88320) of a text; Params uses it to turn the phone
    /// number into the code sent to the barcode service.
    /// </summary>
    internal static class CRC32
    {
        private static readonly uint[] _Table = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[i] = c;
            }
            return table;
        }

        internal static uint Compute(string text)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(text))
            {
                crc = _Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return ~crc;
        }
    }
}
