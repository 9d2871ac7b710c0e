/*
 * CreateDataBuilder needs an IDataFactory and CreateMasterDataAccessor needs an IDataBuilder, so
 * they must be created in that order.
 */
namespace GALVONIA.POS.BusinessLayer
{
  public interface IBusinessLayerFactory
  {
    IActionFactory CreateActionFactory(ICallbackProvider callbackProvider);

    IDataBuilder CreateDataBuilder(IDataFactory dataFactory);

    IDataFactory CreateDataFactory();

    IMasterData CreateMasterDataAccessor(IDataBuilder dataBuilder);
  }
}
