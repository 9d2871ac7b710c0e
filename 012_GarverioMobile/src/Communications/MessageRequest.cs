/*
 * Builds a direct ReqMessage request from the given sender. The fields are the recipient id, the
 * message text, and the recipient type in parentheses followed by a space and the name, split by
 * char 31.
 */
#region Use

using Garverio.Mobile.Metadata;

#endregion

namespace Garverio.Mobile.Communications
{
    public class MessageRequest : BaseRequest
    {
        public MessageRequest(Definitions.CommunicationSender comSender, Recipient recipient, string sMessage)
        {
            _communicationType = Definitions.CommunicationType.ReqMessage;
            _communicationSender = comSender;
            _data = recipient.Id.ToString() + (char) 31 + sMessage + (char) 31 + "(" + recipient.Type + ") " + recipient.Name;
            _requestType = Definitions.RequestType.Direct;
        }
    }
}
