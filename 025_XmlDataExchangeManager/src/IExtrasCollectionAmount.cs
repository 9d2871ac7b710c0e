/*
 * Contract for a collection of extra-amount entries that can be edited, then exported to or
 * imported from a directory for one hotel.
 */
namespace XmlDataExchangeManager
{
	public interface IExtrasCollectionAmount
	{
		// Properties
		string[] Logs { get; }

		bool HasError { get; }

		XmlDataExchangeSchemaExtraAmount[] GetExtrasAmountArray { get; }

		// Methods
		void Add(XmlDataExchangeSchemaExtraAmount extraAmountSchema);
		void Remove(XmlDataExchangeSchemaExtraAmount extraAmountSchema);

		void Export(string directory, string siglaHotel);
		void Import(string directory, string siglaHotel);
	}
}
