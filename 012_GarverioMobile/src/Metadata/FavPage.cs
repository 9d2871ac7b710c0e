namespace Garverio.Mobile.Metadata
{
    public class FavPage : BaseObject
    {
        private int _id;
        private string _description;
        private FavouriteList _favourites;

        public FavPage(int id, string description)
        {
            _id = id;
            _description = description;
            _favourites = new FavouriteList();
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public FavouriteList Favourites
        {
            get { return _favourites; }
        }

        public override string ToString()
        {
            return _description;
        }
    }
}
