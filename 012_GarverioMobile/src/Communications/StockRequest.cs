/*
 * Builds a direct Geri Mobile ReqPlatesStock request whose data is just the category id as decimal
 * text.
 */
#region Use

#endregion

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// For Geri Mobile
    /// </summary>
    public class StockRequest : BaseRequest
    {
        public StockRequest(int nCategoryId)
        {
            _communicationType = Definitions.CommunicationType.ReqPlatesStock;
            _communicationSender = Definitions.CommunicationSender.GeriMobile;
            _data = nCategoryId.ToString();
            _requestType = Definitions.RequestType.Direct;
        }
    }
}
