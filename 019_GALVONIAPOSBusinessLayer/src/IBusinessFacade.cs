/*
 * Exposes the master data and data builder used by the business layer.
 */
namespace GALVONIA.POS.BusinessLayer
{
  public interface IBusinessFacade
  {
    IMasterData MasterData
    {
      get;
      set;
    }

    IDataBuilder DataBuilder
    {
      get;
      set;
    }
  }
}
