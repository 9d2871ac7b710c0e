/*
 * Pairs a plate id with a sort index for a favourite; both are stored as given, and nothing here
 * orders by SortIndex.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class Favourite : BaseObject
    {

        private int plateId;
        private int sortIndex;

        /// <summary>
        /// Here the parameter names carry the leading underscore and the fields do not.
        /// </summary>
        public Favourite(int _plateId, int _sortIndex)
        {
            plateId = _plateId;
            sortIndex = _sortIndex;
        }

        public int PlateId
        {
            get { return plateId; }
            set { plateId = value; }
        }

        public int SortIndex
        {
            get { return sortIndex; }
            set { sortIndex = value; }
        }

    }
}
