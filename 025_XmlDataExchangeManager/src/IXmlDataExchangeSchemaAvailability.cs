/*
 * Contract for one room type's total and web availability at a hotel over a date range, in which
 * only SourceType is read-only.
 */
namespace XmlDataExchangeManager
{
	public interface IXmlDataExchangeSchemaAvailability
	{
		// Properties
		string SiglaHotel { get; set; }
		string UniqueId { get; set; }

		XmlDataExchangeSchemaDateRange DateRange { get; set; }

		string SiglaTipoCamera { get; set; }

		short SourceType { get; }

		int TotalAvailability { get; set; }
		int WebAvailability { get; set; }
	}
}
