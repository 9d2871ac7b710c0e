/*
 * Builds a queued Retail Mobile ReqCloseObject request for a memory slot. Its data is the slot id,
 * seller, price list and the order lines whose amount is not zero, split by char 31.
 */
#region Use

using System;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Utilities;

#endregion

namespace Garverio.Mobile.Communications
{
    public class CloseMemorySlotRequest : BaseRequest
    {
        public CloseMemorySlotRequest(int memorySlotId, int sellerId, int priceList, OrdersList orders)
        {
            _communicationType = Definitions.CommunicationType.ReqCloseObject;
            _communicationSender = Definitions.CommunicationSender.RetailMobile;

            String ordersStr = "";
            // Each kept line is amount and plate id joined by char 29, and every kept line ends
            // with char 30. Lines whose amount StringToDoubleDef gives as 0.0 are left out.
            for (int i = 0; i < orders.Count; i++)
            {
                // Image Tools (Adecuación del string a formateo europeo)
                String amount = orders[i].Amount.ToString().Replace(',', '.');
                // Ignorar líneas con cantidades nulas (Sumadas a cero)
                if (Convertions.StringToDoubleDef(amount, 0.0) != 0.0)
                    ordersStr += amount + (char) 29 + orders[i].PlateId + (char) 30;
            }
            // Removes the one trailing char 30. The length check covers the case where every line
            // was skipped and the string is still empty.
            if (ordersStr.Length > 0 && ordersStr[ordersStr.Length - 1] == (char) 30)
                ordersStr = ordersStr.Substring(0, ordersStr.Length - 1);

            // A seller id of 0 or below is sent as an empty field between separators.
            String idSellerStr = (sellerId > 0 ? sellerId.ToString() : "");

            _data = memorySlotId.ToString() + (char) 31 + idSellerStr + (char) 31 + priceList + (char) 31 + ordersStr;
            _requestType = Definitions.RequestType.Queued;
        }
    }
}
