namespace Garverio.Mobile.Metadata
{
    /// <summary>
    /// Hotel Mobile user (the password arrives encoded, see SimpleEncrypter.DecodePassword)
    /// </summary>
    public class User : BaseObject
    {
        private string _name;
        private string _password;

        public User(string name, string password)
        {
            _name = name;
            _password = password;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
