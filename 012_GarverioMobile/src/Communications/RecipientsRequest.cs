/*
 * Builds a direct ReqRecipients request with empty data. Only the sender, chosen by the caller,
 * differs between instances.
 */
#region Use

#endregion

namespace Garverio.Mobile.Communications
{
    public class RecipientsRequest : BaseRequest
    {
        public RecipientsRequest(Definitions.CommunicationSender comSender)
        {
            _communicationType = Definitions.CommunicationType.ReqRecipients;
            _communicationSender = comSender;
            _data = "";
            _requestType = Definitions.RequestType.Direct;
        }
    }
}
