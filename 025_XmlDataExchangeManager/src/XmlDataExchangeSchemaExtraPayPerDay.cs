/*
 * Gives the price of one extra on one day, serving as the PayPerDay items of
 * XmlDataExchangeSchemaExtraType: an integer Amount plus base, extra, tax and total rates as
 * strings. Amount and Day are value types and always serialized, while null rates are omitted.
 */
using System;

namespace XmlDataExchangeManager
{
	public class XmlDataExchangeSchemaExtraPayPerDay : IXmlDataExchangeSchemaExtraPayPerDay
	{
		private int _Amount;
		private DateTime _day;
		private string _baseRate;
		private string _extraRate;
		private string _taxRate;
		private string _totalRate;

		public int Amount
		{
			get { return _Amount; }
			set { _Amount = value; }
		}

		public DateTime Day
		{
			get { return _day; }
			set { _day = value; }
		}

		public string TotalRate
		{
			get { return _totalRate; }
			set { _totalRate = value; }
		}

		public string BaseRate
		{
			get { return _baseRate; }
			set { _baseRate = value; }
		}

		public string ExtraRate
		{
			get { return _extraRate; }
			set { _extraRate = value; }
		}

		public string TaxRate
		{
			get { return _taxRate; }
			set { _taxRate = value; }
		}
	}
}
