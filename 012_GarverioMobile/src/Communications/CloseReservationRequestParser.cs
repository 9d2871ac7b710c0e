/*
 * Reads a close-reservation request sent with the ReqCloseObject type. The constructor splits the
 * body on U+001F into positional lists, and each Read method takes one slot by its
 * CloseReservationListRequestType index. The scalar readers overwrite their ref argument only when
 * the slot's first value is non-blank, so the caller's own default survives otherwise.
 * ReadOrdersList instead always clears the list it is given.
 */
using System;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Utilities;
using Garverio.Mobile.Metadata;

namespace Garverio.Mobile.Communications
{
    public class CloseReservationRequestParser:BaseParser
    {
        public CloseReservationRequestParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqCloseObject;
            CheckComTypeMatch();

            _lists = _data.Split('\u001F');
        }

        private string[] _lists;
        private string[] ExtractList(CloseReservationListRequestType crlListType)
        {
            // Out-of-range and empty slots both give an empty array, so callers only need to test
            // Length > 0.
            if (_lists.Length - 1 >= (int)crlListType)
            {
                if (_lists[(int)crlListType] == "")
                    return new string[] { };
                else
                    return _lists[(int)crlListType].Split('\u001E');
            }
            else
                return new string[] { };
        }

        public void ReadRoomId(ref int roomId)
        {
            string[] strings = ExtractList(CloseReservationListRequestType.RoomId);
            if ((strings.Length > 0)
            && (strings[0].Trim() != ""))
                roomId = Convertions.StringToIntDef(strings[0], 0);
        }

        public void ReadReservationId(ref int reservationId)
        {
            string[] strings = ExtractList(CloseReservationListRequestType.ReservationId);
            if ((strings.Length > 0)
            && (strings[0].Trim() != ""))
                reservationId = Convertions.StringToIntDef(strings[0], 0);
        }

        public void ReadOrdersList(ref OrdersList ordersList)
        {
            // The list is cleared before the empty check, so a request without orders leaves
            // ordersList empty rather than untouched.
            ordersList.Clear();
            string[] strings = ExtractList(CloseReservationListRequestType.OrdersList);
            if (strings.Length == 0)
                return;
            for (int i = 0; i < strings.Length; i ++)
            {
                // Each order row splits on U+001D into an id, then the texts passed as the second
                // and fourth Order arguments. The remaining constructor arguments are fixed to
                // zeros, an empty string and false.
                string[] sSingleOrderSplit = strings[i].Split('\u001D');
                Order newOrder = new Order(Convertions.StringToIntDef(sSingleOrderSplit[0], 0),
                    sSingleOrderSplit[1], 0, sSingleOrderSplit[2], 0, 0, 0, "", false);
                ordersList.Add(newOrder);
            }
        }

        public void ReadPrintDestination(ref int printDestination)
        {
            string[] strings = ExtractList(CloseReservationListRequestType.PrintDest);
            if ((strings.Length > 0)
            && (strings[0].Trim() != ""))
                printDestination = Convertions.StringToIntDef(strings[0], 0);
        }

        public void ReadCardCode(ref string cardCode)
        {
            string[] strings = ExtractList(CloseReservationListRequestType.CardCode);
            // Trim is used only for the blank test; the card code is stored exactly as sent.
            if ((strings.Length > 0)
            && (strings[0].Trim() != ""))
                cardCode = strings[0];
        }
    }
}
