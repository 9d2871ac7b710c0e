/*
 * Represents one booking as written to and read from a BOOKINGS file: hotel code, the file's own
 * name, main guest, card, rooms and extras, plus request type, creation time, portal and note.
 * XmlSerializer maps each public read-write property to an element of the same name and relies on
 * the implicit parameterless constructor. Reference properties left null are omitted from the
 * output. BookingsCollection sets FileXmlName during export and uses PortalName in the file name.
 */
using System;

namespace XmlDataExchangeManager
{
	public class XmlDataExchangeSchemaBooking : IXmlDataExchangeSchemaBooking
	{
		private string _siglaHotel;
		private string _fileXmlName;
		private string _id;
		private XmlDataExchangeSchemaCreditCard _creditCard;
		private XmlDataExchangeSchemaMainGuest _mainGuest;
		private XmlDataExchangeSchemaRoomsType[] _roomsType;
		private int _requestType;
        private DateTime _createdDate;
        private string _portalName;
        private string _note;
        private XmlDataExchangeSchemaExtraType[] _ExtraType;

        


		public XmlDataExchangeSchemaRoomsType[] RoomsType
		{
			get { return _roomsType; }
			set { _roomsType = value; }
		}

		public string SiglaHotel
		{
			get { return _siglaHotel; }
			set { _siglaHotel = value; }
		}

		/// <summary>
		/// Set by BookingsCollection.Export to the file name without .xml just before
		/// serialization, overwriting any earlier value.
		/// </summary>
		public string FileXmlName
		{
			get { return _fileXmlName; }
			set { _fileXmlName = value; }
		}

		public int RequestType
		{
			get { return _requestType; }
			set { _requestType = value; }
		}

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public XmlDataExchangeSchemaCreditCard CreditCard
		{
			get { return _creditCard; }
			set { _creditCard = value; }
		}

		public XmlDataExchangeSchemaMainGuest MainGuest
		{
			get { return _mainGuest; }
			set { _mainGuest = value; }
		}

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }

        /// <summary>
        /// Forms the first part of the exported file name; a null portal makes that name start with
        /// an underscore.
        /// </summary>
        public string PortalName
        {
            get { return _portalName; }
            set { _portalName = value; }
        }

        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }

        public XmlDataExchangeSchemaExtraType[] ExtraType
        {
            get { return _ExtraType; }
            set { _ExtraType = value; }
        }
    }
}
