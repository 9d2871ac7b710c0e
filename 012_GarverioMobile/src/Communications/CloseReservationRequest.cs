/*
 * Builds a queued Hotel Mobile ReqCloseObject request that closes a reservation's orders. Print
 * destination, card code, image data and signature print settings are appended.
 */
#region Use

using System;
using Garverio.Mobile.Metadata;

#endregion

namespace Garverio.Mobile.Communications
{
    public class CloseReservationRequest : BaseRequest
    {
        public CloseReservationRequest(int reservationId, int roomId, OrdersList orders, int printDestination, string cardCode, 
            string imageData, Definitions.SignaturePrintType signaturePrintType)
        {
            _communicationType = Definitions.CommunicationType.ReqCloseObject;
            _communicationSender = Definitions.CommunicationSender.HotelMobile;

            String ordersStr = "";
            for (int i = 0; i < orders.Count; i++)
            {
                // Order fields here are plate id, amount and description, in that order, joined by
                // char 29. Orders are split by char 30, with none after the last.
                ordersStr += orders[i].PlateId.ToString() + (char)29 + orders[i].Amount + (char)29 + orders[i].Description;
                if (i < orders.Count - 1)
                {
                    ordersStr += (char) 30;
                }
            }
            
            // Room id comes before reservation id, and the signature print type is sent as its
            // integer value. An empty order list leaves an empty field between two char 31
            // separators.
            _data = roomId.ToString() + (char)31 + reservationId.ToString() + (char)31 + ordersStr + (char)31 + printDestination + (char)31 + cardCode + (char)31 + imageData + (char)31 + ((int)signaturePrintType);
            _requestType = Definitions.RequestType.Queued;
        }
    }
}
