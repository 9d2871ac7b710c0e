/*
 * Typed list of FavPage items with only an empty constructor.
 */
using System.Collections.Generic;


namespace Garverio.Mobile.Metadata
{
    public class FavPageList : List<FavPage>
    {
        public FavPageList()
        { 
        
        }
       
    }
}
