/*
 * Builds and wires the business layer at construction, then serves lookups over the accounts' open
 * bons. The constructor gets its parts from BusinessLayerFactory and points the callback provider
 * at this class's wrapper methods. It then links the action factory, data factory and data builder
 * to each other, creates the master data and a BonPersistor, builds the master data cache and
 * restores the open bons. Each wrapper forwards to the matching public event, so handlers can be
 * attached after construction. Instance holds the most recently constructed facade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.VO.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.BusinessLayer
{
	/// <summary>
	/// Summary description for BusinessFacade.
	/// </summary>
	public class BusinessFacade : POS.BusinessLayer.BusinessFacadeImpl
	{
        /// <summary>
        /// Assigned first in the constructor, because restoring bons during construction already
        /// reaches the data builder and master data through Instance.
        /// </summary>
        private static BusinessFacade _instance;

		public event POS.BusinessLayer.ProcessBillDelegate ProcessBill;
		public event POS.BusinessLayer.ProcessBonPriceDelegate ProcessBonPrice;
		public event POS.BusinessLayer.PreProcessOrdersDelegate PreProcessOrders;
		public event POS.BusinessLayer.PrintOrdersDelegate PrintOrders;
		public event POS.BusinessLayer.ProcessOrderPriceDelegate ProcessOrderPrice;
		
		public POS.BusinessLayer.ICallbackProvider callbackProvider { get; set; }
		
		public static BusinessFacade Instance
		{
			get { return _instance; }
		}
        
        /// <summary>
        /// With no handler, an Error result is returned instead of throwing.
        /// </summary>
        ActionResult ProcessBillCallback(IClerk clerk, IBon bon, IList<IBonPayment> payments)
		{
			if (ProcessBill != null)
				return ProcessBill(clerk, bon, payments);
			else 	
				return new ActionResult(ActionResult.ActionState.Error, "No event had been assigned to the callback for processing the bill.");
		}

		/// <summary>
		/// Without a handler the result carries the Error state and no price.
		/// </summary>
		public POS.BusinessLayer.Generic.ActionResult<decimal> ProcessBonPriceCallback(IBon bon)
		{
			if (ProcessBonPrice != null)
				return ProcessBonPrice(bon);
			else 	
				return new POS.BusinessLayer.Generic.ActionResult<decimal>(ActionResult.ActionState.Error);
		}

		public POS.BusinessLayer.Generic.ActionResult<decimal> ProcessOrderPriceCallback(IOrder order)
		{
			if (ProcessOrderPrice != null)
				return ProcessOrderPrice(order);
			else 	
				return new POS.BusinessLayer.Generic.ActionResult<decimal>(ActionResult.ActionState.Error);
		}

		/// <summary>
		/// Without a subscriber the commands pass through untouched.
		/// </summary>
		public void PreProcessOrdersCallback(IBon bon, IList<ICommand> cmds)
		{
			if (PreProcessOrders != null)
				PreProcessOrders(bon, cmds);
		}

		public void PrintOrdersCallback(IBon bon, IList<ICommand> cmds)
		{
			if (PrintOrders != null)
				PrintOrders(bon, cmds);
		}

		

		
		public BusinessFacade()
		{
            _instance = this;

			BusinessLayerFactory factory = new BusinessLayerFactory();
            
			this.callbackProvider = factory.CreateCallbackProvider();
			
			// The provider holds these wrappers rather than the events, so a handler added to an
			// event later is still reached.
			this.callbackProvider.PreProcessOrders	= new POS.BusinessLayer.PreProcessOrdersDelegate(this.PreProcessOrdersCallback);
			this.callbackProvider.PrintOrders		= new POS.BusinessLayer.PrintOrdersDelegate(this.PrintOrdersCallback);
			this.callbackProvider.ProcessBill		= new POS.BusinessLayer.ProcessBillDelegate(this.ProcessBillCallback);
			this.callbackProvider.ProcessBonPrice	= new POS.BusinessLayer.ProcessBonPriceDelegate(this.ProcessBonPriceCallback);
			this.callbackProvider.ProcessOrderPrice	= new POS.BusinessLayer.ProcessOrderPriceDelegate(this.ProcessOrderPriceCallback);
			
			IActionFactory	actionFactory	= factory.CreateActionFactory(this.callbackProvider);
			IDataFactory	dataFactory		= factory.CreateDataFactory();
        
			base.DataBuilder			= factory.CreateDataBuilder(dataFactory);
			// The action factory and data builder refer to each other, so both links are set only
			// once both objects exist.
			actionFactory.DataBuilder		= base.DataBuilder;
			base.DataBuilder.ActionFactory	= actionFactory;
			this._masterData				= factory.CreateMasterDataAccessor(base.DataBuilder);
			
            actionFactory.MasterData		= (MasterData);
			this._bonPersistor				= new BonPersistor();
			// Must be set before RestoreBonData, since DataBuilder.CreateDataObject throws while
			// the data factory has no BonPersistor.
			dataFactory.BonPersistor		= this._bonPersistor;
			dataFactory.ActionFactory		= actionFactory;
			dataFactory.CallbackProvider	= callbackProvider;
			dataFactory.MasterData			= (MasterData);
			
			// The cache is built first so the accounts exist when the restored bons are attached
			// to them.
			MasterData.BuildCache();
			this.RestoreBonData();
		}        
		
		BonPersistor _bonPersistor;
		public BonPersistor BonPersistor
		{
			get{	return _bonPersistor;		}
		}
		public CommandFactory CommandFactory
		{
			get{	return CommandFactoryLANTAVIA.Instance;	}
		}

		public MasterDataImpl MasterData
		{
			get
			{
				// Null when the master data is not a MasterDataImpl.
				return this._masterData as MasterDataImpl;
			}
		}
		
		public void RestoreBonData()
		{
			this.BonPersistor.RestoreOpenBons();
		}
		
		/// <summary>
		/// Searches every account's open bons for a ticket whose idTicket equals bonNr and returns
		/// null when none matches.
		/// </summary>
		public GALVONIA.POS.BusinessLayer.IBon GetBon(int bonNr)
		{
				IEnumerable<IAccount> accounts = MasterData.GetAccount();
				foreach(IAccount acc in accounts)
				{
					System.Collections.ObjectModel.ReadOnlyCollection<IBon> openbons = acc.OpenBons;
					for (int j=0; j < openbons.Count;j++)
					{
						IBon tmp = openbons[j];
						if (((Objects.Bon)tmp).Ticket.ID.idTicket == bonNr)
							return tmp;
					} 
				}
			return null;
		}
		public IBon[] GetOpenBons()
		{
			return GetOpenBons(null);
		}
        
		/// <summary>
		/// A null clerk returns every open bon. Otherwise, == on the interface type compares
		/// references, so only bons holding that same clerk object are included.
		/// </summary>
		public IBon[] GetOpenBons(IClerk clerk)
		{
			LinkedList<IBon> openBonList = new LinkedList<IBon>();
			IEnumerable<IAccount> accounts = MasterData.GetAccount();
            
			foreach(IAccount acc in accounts)
			{				
				System.Collections.ObjectModel.ReadOnlyCollection<IBon> openbons = acc.OpenBons;
				for (int j=0; j < openbons.Count;j++)
				{
					IBon tmp = openbons[j];
					if( tmp != null)
					{
						if (clerk == null)
							openBonList.AddLast(tmp);
						else 
							if (clerk == tmp.Clerk)
								openBonList.AddLast(tmp);
					}
				}
			}
            
			// The array keeps account order, and within each account the order of its bons.
			IBon[] array = new IBon[ openBonList.Count]; 
			openBonList.CopyTo(array, 0);
			return array;

		}
	}
}
