/*
 * Pairs a decimal amount with its ICurrency, with formatting and conversion into another currency.
 */
using System;

namespace GALVONIA.POS
{
  public interface IMoney
  {
    ICurrency Currency
    {
      get;
      set;
    }

    decimal Amount
    {
      get;
      set;
    }

    String ToString(String format);

    String ToString();

    IMoney Convert(ICurrency currency);
  }
}
