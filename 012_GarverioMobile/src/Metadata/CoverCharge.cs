namespace Garverio.Mobile.Metadata
{
    public class CoverCharge : BaseObject
    {
        private int _id;
        private string _name;

        public CoverCharge(int id, string name)
        {
            _id = id;
            _name = name;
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

        public override string ToString()
        {
            return _name;
        }
    }
}
