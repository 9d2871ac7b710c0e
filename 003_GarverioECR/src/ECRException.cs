using System;

namespace Garverio.ECR
{
    /// <summary>
    /// This class is the Custom Exception class
    /// It adds an error code to standard Exception
    /// It provides enriched format in Message by prepending the errorCode
    /// </summary>
    public class ECRException : Exception
    {
        private int _errorCode;

        public ECRException(string message, int errorCode) : base(message) 
        {
            _errorCode = errorCode;
        }
        
        public override string Message
        {
            get
            {
                return "[" + _errorCode.ToString() + "]" + base.Message;
            }
        }

        public int ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
    }
}
