/*
 * Reads the reply to a ReqCloseObject request. The constructor checks the communication type, then
 * splits the body on U+001F into positional lists. ReadComponents takes a success flag and an
 * error text from the list slots that CloseMemorySlotListResponseType indexes. _lists is filled
 * only in the constructor, so a parser that fails construction cannot be read.
 */
using System;
using Garverio.Mobile.Definitions;
using System.Drawing.Imaging;

namespace Garverio.Mobile.Communications
{
    public class CloseMemorySlotResponseParser:BaseParser
    {
        public CloseMemorySlotResponseParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqCloseObject;
            CheckComTypeMatch();

            _lists = _data.Split('\u001F');
        }

        private string[] _lists;
        private string[] ExtractList(CloseMemorySlotListResponseType cmlListType)
        {
            // A slot past the end yields an empty array: with three lists and index 3, Length - 1
            // is 2, which is less than 3. An empty slot also yields an empty array, because
            // "".Split would return one empty element.
            if (_lists.Length - 1 >= (int)cmlListType)
            {
                if (_lists[(int)cmlListType] == "")
                    return new string[] { };
                else
                    return _lists[(int)cmlListType].Split('\u001E');
            }
            else
                return new string[] { };
        }

        public void ReadComponents(ref bool result, ref string error)
        {
            string[] strings = ExtractList(CloseMemorySlotListResponseType.Result);
            if (strings.Length > 0)
                result = strings[0] == "1";
            else
                result = false;
            strings = ExtractList(CloseMemorySlotListResponseType.Error);
            if (strings.Length > 0)
                error = strings[0];
            else
                error = "";
        }
    }
}
