/*
 * Builds a direct Hotel Mobile ReqObjectsState request with empty data. It differs from
 * MemorySlotsRequest only in its sender.
 */
#region Use

#endregion

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// For Hotel Mobile
    /// </summary>
    public class ReservationsRequest : BaseRequest
    {
        public ReservationsRequest()
        {
            _communicationType = Definitions.CommunicationType.ReqObjectsState;
            _communicationSender = Definitions.CommunicationSender.HotelMobile;
            _data = "";
            _requestType = Definitions.RequestType.Direct;
        }
    }
}
