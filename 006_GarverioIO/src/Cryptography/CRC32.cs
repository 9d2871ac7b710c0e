namespace Garverio.IO.Cryptography
{
    /// <summary>
    /// CRC-32 (polynomial 0xEDB88320, reflected, initial and final value 0xFFFFFFFF).
    /// The masked form rotates the CRC right by 15 bits and adds a constant, so that a CRC
    /// stored beside the data it covers does not look like a CRC of that data.
    /// </summary>
    public static class CRC32
    {
        private const uint Polynomial = 0xEDB88320;
        private const uint MaskDelta = 0xA282EAD8;

        private static readonly uint[] _table = BuildTable();

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ Polynomial : crc >> 1;
                table[i] = crc;
            }
            return table;
        }

        public static uint Compute(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i < data.Length; i++)
                crc = (crc >> 8) ^ _table[(crc ^ data[i]) & 0xFF];
            return crc ^ 0xFFFFFFFF;
        }

        public static uint Compute(string text)
        {
            return Compute(System.Text.Encoding.UTF8.GetBytes(text));
        }

        public static uint ComputeMasked(byte[] data)
        {
            uint crc = Compute(data);
            return unchecked(((crc >> 15) | (crc << 17)) + MaskDelta);
        }
    }
}
