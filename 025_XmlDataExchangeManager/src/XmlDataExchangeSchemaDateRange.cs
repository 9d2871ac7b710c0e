/*
 * Holds the start and end instants used by availabilities, rooms, extras and extra amounts. Both
 * default to DateTime.MinValue and, as value types, are always written. No order between them is
 * enforced.
 */
using System;

namespace XmlDataExchangeManager
{
	public class XmlDataExchangeSchemaDateRange : IXmlDataExchangeSchemaDateRange
	{
		private DateTime _startDate;
		private DateTime _endDate;

		public DateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		public DateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}
	}
}
