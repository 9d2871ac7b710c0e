/*
 * Describes a seller with an id, a description, a password hash and a charge-off flag. Only Id and
 * Description have setters, so the hash and AllowChargeOff are fixed when the object is built.
 * ToString returns the description, so printing a seller shows that text.
 */
namespace Garverio.Mobile.Metadata
{
    public class Seller : BaseObject
    {
        private int _id;
        private string _description;
        private string _passwordHash;
        private bool _allowChargeOff;

        public Seller(int id, string description, string passwordHash, bool allowChargeOff)
        {
            _id = id;
            _description = description;
            _passwordHash = passwordHash;
            _allowChargeOff = allowChargeOff;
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

        public string PasswordHash
        {
            get { return _passwordHash; }
        }

        public bool AllowChargeOff
        {
            get { return _allowChargeOff; }
        }

        public override string ToString()
        {
            return _description;
        }
    }
}
