/*
 * Creates domain objects for DataBuilder, passing its injected callback provider, master data, bon
 * persistor and action factory into bons and orders. The properties are set from outside after
 * construction, so they must be assigned before the create methods run.
 */
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.BonPersistor;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.VO.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;


namespace GALVONIA.VO.BusinessLayer
{
	/// <summary>
	/// Summary description for DataFactory.
	/// </summary>
	public class DataFactory : IDataFactory
	{
		public DataFactory()
		{
	  
		}
		private ICallbackProvider _callbackProvider = null;
		public ICallbackProvider CallbackProvider{ 
			get{ return _callbackProvider;} 
			set{  _callbackProvider = value;}
		}
		private IMasterData _masterData = null;
		public IMasterData MasterData{
			get{return _masterData;}
			set{_masterData = value;
			}
		}

		private IBonPersistor _bonPersistor;
		public IBonPersistor BonPersistor
		{
			get{ return _bonPersistor;}
			set{_bonPersistor = value;}
		}

		private IActionFactory _actionFactory;
		public IActionFactory ActionFactory
		{
			get{ return _actionFactory;}
			set{ _actionFactory = value;}
		}

	

		
		#region IDataFactory Members

		public IBon CreateBon()
		{
			// Reads ActionFactory.CmdFactory, so a null action factory throws here.
			return new Bon(BonPersistor,MasterData,CallbackProvider, ActionFactory.CmdFactory);
		}

		public IClerk CreateClerk()
		{
			return new Clerk();
		}

		public IItem CreateItem()
		{
      
			return new Item();
		}

		public IItemGroup CreateItemGroup()
		{
			return new ItemGroup();
		}

		public IBonOrder CreateOrder()
		{
			// Orders and side orders receive the master data held at creation time, while clerk,
			// item, group and account objects get no dependencies.
			return new BonOrder(MasterData);
		}

		public ISideOrder CreateSideOrder()
		{
			return new SideOrder(MasterData);
		}

		public IAccount CreateAccount()
		{
			return new Account();
		}

		#endregion


	}
}
