/*
 * Records the availability of one room type in a date range for a hotel, with total and web counts
 * as integers, exchanged through AVAILABILITIES files. Each public property becomes an XML
 * element, and a null DateRange is left out.
 */
namespace XmlDataExchangeManager
{
	public class XmlDataExchangeSchemaAvailability : IXmlDataExchangeSchemaAvailability
	{
		private string _siglaHotel;
		private string _uniqueId;
		private XmlDataExchangeSchemaDateRange _datarange;
		private string _siglaTipoCamera;
		private short _sourceType;
		private int _totalAvailability;
		private int _webAvailability;

		public string SiglaHotel
		{
			get { return _siglaHotel; }
			set { _siglaHotel = value; }
		}

		public string UniqueId
		{
			// Overwritten by AvailabilitiesCollection.Export with the file name minus .xml.
			get { return _uniqueId; }
			set { _uniqueId = value; }
		}

		public XmlDataExchangeSchemaDateRange DateRange
		{
			get { return _datarange; }
			set { _datarange = value; }
		}

		public string SiglaTipoCamera
		{
			get { return _siglaTipoCamera; }
			set { _siglaTipoCamera = value; }
		}

		public short SourceType
		{
			get { return _sourceType; }
			set { _sourceType = value; }
		}

		public int TotalAvailability
		{
			get { return _totalAvailability; }
			set { _totalAvailability = value; }
		}

		public int WebAvailability
		{
			get { return _webAvailability; }
			set { _webAvailability = value; }
		}
	}
}
