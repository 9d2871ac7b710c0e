/*
 * The compressor that the TCP framer uses per terminal session, and the Brotli stream it is
 * written against, taken from the BrotliSharpLib package.
 */
using System.IO;
using System.IO.Compression;

namespace Brotli
{
    interface ICompressor
    {
        byte[] Compress(byte[] bUncompressed);
        byte[] Decompress(byte[] bCompressed);
    }

    class BrotliStream : BrotliSharpLib.BrotliStream
    {
        public BrotliStream(Stream stream, CompressionMode mode)
            : base(stream, mode, true)
        {
        }
    }
}
