namespace Garverio.Mobile.Metadata
{
    public class PriceList : BaseObject
    {
        private int _id;
        private string _description;

        public PriceList(int id, string description)
        {
            _id = id;
            _description = description;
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

        public override string ToString()
        {
            return _description;
        }
    }
}
