using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class BaseCategory : BaseObject
    {
        protected int _id;
        protected string _name;

        public BaseCategory(int id, string name)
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
