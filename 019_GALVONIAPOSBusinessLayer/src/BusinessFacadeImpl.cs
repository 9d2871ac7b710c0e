/*
 * Holds the master data and data builder for the business layer as settable properties with no
 * checks; both start null.
 */
namespace GALVONIA.POS.BusinessLayer
{
	public class BusinessFacadeImpl : IBusinessFacade
	{
		protected IMasterData			_masterData;
		protected IDataBuilder			_dataBuilder;

		public IMasterData MasterData
		{
			get { return _masterData; }
			set { _masterData = value; }
		}

		public IDataBuilder DataBuilder
		{
			get { return _dataBuilder; }
			set { _dataBuilder = value; }
		}

		public BusinessFacadeImpl()
		{
		}
	}
}
