/*
 * Builds a direct Retail Mobile ReqObjectsState request with empty data. Only the sender sets it
 * apart from ReservationsRequest, which has the same type and empty data.
 */
namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// For Retail Mobile
    /// </summary>
    public class MemorySlotsRequest : BaseRequest
    {
        public MemorySlotsRequest()
        {
            _communicationType = Definitions.CommunicationType.ReqObjectsState;
            _communicationSender = Definitions.CommunicationSender.RetailMobile;
            _data = "";
            _requestType = Definitions.RequestType.Direct;
        }
    }
}
