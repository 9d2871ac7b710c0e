using System;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.VO.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Core;


namespace GALVONIA.VO.BusinessLayer.Actions
{
    /// <summary>
    /// Action Factory.
    /// </summary>
    class ActionFactory : IActionFactory
    {
        private ICallbackProvider _callbackProvider = null;
        private CommandFactory _cmdFactory = null;
        private IMasterData _masterData = null;
        private IDataBuilder _dataBuilder = null;

        private ActionFactory(ICallbackProvider callbackProvider)
        {
            _cmdFactory = CommandFactoryLANTAVIA.Instance;
            _callbackProvider = callbackProvider;
        }

        public static IActionFactory GetFactory(ICallbackProvider callbackProvider) 
        {
            if (_factory == null)
                _factory = new ActionFactory(callbackProvider);
            return ActionFactory.GetFactory();
        }

        /// <summary>
        /// Gets the singelton instance of the ActionFactory.
        /// RemoteDataAccess-Manager and lateron the ManagerFactory
        /// have to setup the ActionFactory prior calling this method.
        /// </summary>
        /// <returns></returns>
        public static  IActionFactory GetFactory()
        {
            return _factory;
        }

        /// <summary>
        /// Shortcut for this command-Attributes
        /// </summary>
        public CommandFactory CmdFactory 
        { 
            get { return _cmdFactory; } 
        }

        #region Creators
        /// <summary>
        /// Creates a Actions object that depends on the Bon object.
        /// </summary>
        /// <param name="bon"></param>
        /// <returns></returns>
        public IBonActions CreateBonActions(IBon bon)
        {
            return new BonActions(bon, _cmdFactory, ((Bon)bon).ProcessCommands, _callbackProvider);
        }

        /// <summary>
        /// Creates a Actions object that depends on the Clerk object.
        /// </summary>
        /// <param name="clerk"></param>
        /// <returns></returns>
        public IClerkActions CreateClerkActions(IClerk clerk)
        {
            return new ClerkActions(_masterData, clerk);
        }

        /// <summary>
        /// Creates a Actions object that depends on the Item object.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public IItemActions CreateItemActions(IItem item)
        {
            return new ItemActions(this.DataBuilder, item);
        }

        /// <summary>
        /// Creates a Actions object that depends on the Account object.
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public IAccountActions CreateAccountActions(IAccount account)
        {
            return new AccountActions(_masterData, this.DataBuilder, account);
        }

        /// <summary>
        /// Creates an AddSubOrder-Command.
        /// </summary>
        /// <returns></returns>
        public IAddSubOrderCmd CreateAddSubOrderCmd()
        {
            return new GALVONIA.VO.BusinessLayer.Commands.AddFormatoLineaCommand();
        }

        /// <summary>
        /// Creates the OrderActions for a specified Order
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public IOrderActions CreateOrderActions(IOrder order)
        {
            return new OrderActions(order, _cmdFactory, ((Order)order).ProcessCommands, _callbackProvider);
        }

        /// <summary>
        /// Creates the corresponding Actions for the target.
        /// if there is no Actions at all, an NULL object is returned
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public object CreateActions(object target)
        {
            if (target.GetType() == typeof(Account)) 
                return this.CreateAccountActions((IAccount)target);
            else if (target.GetType() == typeof(Order)) 
                return this.CreateOrderActions((IOrder)target);
            else if (target.GetType() == typeof(Bon)) 
                return this.CreateBonActions((IBon)target);
            else if (target.GetType() == typeof(Item))
                return this.CreateItemActions((IItem)target);
            else if (target.GetType() == typeof(ItemGroup))
                return null;
            else if (target.GetType() == typeof(Clerk))
                return this.CreateClerkActions((IClerk)target);
            else
                return null;
        }

        /// <summary>
        /// The MasterData
        /// </summary>
        public IMasterData MasterData 
        {
            get { return _masterData; } 
            set { _masterData = value; }
        }

        /// <summary>
        /// The DataBuilder
        /// </summary>
        public IDataBuilder DataBuilder
        {
            get { return _dataBuilder; }
            set { _dataBuilder = value; }
        }

        #endregion  // Creators
        
        private static IActionFactory _factory = null;
    }
}
