/*
 * Holds the card data of a booking. Every member, number and expiry included, is a string, so no
 * format or date check happens in this class. Unset members are null and are omitted when
 * XmlSerializer writes the booking.
 */
namespace XmlDataExchangeManager
{
	public class XmlDataExchangeSchemaCreditCard : IXmlDataExchangeSchemaCreditCard
	{
		private string _cardCode;
		private string _cardNumber;
		private string _seriesCode;
		private string _expireDate;
		private string _Holder;

		public string CardCode
		{
			get { return _cardCode; }
			set { _cardCode = value; }
		}

		public string CardNumber
		{
			get { return _cardNumber; }
			set { _cardNumber = value; }
		}

		public string SeriesCode
		{
			get { return _seriesCode; }
			set { _seriesCode = value; }
		}

		public string ExpireDate
		{
			get { return _expireDate; }
			set { _expireDate = value; }
		}

		public string Holder
		{
			get { return _Holder; }
			set { _Holder = value; }
		}
	}
}
