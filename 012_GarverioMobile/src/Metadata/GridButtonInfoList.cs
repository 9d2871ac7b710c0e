/*
 * Looks up grid buttons by kind and object id in the underlying List<T>. Each method uses
 * List<T>.Find, so it returns the first match in list order, or null when nothing matches.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class GridButtonInfoList : List<GridButtonInfo>
    {
        public GridButtonInfo GetCategoryButtonById(int categoryId)
        {
            // The type is checked as well, so a category and a plate that share ObjectId 5 are not
            // confused.
            return base.Find(delegate(GridButtonInfo gridButtonInfo) { return (gridButtonInfo.GridButtonType == Definitions.GridButtonType.Category && gridButtonInfo.ObjectId == categoryId); });
        }

        public GridButtonInfo GetSubCategoryButtonById(int subCategoryId)
        {
            return base.Find(delegate(GridButtonInfo gridButtonInfo) { return (gridButtonInfo.GridButtonType == Definitions.GridButtonType.SubCategory && gridButtonInfo.ObjectId == subCategoryId); });
        }

        public GridButtonInfo GetPlateButtonById(int plateId)
        {
            return base.Find(delegate(GridButtonInfo gridButtonInfo) { return (gridButtonInfo.GridButtonType == Definitions.GridButtonType.Plate && gridButtonInfo.ObjectId == plateId); });
        }
    }
}
