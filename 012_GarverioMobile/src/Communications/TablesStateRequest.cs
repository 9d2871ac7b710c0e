/*
 * Builds a direct Geri Mobile ReqObjectsState request that lists the ids of the given tables.
 */
#region Use

using Garverio.Mobile.Metadata;

#endregion

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// For Geri Mobile
    /// </summary>
    public class TablesStateRequest : BaseRequest
    {
        public TablesStateRequest(TablesList tables)
        {
            _communicationType = Definitions.CommunicationType.ReqObjectsState;
            _communicationSender = Definitions.CommunicationSender.GeriMobile;
            _data = "";
            // Ids are joined by char 31, with none after the last. For example, ids 3, 7 and 12
            // give 3{31}7{31}12, and an empty list leaves the data empty.
            for (int i = 0; i < tables.Count; i++)
            {
                _data += tables[i].Id;
                if (i < tables.Count-1)
                {
                    _data += (char) 31;
                }
            }
            _requestType = Definitions.RequestType.Direct;
        }
    }
}
