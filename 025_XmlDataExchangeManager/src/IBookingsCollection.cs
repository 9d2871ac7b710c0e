/*
 * Contract implemented by BookingsCollection; the second Export parameter is named portalName, but
 * the implementation uses that argument as the hotel code in folder and file names.
 */
namespace XmlDataExchangeManager
{
    public interface IBookingsCollection
    {
        string[] Logs { get; }

        bool HasErrors { get; }

        XmlDataExchangeSchemaBooking[] GetBookingsArray { get; }

        void Add(XmlDataExchangeSchemaBooking bookingSchema);

        void Remove(XmlDataExchangeSchemaBooking bookingSchema);

        void Export(string directory, string portalName);

        void Import(string directory, string siglaHotel);
    }
}
