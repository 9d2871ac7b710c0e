/*
 * Models a bon: its orders, cancelled orders, clerk, account, open state and modified flag.
 * ProcessCommands copies a command list and hands the copy to the pre-processing and printing
 * callbacks. It then executes each command, commits the order of each command that carries one,
 * and asks the bon persistor to record the commands and save the bon. Close commits pending orders
 * before marking the bon closed, while Open only warns about them. The parameterless constructor
 * takes its dependencies from BusinessFacade.Instance, so a facade must be constructed first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.BonPersistor;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Generic;
using System.Diagnostics;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo;
using GALVONIA.VO.BusinessLayer.Commands;


namespace GALVONIA.VO.BusinessLayer.Objects
{
	/// <summary>
	/// Summary description for Bon.
	/// </summary>
    public class BonImplementationLANTAVIA : IBon  
	{
        #region FIELDS

		protected IAccount _account;
        private IBonActions _actions;
        private IBonPersistor _bonPersistor;
        private ICallbackProvider _callbackProvider;
        private IClerk _clerk;
        private CommandFactory _cmdFactory;
        private object _id;
        private bool _isOpen;
        protected bool _accountSettingInProgress = false;
		private IList<IOrder> _cancledOrders = new List<IOrder>();
		private bool _isModified = false;
		/// <summary>
		/// 25 is only the starting capacity; the list grows as orders are added.
		/// </summary>
		private IList<IOrder> _orders = new List<IOrder>(25);
		private int _subIndex = 0;


		/// <summary>
		/// BonPersistor.PersistBon passes this value to the ticket save and sets it back to 0
		/// afterwards.
		/// </summary>
		public int deviceSerialNumber = 0;
        #endregion
        public BonImplementationLANTAVIA()
		{
            // Throws NullReferenceException if no BusinessFacade has been constructed yet.
            _callbackProvider   = BusinessFacade.Instance.callbackProvider;
            _bonPersistor       = BusinessFacade.Instance.BonPersistor;
			_cmdFactory            = CommandFactoryLANTAVIA.Instance;
		}
        public BonImplementationLANTAVIA(IBonPersistor bonPersistor,ICallbackProvider callbackProvider, CommandFactory cmdFactory)
        {
			_callbackProvider          = callbackProvider;
			_bonPersistor				  = bonPersistor;
            _cmdFactory                = cmdFactory;
		}
        #region PROPERTIES
		[PrimKeyRef()]
        public IAccount Account
		{
			get
			{ 
				return this._account; 
			}
			set
			{ 
				this._account = value;
			}
		}
        [Ignore()]
        public IBonActions Actions
		{
			get
			{ 
                return this._actions; 
			}
            set
			{ 
                this._actions = value; 
			}
		}
       

        protected internal IList<IOrder> CancelList 
		{
			get
			{ 
                return this._cancledOrders; 
			}
            set
			{ 
                this._cancledOrders = value; 
			}
		}

		
       	[PrimKeyRef()]
        public IClerk Clerk 
		{
			get
			{ 
                return this._clerk; 
			}
            set
			{ 
                // The clerk is swapped atomically, and the bon is then flagged as modified.
                System.Threading.Interlocked.Exchange<IClerk>(ref _clerk, value);
                IsModified = true; 
			}
		}

		[PrimaryKey()]
        public object ID 
		{
			get
			{ 
                return this._id; 
			}
            set
			{
                _id = value;
                IsModified = true;
			}
		}
		

        public bool IsModified
		{
			get
			{ 
				return this._isModified; 
			}
			set
			{ 
				// Only the setter takes the lock; the getter reads without it.
				lock (this)
				{
					this._isModified = value; 
				}
			}
		}
        public bool IsOpen 
		{
			get
			{ 
                return this._isOpen; 
			}
            set
			{ 
                this._isOpen = value; 
			}
		}

        [Ignore()]
        public ReadOnlyCollection<IOrder> Orders 
		{
			get
			{
				// Each call returns a new read-only wrapper, which reflects later changes to the
				// list but cannot modify it.
				return new ReadOnlyCollection<IOrder>(this.OrdersList);
			}
		}
		
		protected internal IList<IOrder> OrdersList 
		{
			get
			{ 
				return this._orders; 
			}
            set
			{ 
                this._orders = value; 
			}
		}

        public int SubID 
		{
			get
			{ 
                return this._subIndex; 
			}
            set
			{ 
                this._subIndex = value;
			}
		}

        #endregion PROPERTIES
		
        #region METHODS
        public virtual void Close()
        {

            // Pending orders are committed first; if that commit is not OK an exception is thrown
            // and the bon stays open.
            if( this.Actions.GetCurrentOrders().Data.Count > 0 )
            {
                Debug.WriteLine("Warning: There are uncomitted orders in the bon you want to open. Have you forgotten to commit?");
                if(this.Actions.CommitOrder().State != ActionResult.ActionState.OK )
                {
                    throw new Exception("Not able to commit open orders for closing the bon");
                }
            }
            _isOpen = false;
        }
		internal void ExecuteCommand(ICommand cmd)
		{
            cmd.Execute(false);
		    // Set only after Execute returns, so a command that throws leaves the flag unchanged.
		    IsModified = true;
		}
		public override int GetHashCode()
		{
            // Returns the default object hash.
            return base.GetHashCode();
		}

        public virtual void Open()
        {
            if(this.Actions.GetCurrentOrders().Data.Count > 0 )
            {
                System.Diagnostics.Debug.WriteLine("Warning: There are uncomitted orders in the bon you want to open. Have you forgotten to commit?");
            }
            _isOpen = true;
        }
        
        public void ProcessCommands(IList<ICommand> cmds)
        {
            ICommand[] arrayOfCmds = null;
            // The copy is made under a lock on the list, so the later steps work on a fixed
            // snapshot.
            lock(cmds)
            {
                arrayOfCmds = new ICommand[cmds.Count];
                cmds.CopyTo(arrayOfCmds, 0);
            }
            ProcessCommandsWorker(arrayOfCmds);
        }

        protected internal void ProcessCommandsWorker(ICommand[] state) 
		{
            ICommand[] arrayOfCmds = state;
            // With three commands, both callbacks see all three before any executes. An empty list
            // skips the callbacks, the execution and PersistNewBonCommands, but the bon is still
            // saved.
            if(arrayOfCmds.Length > 0)
            {
                if(_callbackProvider.PreProcessOrders != null)
                    _callbackProvider.PreProcessOrders(this, arrayOfCmds);

                if(_callbackProvider.PrintOrders != null)
                    _callbackProvider.PrintOrders(this, arrayOfCmds);

				foreach(ICommand cmd in arrayOfCmds)
				{
					ExecuteCommand(cmd);
					// A command that carries an order has that order committed right after it
					// executes.
					if( cmd is IHasOrder)
                    {
						((IHasOrder)cmd).Order.Actions.CommitOrder();
                    }
				}
				_bonPersistor.PersistNewBonCommands(this, arrayOfCmds);
			}
            _bonPersistor.PersistBon(this, true);
		}
		#endregion
	}
}
