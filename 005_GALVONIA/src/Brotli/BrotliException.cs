/*
 * Base exception for Brotli errors, whose three constructors forward directly to Exception.
 */
using System;

namespace Brotli
{
    class BrotliException : Exception
    {
        public BrotliException() { }
        public BrotliException(string message) : base(message) { }
        public BrotliException(string message, Exception innerException) : base(message, innerException) { }
    }
}
