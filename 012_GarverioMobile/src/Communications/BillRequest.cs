/*
 * Builds a direct ReqBill request from Geri Mobile. Its data is the table id, the price list id
 * and the encoded orders, with char 31 between top-level fields.
 */
#region Use

using Garverio.Mobile.Metadata;

#endregion

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// For Geri Mobile
    /// </summary>
    public class BillRequest : BaseRequest
    {
        public BillRequest(int nTableId, int nPriceListId, OrdersList ordersList)
        {
            _communicationType = Definitions.CommunicationType.ReqBill;
            _communicationSender = Definitions.CommunicationSender.GeriMobile;
            // Both ids are followed by char 31, so an empty order list still leaves a trailing
            // separator.
            _data = nTableId.ToString() + (char) 31 + nPriceListId + (char) 31;

            string ordersStr = "";
            for (int i = 0; i < ordersList.Count; i++)
            {
                // Each order is amount, plate id and IdMovTav joined by char 29, and orders are
                // split by char 30. For example, table 5, price list 2 and orders
                // (1,10,3),(2,11,4) give 5{31}2{31}1{29}10{29}3{30}2{29}11{29}4.
                ordersStr += ordersList[i].Amount.ToString() + (char) 29 + ordersList[i].PlateId + (char) 29 + ordersList[i].IdMovTav;
                if (i < ordersList.Count - 1)
                {
                    ordersStr += (char) 30;
                }
            }
            _data += ordersStr;
            _requestType = Definitions.RequestType.Direct;
        }
    }
}
