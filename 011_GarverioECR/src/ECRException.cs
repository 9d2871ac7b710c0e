/*
 * Exception that carries a numeric error code and prefixes it to the message; for example, code -1
 * with the text "Timeout" reads as "[-1]Timeout".
 */
using System;

namespace Garverio.ECR
{
    public class ECRException : Exception
    {
        private int _errorCode;
        public ECRException(String message, int errorCode) : 
            base(message)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Reads the code each time it is called, so changing ErrorCode later also changes Message.
        /// </summary>
        public override string Message
        {
            get
            {
                return "[" + _errorCode.ToString() + "]" + base.Message;
            }
        }

        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
            }
        }
    }
}
