/*
 * A Brotli exception that also carries a numeric code and error text; every constructor sets both,
 * and the message and inner exception go to the base class only when supplied.
 */
namespace Brotli
{
    class BrotliDecodeException : BrotliException
    {
        public int Code { get; set; }
        public string ErrorText { get; set; }

        public BrotliDecodeException(int code, string errorText)
        {
            this.Code = code;
            this.ErrorText = errorText;
        }

        public BrotliDecodeException(string message, int code, string errorText)
            : base(message)
        {
            this.Code = code;
            this.ErrorText = errorText;
        }

        public BrotliDecodeException(string message, System.Exception innerException, 
            int code, string errorText)
            : base(message, innerException)
        {
            this.Code = code;
            this.ErrorText = errorText;
        }
    }
}
