/*
 * Builds a queued Geri Mobile ReqFreeTable request whose only data is the table number as decimal
 * text.
 */
#region Use

#endregion

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// For Geri Mobile
    /// </summary>
    public class FreeTableRequest : BaseRequest
    {
        public FreeTableRequest(int nTable)
        {
            _communicationType = Definitions.CommunicationType.ReqFreeTable;
            _communicationSender = Definitions.CommunicationSender.GeriMobile;
            _data = nTable.ToString();
            _requestType = Definitions.RequestType.Queued;
        }
    }
}
