/*
 * Defines an exception that only passes its message to Exception.
 */
using System;

namespace Garverio.Mobile.Exceptions
{
    public class ComException : Exception
    {
        public ComException(string sMsg) : base(sMsg) { }
    }
}
