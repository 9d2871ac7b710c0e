/*
 * Describes a currency with its format provider, display string, default format, an exchange rate
 * and a related SystemCurrency.
 */
using System;

namespace GALVONIA.POS
{
  public interface ICurrency
  {
    IFormatProvider Provider
    {
      get; set;
    }

    string CurrencyString
    {
      get; set;
    }

    string DefaultFormat
    {
      get; set;
    }

    ICurrency SystemCurrency
    {
      get;set;
    }

    decimal ExchangeRate
    {
      get; set;
    }
  }
}
