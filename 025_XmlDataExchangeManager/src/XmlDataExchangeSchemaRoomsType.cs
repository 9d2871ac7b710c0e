/*
 * Represents one booked room inside a booking: room type code, SiglaTrattamento code, date range,
 * adult and child counts, total amount as text and one PayPerDay entry per priced day. The
 * optional guest name, smoker flag, remarks and deal id start with defaults, so they always appear
 * in the XML. Amount and the daily prices are independent strings, and nothing here checks that
 * they agree or that PayPerDay covers the date range. Adult and Child are plain integers with no
 * range check.
 */
using System;

namespace XmlDataExchangeManager
{
	/// <summary>
	/// Definizione della struttura dati per la prenotazione della stanza.
	/// </summary>
	public class XmlDataExchangeSchemaRoomsType : IXmlDataExchangeSchemaXmlDataExchangeRoomsType
	{
		private XmlDataExchangeSchemaPayPerDay[] _payPerDay;
		private string _siglaTipoCamera;
		private XmlDataExchangeSchemaDateRange _dateRange;
		private int _adult;
		private int _child;
        private string _amount;
        private string _trattamento;

        /// <summary>
        /// Name, Surname, Remarks and DealChannelId start as empty strings, so XmlSerializer writes
        /// an empty element for each even when unset.
        /// </summary>
        private string _Name = "";
        private string _Surname = "";
        /// <summary>
        /// Starts at -1, outside the documented 1 and 0, so a room whose smoker choice was never
        /// set can be told apart; as a value type it is always written.
        /// </summary>
        private short _Smokers = -1;
        private string _Remarks = "";
        private string _DealChannelId = "";

        public string SiglaTrattamento
        {
            get { return _trattamento; }
            set { _trattamento = value; }
        }

        public string Amount
		{
			get { return _amount; }
			set { _amount = value; }
		}
		
		/// <summary>
		/// Prezzo per giornata applicata alla stanza
		/// </summary>
		public XmlDataExchangeSchemaPayPerDay[] PayPerDay
		{
			get { return _payPerDay; }
			set { _payPerDay = value; }
		}

		/// <summary>
		/// Codice tipologia di camera Sigla Tipo Camera o Sigla Stanza
		/// </summary>
		public string SiglaTipoCamera
		{
			get { return _siglaTipoCamera; }
			set { _siglaTipoCamera = value; }
		}

		/// <summary>
		/// Range di date della prenotazione
		/// </summary>
		public XmlDataExchangeSchemaDateRange DateRange
		{
			get { return _dateRange; }
			set { _dateRange = value; }
		}

		/// <summary>
		/// Numenro di adulti della prenotazione
		/// </summary>
		public int Adult
		{
			get { return _adult; }
			set { _adult = value; }
		}

		/// <summary>
		/// Numero di bambini della prenotazione
		/// </summary>
		public int Child
		{
			get { return _child; }
			set { _child = value; }
		}

        /// <summary>
        /// Nome Ospite (Non Obbligatorio).
        /// </summary>
        public string GuestName
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Cognome Ospite (Non Obbligatorio).
        /// </summary>
        public string GuestSurname
        {
            get { return _Surname; }
            set { _Surname = value; }
        }

        /// <summary>
        /// Indica se l'ospite del corrente booking è fumatore o meno (Non Obbligatorio).
        /// 1 = Fumatori
        /// 0 = Non Fumatori
        /// </summary>
        public short Smokers
        {
            get { return _Smokers; }
            set { _Smokers = value; }
        }

        /// <summary>
        /// Note di prenotazione.
        /// </summary>
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        /// <summary>
        /// ID dell'offerta alla quale il corrispondente booking è riferito (Non Obbligatorio).
        /// </summary>
        public string DealChannelId
        {
            get { return _DealChannelId; }
            set { _DealChannelId = value; }
        }
    }
}
