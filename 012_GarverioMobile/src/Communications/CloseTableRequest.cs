/*
 * Builds a queued Geri Mobile ReqCloseObject request for a table. Each order has nine fields split
 * by char 29, orders are split by char 30, and print and table settings follow, split by char 31.
 */
#region Use

using System;
using Garverio.Mobile.Metadata;

#endregion

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// For Geri mobile
    /// </summary>
    public class CloseTableRequest : BaseRequest
    {
        public CloseTableRequest(OrdersList orders, string printType, bool bStepSequence, int table, int waiter,
                                 int priceList, int printDestination, int ethEcrDestination, string billRef)
        {
            _communicationType = Definitions.CommunicationType.ReqCloseObject;
            _communicationSender = Definitions.CommunicationSender.GeriMobile;

            string ordersStr = "";
            for (int i = 0; i < orders.Count; i++)
            {
                // Caps the sequence at 9 on the order itself, before it is encoded, so that field
                // is at most 9.
                if (orders[i].Sequence > 9)
                    orders[i].Sequence = 9;
                // NoPrint travels as the text 1 or 0, like the step sequence flag further down.
                String npStr = orders[i].NoPrint ? "1" : "0";
                ordersStr += orders[i].PlateId.ToString() + (char) 29 + orders[i].Amount + (char) 29 + orders[i].Sequence +
                             (char) 29 + orders[i].Description + (char) 29 + orders[i].IdPoolMenu + (char) 29 +
                             orders[i].IdMovTav + (char) 29 + orders[i].IdMainPMix + (char) 29 + orders[i].BillRef +
                             (char) 29 + npStr;
                if (i < orders.Count - 1)
                {
                    ordersStr += (char) 30;
                }
            }

            // Table, waiter and price list ids of 0 or below, a print destination of -1 and an ECR
            // destination below 2 all become empty fields.
            String tableStr = (table > 0 ? table.ToString() : "");
            String waiterStr = (waiter > 0) ? waiter.ToString() : "";
            String priceListStr = (priceList > 0) ? priceList.ToString() : "";
            String printDestinationStr = (printDestination != -1) ? printDestination.ToString() : "";
            String ethEcrDestinationStr = (ethEcrDestination >= 2) ? ethEcrDestination.ToString() : "";
            // Both destinations share one top-level field, split by char 29. For example,
            // printDestination -1 and ethEcrDestination 3 give an empty part, char 29, then 3.
            String destinationsStr = printDestinationStr + (char)29 + ethEcrDestinationStr;

            // Field order is orders, printType, step flag, table, waiter, price list,
            // destinations, then billRef.
            _data = ordersStr + (char) 31 + printType + (char) 31 + (bStepSequence ? "1" : "0") + (char) 31 +
                    tableStr + (char) 31 + waiterStr + (char) 31 + priceListStr + (char) 31 + destinationsStr + (char) 31 + billRef;

            _requestType = Definitions.RequestType.Queued;
        }
    }
}
