/*
 * Compresses and decompresses byte arrays with Brotli, reusing one memory stream and one Brotli
 * stream per direction across calls; each call clears its memory stream first.
 */
using System.IO;
using System.IO.Compression;

namespace Brotli
{
    class BrotliCompressor : ICompressor, System.IDisposable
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
            byte[] buffer = new byte[65536];
            // The decoder stops once this input is consumed, even with output still pending, so
            // the buffer must hold the whole message; reads until the decoder yields no more.
            MemoryStream msOut = new MemoryStream();
            int size;
            while ((size = this.bsDecompress.Read(buffer, 0, buffer.Length)) > 0)
            {
                msOut.Write(buffer, 0, size);
            }
            byte[] uncompressed = msOut.ToArray();
            return uncompressed;
        }

        public void Dispose()
        {
            this.bsCompress.Dispose();
            this.bsDecompress.Dispose();
            this.msCompress.Dispose();
            this.msDecompress.Dispose();
        }
    }
}
