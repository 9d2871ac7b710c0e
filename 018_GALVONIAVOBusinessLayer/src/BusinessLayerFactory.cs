/*
 * Supplies the concrete business-layer parts that BusinessFacade's constructor wires together:
 * action factory, data factory, data builder, master data accessor and callback provider.
 */
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Actions;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Serialization;
using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;






namespace GALVONIA.VO.BusinessLayer
{
	/// <summary>
	/// Summary description for BusinessLayerFactory.
	/// </summary>
	public class BusinessLayerFactory : POS.BusinessLayer.IBusinessLayerFactory
	{
		public BusinessLayerFactory()
		{

		}

		public IActionFactory CreateActionFactory(POS.BusinessLayer.ICallbackProvider callbackProvider)
		{
			// Delegates to ActionFactory.GetFactory with the given provider.
			return ActionFactory.GetFactory(callbackProvider);
		}

		public IDataFactory CreateDataFactory()
		{
			DataFactory result = new DataFactory();
			return result as IDataFactory;
		}

		public IDataBuilder CreateDataBuilder(IDataFactory dataFactory)
		{
			DataBuilder dataBuilder = new DataBuilder(dataFactory);
			return dataBuilder as IDataBuilder;
		}
		public IMasterData CreateMasterDataAccessor(IDataBuilder dataBuilder)
		{
            return new MasterDataImpl(dataBuilder);
		}

	    /// <summary>
	    /// Each call runs the full facade start-up and makes the new facade the one returned by
	    /// BusinessFacade.Instance.
	    /// </summary>
	    public static IBusinessFacade CreateBusinessFacade()
		{
			BusinessFacade result = new BusinessFacade();
			return result as IBusinessFacade;
		}

		public POS.BusinessLayer.ICallbackProvider CreateCallbackProvider()
		{
			POS.BusinessLayer.CallbackProviderImpl result = new POS.BusinessLayer.CallbackProviderImpl();
			return result as POS.BusinessLayer.ICallbackProvider;
		}

 	}
}
