/*
 * An account has an ID, name, number and its open bons. Its actions open a bon for a clerk,
 * optionally by sub ID, open a further sub bon, and attach or detach an existing bon.
 */
using System.Collections.ObjectModel;

namespace GALVONIA.POS.BusinessLayer
{
  public interface IAccount
  {
    IAccountActions Actions
    {
      get;
      set;
    }

    object ID
    {
      get;
      set;
    }

    string Name
    {
      get;
      set;
    }

    string Number
    {
      get;
      set;
    }

    ReadOnlyCollection<IBon> OpenBons
    {
      get;
    }
  }

  public interface IAccountActions
  {
    Generic.ActionResult<IBon> OpenBon(IClerk clerk);

    Generic.ActionResult<IBon> OpenBon(IClerk clerk, int subID);

    Generic.ActionResult<IBon> OpenNewSubBon(IClerk clerk);

    Generic.ActionResult<IBon> AttachBon(IBon bon);

    ActionResult DetachBon(IBon bon);
  }
}
