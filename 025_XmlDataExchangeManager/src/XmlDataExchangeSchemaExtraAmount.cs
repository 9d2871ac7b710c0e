/*
 * Records an integer amount of one extra type for a hotel over a date range, with an integer Id,
 * exchanged through EXTRAS files by ExtrasAmountCollection. Unlike the text prices of booking
 * extras, Amount here is an int, so it is always written and defaults to 0.
 */
namespace XmlDataExchangeManager
{
    /// <summary>
    /// Definisce sigla hotel, siglaTipoExtra, date range e amount di un xmlDataExchangeExtraAmount
    /// </summary>
	public class XmlDataExchangeSchemaExtraAmount : IXmlDataExchangeSchemaXmlDataExchangeExtraAmount
	{
		private string _siglaHotel;
        private int _id;
    	private string _siglaTipoExtra;
        private XmlDataExchangeSchemaDateRange _dateRange;
        private int _amount;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string SiglaHotel
		{
			get { return _siglaHotel; }
			set { _siglaHotel = value; }
        }

        public string SiglaTipoExtra
		{
			get { return _siglaTipoExtra; }
			set { _siglaTipoExtra = value; }
		}

        public XmlDataExchangeSchemaDateRange DateRange
        {
            get { return _dateRange; }
            set { _dateRange = value; }
        }

        public int Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
}
