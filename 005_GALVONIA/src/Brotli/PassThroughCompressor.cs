/*
 * Implements the compressor interface without changing data: both methods return the same array
 * they receive.
 */
namespace Brotli
{
    class PassThroughCompressor : ICompressor
    {
        public byte[] Compress(byte[] bUncompressed)
        {
            return bUncompressed;
        }

        public byte[] Decompress(byte[] bCompressed)
        {
            return bCompressed;
        }
    }
}
