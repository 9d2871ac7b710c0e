/*
 * Reads the reply to a free-table request. The constructor checks the ReqFreeTable type and splits
 * the body on U+001F, and ReadError copies the Error slot's first value into sError only when it
 * is non-blank.
 */
using System;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
    public class FreeTableResponseParser:BaseParser
    {
        public FreeTableResponseParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqFreeTable;
            CheckComTypeMatch();

            _lists = _data.Split('\u001F');
        }

        private string[] _lists;
        private string[] ExtractList(FreeTableListResponseType vtlListType)
        {
            // An empty slot becomes an empty array rather than a single empty row.
            if (_lists[(int)vtlListType] == "")
                return new string[] { };
            else
                return _lists[(int)vtlListType].Split('\u001E');
        }

        public void ReadError(ref string sError)
        {
            string[] strings = ExtractList(FreeTableListResponseType.Error);
            if ((strings.Length > 0)
            && (strings[0].Trim() != ""))
                sError = strings[0];
        }
    }
}
