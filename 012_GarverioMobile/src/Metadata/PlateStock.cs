/*
 * Pairs a plate id with a stock value kept as a string, so any number in it is not parsed here.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class PlateStock : BaseObject
    {
        private int _plateId;
        private string _stock;

        /// <summary>
        /// Both values are stored as given, nulls included.
        /// </summary>
        public PlateStock(int plateId, string stock)
        {
            _plateId = plateId;
            _stock = stock;
        }

        public int PlateId
        {
            get { return _plateId; }
            set { _plateId = value; }
        }

        public string Stock
        {
            get { return _stock; }
            set { _stock = value; }
        }
    }
}
