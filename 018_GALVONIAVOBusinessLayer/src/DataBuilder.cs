/*
 * Turns a requested type into a new object. Domain objects come from the data factory, and items
 * and accounts also get action objects from the action factory. Command types come from the action
 * factory's command factory or from BorrarLineaTicketCommand.GetCommand. Before matching any type
 * it requires a bon persistor on the data factory and an action factory of class
 * Actions.ActionFactory whose MasterData is an IMasterData. Types that match no branch yield null.
 */
using System;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.BonPersistor;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Serialization;
using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;




namespace GALVONIA.VO.BusinessLayer
{
	/// <summary>
	/// Summary description for DataBuilder.
	/// </summary>
	internal class DataBuilder : IDataBuilder
	{
		
        IDataFactory _dataFactory;
        public DataBuilder(IDataFactory dataFactory) 
		{
            this.DataFactory = dataFactory;
		}
		/// <summary>
		/// Has no field of its own: both accessors go through the data factory, so replacing the
		/// data factory changes this value too.
		/// </summary>
		public GALVONIA.POS.BusinessLayer.IActionFactory ActionFactory
		{
            get
			{ 
                return DataFactory.ActionFactory; 
			}
            set
			{ 
                this.DataFactory.ActionFactory = value; 
			}
		}
        public IDataFactory DataFactory
		{
			get
			{ 
                return _dataFactory; 
			}
			set
			{ 
                _dataFactory = value; 
			}
		}
		public object CreateDataObject(Type type)
		{
            // Checked before any type is matched, so even a clerk request fails without a
            // persistor.
            if(DataFactory.BonPersistor == null)
            {
                throw new Exception("The data builder can only operate if the .DataFactory.BonPersitor property is set.");
            }
			// The cast throws when the action factory is some other IActionFactory implementation.
			Actions.ActionFactory af = (Actions.ActionFactory)ActionFactory;
			IMasterData md = af.MasterData as IMasterData;
			if( md == null)
				throw new Exception("The IActionFactory.MasterData must be of type IMasterData!");
   
			// Each branch accepts both the interface and its concrete class.
			if ( type == typeof(GALVONIA.POS.BusinessLayer.IClerk) || type == typeof(GALVONIA.VO.BusinessLayer.Objects.Clerk) )
			{
				IClerk tmp = this.DataFactory.CreateClerk();
				return tmp;
			}
            else if ( type == typeof(GALVONIA.POS.BusinessLayer.IItemGroup)|| type == typeof(GALVONIA.VO.BusinessLayer.Objects.ItemGroup) )
			{
				return this.DataFactory.CreateItemGroup();
			}
			else if ( type == typeof(GALVONIA.POS.BusinessLayer.IItem )|| type == typeof(GALVONIA.VO.BusinessLayer.Objects.Item) )
			{
				IItem tmp = this.DataFactory.CreateItem();
				// The data factory returns a bare item, and its actions are attached here.
				tmp.Actions = af.CreateItemActions(tmp);
				return tmp;
			}
			else if ( type == typeof(GALVONIA.POS.BusinessLayer.IAccount) || type == typeof(GALVONIA.VO.BusinessLayer.Objects.Account) )
			{
				IAccount tmp  = this.DataFactory.CreateAccount(); 
				tmp.Actions   = af.CreateAccountActions(tmp); 
				return tmp;
			}
			else if ( type == typeof(GALVONIA.POS.BusinessLayer.IBonOrder)|| type == typeof(GALVONIA.VO.BusinessLayer.Objects.BonOrder)  )
			{
				return this.DataFactory.CreateOrder();
			}
			else if ( type == typeof(GALVONIA.POS.BusinessLayer.ISideOrder)|| type == typeof(GALVONIA.VO.BusinessLayer.Objects.SideOrder)  )
			{
				return this.DataFactory.CreateSideOrder();
			}
			else if ( type == typeof(GALVONIA.POS.BusinessLayer.IBon )|| type == typeof(GALVONIA.VO.BusinessLayer.Objects.Bon ) )
			{
				// Unlike items and accounts, the bon gets no actions assigned here.
				return this.DataFactory.CreateBon();
			}
			else if (type == typeof(GALVONIA.POS.BusinessLayer.Commands.MoveOrderFromToBonCommand ))
			{
				return af.CmdFactory.CreateMoverOrderFromToBonCmd();
			}
			else if (type == typeof(GALVONIA.POS.BusinessLayer.Commands.AddOrderToBonCommand))
			{
				return af.CmdFactory.CreateAddOrderToBonCmd();
			}
			else if (type == typeof(GALVONIA.POS.BusinessLayer.Commands.AddSubOrderCommand))
			{
				return af.CmdFactory.CreateAddSubOrderCmd();
			}
			else if (type == typeof(GALVONIA.POS.BusinessLayer.Commands.BonTransferCommand))
			{
				return af.CmdFactory.CreateBonTransferCmd();
			}
			else if (type == typeof(GALVONIA.VO.BusinessLayer.Commands.BorrarLineaTicketCommand))
			{
				// This command comes from its own static GetCommand rather than from the command
				// factory.
				return BorrarLineaTicketCommand.GetCommand();
			}
			else if (type == typeof(GALVONIA.POS.BusinessLayer.Commands.CancelOrderFromBonCommand))
			{
				return af.CmdFactory.CreateCancelOrderFromBonCmd();
			}
			// Callers that cast the result with as get null for an unmatched type.
			return null;
		}
	}
}
