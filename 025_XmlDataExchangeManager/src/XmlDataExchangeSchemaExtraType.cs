/*
 * Represents an extra attached to a booking: its type code, its date range, its total price as
 * text and one XmlDataExchangeSchemaExtraPayPerDay entry per priced day. TotalPrice is not
 * computed from the daily entries here.
 */
namespace XmlDataExchangeManager
{
	public class XmlDataExchangeSchemaExtraType : IXmlDataExchangeSchemaXmlDataExchangeExtraType
	{
		private XmlDataExchangeSchemaExtraPayPerDay[] _PayPerDay;
		private string _SiglaTipoExtra;
		private XmlDataExchangeSchemaDateRange _DateRange;
		private string _TotalPrice;

		public string SiglaTipoExtra
		{
			get { return _SiglaTipoExtra; }
			set { _SiglaTipoExtra = value; }
		}

		public XmlDataExchangeSchemaExtraPayPerDay[] PayPerDay
		{
			get { return _PayPerDay; }
			set { _PayPerDay = value; }
		}

		public XmlDataExchangeSchemaDateRange DateRange
		{
			get { return _DateRange; }
			set { _DateRange = value; }
		}

		public string TotalPrice
		{
			get { return _TotalPrice; }
			set { _TotalPrice = value; }
		}
	}
}
