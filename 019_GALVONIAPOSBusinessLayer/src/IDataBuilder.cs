/*
 * Creates data objects by Type, with access to the action and data factories.
 */
using System;

namespace GALVONIA.POS.BusinessLayer
{
  public interface IDataBuilder
  {
    IActionFactory ActionFactory
    {
      get;
      set;
    }

    IDataFactory DataFactory
    {
      get;
      set;
    }

    object CreateDataObject(Type type);
  }
}
