namespace Garverio.Mobile.Metadata
{
    public class BaseOrder : BaseObject
    {
        protected int _itemId;
        protected string _amount;
        protected int _sequence;
        protected string _description;

        public string Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        public int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
