/*
 * Gives the price breakdown of one day of a room: base, extra, tax, total and unit price as
 * strings, plus pax entries under ChildrenAges. The rates are text, so nothing here ties TotalRate
 * to the others, and values pass through serialization unchanged. Day is a value type and always
 * written, while null strings and a null array are omitted.
 */
using System;

namespace XmlDataExchangeManager
{
	/// <summary>
	/// Prezzo per occupazione giornaliera
	/// </summary>
	public class XmlDataExchangeSchemaPayPerDay : IXmlDataExchangeSchemaPayPerDay
    {
        private DateTime _day;
		private string _baseRate;
		private string _extraRate;
		private string _taxRate;
        private string _totalRate;

        private string _unitPrice;

        /// <summary>
        /// Holds XmlDataExchangeSchemaXmlDataExchangePaxType items, each a type code with an
        /// occurrence count, serialized as a wrapper element with one child per item.
        /// </summary>
        private XmlDataExchangeSchemaXmlDataExchangePaxType[] _ChildrenAges;

        /// <summary>
        /// Giorno di riferimento del prezzo
        /// </summary>
        public DateTime Day
		{
			get { return _day; }
			set { _day = value; }
		}

        /// <summary>
        /// Costo totale prezzo stanza.
        /// </summary>
        public string TotalRate
		{
			get { return _totalRate; }
			set { _totalRate = value; }
		}

		/// <summary>
		/// Costo base prezzo stanza.
		/// </summary>
		public string BaseRate
		{
			get { return _baseRate; }
			set { _baseRate = value; }
		}

		/// <summary>
		/// Costo extra prezzo stanza
		/// </summary>
		public string ExtraRate
		{
			get { return _extraRate; }
			set { _extraRate = value; }
		}

		/// <summary>
		/// Costo delle tasse.
		/// </summary>
		public string TaxRate
		{
			get { return _taxRate; }
			set { _taxRate = value; }
		}

		/// <summary>
		/// Prezzo per unità.
		/// </summary>
		public string UnitPrice
		{
			get { return _unitPrice; }
			set { _unitPrice = value; }
        }

        /// <summary>
        /// Definizione delle età dei bambini
        /// </summary>
        public XmlDataExchangeSchemaXmlDataExchangePaxType[] ChildrenAges
        {
            get { return _ChildrenAges; }
            set { _ChildrenAges = value; }
        }
    }
}
