/*
 * Holds a count of one passenger type with an optional price and discount, all as text, and serves
 * as the item type of ChildrenAges in XmlDataExchangeSchemaPayPerDay. The field _IDPax backs
 * IDPaxType, and XmlSerializer writes it under the property name.
 */
namespace XmlDataExchangeManager
{
	/// <summary>
	/// Definizione del tipo (adulti o child) e del numero del tipo, il discount e il prezzo sono opzionali.
	/// </summary>
	public class XmlDataExchangeSchemaXmlDataExchangePaxType : IXmlDataExchangeSchemaXmlDataExchangePaxType
	{
		private int _Occurrence;
		private string _IDPax;
        private string _price;
		private string _discount;

		/// <summary>
		/// Numero del tipo pax
		/// </summary>
		public int Occurrence
		{
			get { return _Occurrence; }
			set { _Occurrence = value; }
		}

		/// <summary>
		/// Definizione del tipo: C = bambino, A = Adulti.
		/// </summary>
		public string IDPaxType
		{
			get { return _IDPax; }
			set { _IDPax = value; }
		}

		/// <summary>
		/// Price and Discount stay null when unset and are then left out of the XML.
		/// </summary>
		public string Price
		{
			get { return _price; }
			set { _price = value; }
		}

		public string Discount
		{
			get { return _discount; }
			set { _discount = value; }
		}
	}
}
