/*
 * Default bon holding its clerk, account, ID, sub index, live orders and cancelled orders, and
 * running incoming commands against itself. ProcessCommands snapshots the command list under its
 * lock. The worker then runs the pre-process callback, persists the commands, runs the print
 * callback and finally executes each command. Open and Close set IsOpen and persist the whole bon,
 * and Close first commits pending orders. Changing Account runs a bon transfer command before the
 * new account is stored.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GALVONIA.Runtime;
using GALVONIA.Runtime.Serialization;
using System.Diagnostics;
using GALVONIA.POS.BusinessLayer.BonPersistor;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Generic;


namespace GALVONIA.POS.BusinessLayer
{
public class DefaultBonImpl : IBon
{
  // for synchronization
  protected bool _accountSettingInProgress = false;

  private int _subIndex = 0;
  private ICallbackProvider _callbackProvider;
  private IBonPersistor _bonPersistor;
  private CommandFactory _cmdFactory;
  private bool _isOpen;
  protected IAccount _account;
  private IBonActions _actions;
  private object _id;
  private IClerk _clerk;
  private IList<IOrder> _cancledOrders = new List<IOrder>();
  private IList<IOrder> _orders = new List<IOrder>(25);
  private bool _isModified = false;

  public DefaultBonImpl(IBonPersistor bonPersistor, 
                        ICallbackProvider callbackProvider,
                        CommandFactory cmdFactory)
  {
    _callbackProvider = callbackProvider;
    _bonPersistor = bonPersistor;
    _cmdFactory = cmdFactory;
  }

  public bool IsOpen
  {
    get{ return _isOpen; }
    set{ _isOpen = value; }
  }

  public override int GetHashCode()
  {
    return base.GetHashCode();
  }

  /// <summary>
  /// Actions must be set before Open or Close, since both read GetCurrentOrders through it. Here
  /// pending orders only trigger a debug warning and stay uncommitted.
  /// </summary>
  public virtual void Open()
  {
    if (Actions.GetCurrentOrders().Data.Count > 0)
      Debug.WriteLine("Warning: There are uncomitted orders in the bon you want to open. Have you forgotten to commit?");

    _isOpen = true;
    _bonPersistor.PersistBon(this, true);
  }

  public virtual void Close()
  {
    if (Actions.GetCurrentOrders().Data.Count > 0)
    {
      Debug.WriteLine("Warning: There are uncomitted orders in the bon you want to open. Have you forgotten to commit?");
      // A failed commit aborts Close with an exception, leaving IsOpen unchanged and nothing
      // persisted.
      if (Actions.CommitOrder().State != ActionResult.ActionState.OK)
        throw new Exception("Not able to commit open orders for closing the bon");
    }
    _isOpen = false;
    _bonPersistor.PersistBon(this, true);
  }

  [PrimKeyRef]
  public IAccount Account
  {
    get
    {
      return _account;
    }
    set
    {
      // Assigning the same account does nothing. The in-progress flag stops re-entry: if the
      // transfer command sets Account on this bon again, that nested call sees the flag and
      // returns at once.
      if (_account != value &&
          _accountSettingInProgress == false)
      {
        _accountSettingInProgress = true;

        // HERE THE ACTUALLY ACCOUNT MUST BE SET
        IBonTransferCmd transferCommand = _cmdFactory.CreateBonTransferCmd();
        transferCommand.Receiver = value;
        transferCommand.Source = _account;
        transferCommand.Bon = this;
        // The transfer runs while _account still holds the old account, passed as Source; the new
        // value is stored only after Execute returns.
        transferCommand.Execute(null);

        Interlocked.Exchange(ref _account,value);
        IsModified = true;
        _accountSettingInProgress = false;
      }
    }
  }

  public int SubID
  {
    get { return _subIndex; }
    set { _subIndex = value; }
  }

  [Ignore]
  public IBonActions Actions
  {
    get{ return _actions; }
    set{ _actions = value; }
  }

  [PrimaryKey]
  public object ID
  {
    get{ return _id; }
    set
    {
      _id = value;
      IsModified = true;
    }
  }

  [PrimKeyRef]
  public IClerk Clerk
  {
    get{ return _clerk; }
    set
    {
      Interlocked.Exchange(ref _clerk, value);
      IsModified = true;
    }
  }

  protected internal IList<IOrder> CancelList
  {
    get { return _cancledOrders; }
    set { _cancledOrders = value; }
  }

  protected internal IList<IOrder> OrdersList
  {
    get { return _orders; }
    set { _orders = value; }
  }

  [Ignore]
  public ReadOnlyCollection<IOrder> Orders
  {
    get
    {
      return new ReadOnlyCollection<IOrder>(OrdersList);
    }
  }


  public void ProcessCommands(IList<ICommand> cmds)
  {
    ICommand[] ary = null;
    // Copying under the lock lets the caller keep changing its own list while these commands are
    // persisted and executed.
    lock (cmds)
    {
      ary = new ICommand[cmds.Count];
      cmds.CopyTo(ary, 0);
    }

    ProcessCommandsWorker(ary);
  }

  protected internal void ProcessCommandsWorker(object state)
  {
    try
    {
      ICommand[] commands = (ICommand[])state;

      if (commands.Length > 0)
      {
        if (_callbackProvider.PreProcessOrders != null)
          _callbackProvider.PreProcessOrders(this, commands);

        // Commands are persisted after the pre-process callback has seen them and before any of
        // them executes; a null callback is skipped.
        _bonPersistor.PersistNewBonCommands(this, commands);

        if (_callbackProvider.PrintOrders != null)
          _callbackProvider.PrintOrders(this, commands);

        foreach (ICommand cmd in commands)
        {
          this.ExecuteCommand(cmd);
        }
      }
    }
    catch(Exception e)
    {
      System.Diagnostics.Debug.Assert(false,e.ToString());
      throw e;
    }
  }

  internal void ExecuteCommand(ICommand cmd)
  {
    try
    {
      // Every command gets false as its parameter, and IsModified is set only if Execute returns
      // without throwing.
      cmd.Execute(false);
      IsModified = true;
    }
    catch(Exception ex)
    {
      System.Diagnostics.Debug.Assert(false, ex.ToString());
      throw;
    }
  }

  public bool IsModified
  {
    get
    {
      return _isModified;
    }
    set
    {
      lock (this)
      {
        _isModified = value;
      }
    }
  }
}

}
