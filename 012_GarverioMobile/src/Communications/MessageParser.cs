/*
 * Splits a ReqMessage body on U+001F and returns the first three fields as sender, time and body
 * text; any further fields are ignored.
 */
using System;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
    public class MessageParser:BaseParser
    {
        public MessageParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqMessage;
        }

        public void ReadComponents(ref string sender, ref string time, ref string body)
        {
            string[] messageSplit = _data.Split('\u001F');
            sender = messageSplit[0];
            time = messageSplit[1];
            body = messageSplit[2];
        }
    }
}
