/*
 * Builds a direct ReqSetup request from the given sender, with the waiter string, unchanged, as
 * the whole data field.
 */
#region Use


#endregion

namespace Garverio.Mobile.Communications
{
    public class PreSetupRequest : BaseRequest
    {
        public PreSetupRequest(Definitions.CommunicationSender comSender, string waiter)
        {
            _communicationType = Definitions.CommunicationType.ReqSetup;
            _communicationSender = comSender;
            _data = waiter;
            _requestType = Definitions.RequestType.Direct;
        }
    }
}
