/*
 * Compresses and decompresses byte arrays with Brotli, reusing one memory stream and one Brotli
 * stream per direction across calls; each call clears its memory stream first.
 */
using System.IO;
using System.IO.Compression;

namespace Brotli
{
    class BrotliCompressor : ICompressor
    {
        MemoryStream msCompress = new MemoryStream();
        MemoryStream msDecompress = new MemoryStream();
        BrotliStream bsCompress;
        BrotliStream bsDecompress;
        public BrotliCompressor()
        {
            this.bsCompress = new BrotliStream(this.msCompress, 
                System.IO.Compression.CompressionMode.Compress);

            this.bsDecompress = new BrotliStream(this.msDecompress,
                System.IO.Compression.CompressionMode.Decompress);
        }

        public byte[] Compress(byte[] bUncompressed)
        {
            // Rewinding and truncating to zero drops the previous call's output, so ToArray
            // returns only what this call produced.
            this.msCompress.Seek(0, System.IO.SeekOrigin.Begin);
            this.msCompress.SetLength(0);
            this.bsCompress.Write(bUncompressed, 0, bUncompressed.Length);
            // Pushes buffered compressed output into msCompress before it is copied out.
            this.bsCompress.Flush();
            byte[] compressed = this.msCompress.ToArray();
            return compressed;
        }

        public byte[] Decompress(byte[] bCompressed)
        {
            this.msDecompress.Seek(0, System.IO.SeekOrigin.Begin);
            this.msDecompress.SetLength(0);
            this.msDecompress.Write(bCompressed, 0, bCompressed.Length);
            this.msDecompress.Flush();
            // Rewound so the decoder reads the newly written input from its start.
            this.msDecompress.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] buffer = new byte[1024];
            // One Read into the 1024-byte buffer; the result is trimmed to the bytes actually
            // read, at most 1024.
            int size = this.bsDecompress.Read(buffer, 0, 1024);
            byte[] uncompressed = new byte[size];
            System.Array.Copy(buffer, uncompressed, size);
            return uncompressed;
        }
    }
}
