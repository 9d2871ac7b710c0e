/*
 * Describes a pool menu by id, name, recurrence count and one plate id, each stored as given and
 * settable afterwards.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class PoolMenu : BaseObject
    {
        private int _id;
        private string _name;
        /// <summary>
        /// Recurrence is a plain int, and nothing here limits its range.
        /// </summary>
        private int _recurrence;
        private int _plateId;

        /// <summary>
        /// Three of the arguments are ints, so putting them in the wrong order still compiles.
        /// </summary>
        public PoolMenu(int id, string name, int recurrence, int plateId)
        {
	        _id = id;
	        _name = name;
	        _recurrence = recurrence;
	        _plateId = plateId;
        }

        public int Id
        {
		    get { return _id; }				
		    set { _id = value; }
        }

        public string Name
        {
		    get { return _name; }				
		    set { _name = value; }
        }

        public int Recurrence
        {
		    get { return _recurrence; }				
		    set { _recurrence = value; }
        }

        public int PlateId
        {
		    get { return _plateId; }
		    set { _plateId = value; }
        }

    }
}
