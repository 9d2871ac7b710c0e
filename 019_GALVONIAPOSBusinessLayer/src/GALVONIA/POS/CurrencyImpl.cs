/*
 * Currency settings: code, default format, exchange rate, format provider and a link to the system
 * currency. Defaults are EUR, format "G" and rate 1; Provider and SystemCurrency stay null until
 * set.
 */
using System;

namespace GALVONIA.POS
{
	public class CurrencyImpl : ICurrency
	{
		private string _currencyString = "EUR";
		private string _defaultFormat;
		private decimal _exchangeRate;
		private IFormatProvider _provider;
		private ICurrency _sysCurrency;

		public CurrencyImpl()
		{
			this.CurrencyString = "EUR";
			this.DefaultFormat = "G";
			this.ExchangeRate = 1;
		}

		#region Properties
		public string CurrencyString
		{
			get { return _currencyString; }
			set { _currencyString = value; }
		}
		public string DefaultFormat
		{
			get { return _defaultFormat; }
			set { _defaultFormat = value; }
		}
		public decimal ExchangeRate
		{
			get { return _exchangeRate; }
			set { _exchangeRate = value; }
		}
		public IFormatProvider Provider
		{
			get { return _provider; }
			set { _provider = value; }
		}
		public ICurrency SystemCurrency
		{
			get { return _sysCurrency; }
			set { _sysCurrency = value; }
		}
		#endregion

	}
}
