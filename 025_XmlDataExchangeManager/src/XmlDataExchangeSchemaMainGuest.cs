/*
 * Holds the contact details of the guest a booking is made for, written as the MainGuest element
 * of a booking. Every value is a string with no format check, and Firstname, Surname, Country and
 * the phone fields are null until set.
 */
namespace XmlDataExchangeManager
{
	public class XmlDataExchangeSchemaMainGuest : IXmlDataExchangeSchemaMainGuest
    {
        private string _firstname;
		private string _surname;
		private string _country;
        private string _phoneNumber;
		private string _phoneNumberExtension;
        /// <summary>
        /// CityAreaCode, Address and Email start as empty strings, so XmlSerializer writes them as
        /// empty elements even when never set, while the null members are left out.
        /// </summary>
        private string _cityAreaCode = "";

        private string _Address = "";
        private string _Email = "";

		public string Email
		{
			get { return _Email; }
			set { _Email = value; }
		}

		public string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}

		public string Firstname
		{
			get { return _firstname; }
			set { _firstname = value; }
		}

		public string Surname
		{
			get { return _surname; }
			set { _surname = value; }
		}

		public string Country
		{
			get { return _country; }
			set { _country = value; }
		}

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; }
        }

		public string PhoneNumberExtension
		{
			get { return _phoneNumberExtension; }
			set { _phoneNumberExtension = value; }
		}

        public string CityAreaCode
        {
            get { return _cityAreaCode; }
            set { _cityAreaCode = value; }
        }
    }
}
