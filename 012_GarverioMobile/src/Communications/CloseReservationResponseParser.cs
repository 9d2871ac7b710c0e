/*
 * Reads the reply to a close-reservation request. The body is split on U+001F into slots, and
 * ReadCloseError takes the first U+001E-separated value of the CloseError slot. sCloseError is
 * written only when that value is non-blank, so a caller's prior text survives a missing or empty
 * slot.
 */
using System;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Communications
{
    public class CloseReservationResponseParser:BaseParser
    {
        public CloseReservationResponseParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqCloseObject;
            CheckComTypeMatch();

            _lists = _data.Split('\u001F');
        }

        private string[] _lists;
        private string[] ExtractList(CloseReservationListResponseType crlListType)
        {
            // A short message or an empty slot yields an empty array rather than one empty string.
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

        public void ReadCloseError(ref string sCloseError)
        {
            string[] strings = ExtractList(CloseReservationListResponseType.CloseError);
            if ((strings.Length > 0)
            && (strings[0].Trim() != ""))
                sCloseError = strings[0];
        }
    }
}
