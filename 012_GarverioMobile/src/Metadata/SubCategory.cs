/*
 * A subcategory extending BaseCategory with a RootCategoryId and a SubCategoryId, both settable.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class SubCategory : BaseCategory
    {
        private int _rootCategoryId;
        private int _subCategoryId;

        /// <summary>
        /// Passes id and name to the base constructor, then assigns the same values to the
        /// inherited _id and _name fields.
        /// </summary>
        public SubCategory(int id, string name, int rootCategoryId, int subCategoryId)
            : base(id, name)
        {
	        _id = id;
	        _name = name;
	        _rootCategoryId = rootCategoryId;
	        _subCategoryId = subCategoryId;
        }

        public int RootCategoryId
        {
		    get { return _rootCategoryId; }		
		    set { _rootCategoryId = value; }
        }

        public int SubCategoryId
        {
		    get { return _subCategoryId; }
		    set { _subCategoryId = value; }
        }

    }
}
