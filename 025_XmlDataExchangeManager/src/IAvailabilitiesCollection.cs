/*
 * Contract implemented by AvailabilitiesCollection; GetFileToImportCount is reachable only through
 * the class, and errors are exposed as HasError, without the s used in IBookingsCollection.
 */
namespace XmlDataExchangeManager
{
	public interface IAvailabilitiesCollection
	{
        string[] Logs { get; }

        bool HasError { get; }

        XmlDataExchangeSchemaAvailability[] GetAvailabilitiesArray { get; }

		void Add(XmlDataExchangeSchemaAvailability availabilitySchema);

		void Remove(XmlDataExchangeSchemaAvailability availabilitySchema);

		void Export(string directory, string siglaHotel);

		void Import(string directory, string siglaHotel);
	}
}
