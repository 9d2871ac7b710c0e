/*
 * Pairs one plate id with one pool menu id, both settable after construction.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class PlatePM : BaseObject
    {
        private int _plateId;
        private int _poolmenuId;

        /// <summary>
        /// Both ids are stored as given, and nothing here checks that they exist.
        /// </summary>
        public PlatePM(int plateId, int poolmenuId)
{
	        _plateId = plateId;
	        _poolmenuId = poolmenuId;
        }

        public int PlateId
        {
		    get { return _plateId; }
		    set { _plateId = value; }
        }

        public int PoolMenuId
        {
		    get { return _poolmenuId; }				
		    set { _poolmenuId = value; }
        }
    }
}
