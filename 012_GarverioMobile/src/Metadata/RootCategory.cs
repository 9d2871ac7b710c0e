/*
 * A root category that adds a DefSeq int to the id and name it passes to BaseCategory.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class RootCategory : BaseCategory
    {
        private int _defseq;

        public RootCategory(int id, string name, int defseq):base (id,name)
        {
        
	        _defseq = defseq;
        }

        public int DefSeq
        {
		    get { return _defseq; }
		    set { _defseq = value; }
        }

    }
}
