namespace Garverio.Mobile.Metadata
{
    /// <summary>
    /// Message recipient: type (operator, printer...), name and id on the host
    /// </summary>
    public class Recipient : BaseObject
    {
        private string _type;
        private string _name;
        private int _id;

        public Recipient(string type, string name, int id)
        {
            _type = type;
            _name = name;
            _id = id;
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public override string ToString()
        {
            return "(" + _type + ") " + _name;
        }
    }
}
