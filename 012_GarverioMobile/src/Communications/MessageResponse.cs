/*
 * Acknowledges a message by its serial. It hands empty data, the serial, ReqMessage and the sender
 * to the inherited Initialize.
 */
#region Use


#endregion

namespace Garverio.Mobile.Communications
{
    public class MessageResponse : BaseRequest
    {
        public MessageResponse(Definitions.CommunicationSender comSender, int nSerial)
        {
            Initialize("", nSerial, Definitions.CommunicationType.ReqMessage, comSender);
        }
    }
}
