/*
 * Describes a waiter with an id, name, password, left-handed flag, print destination, and two bit
 * sets, WaiterRights and AllowedDocs. CheckRights and CheckDocs test whether all the requested
 * bits are present, and each Can* property calls CheckRights with one right. ToString returns the
 * name.
 */
using System;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Utilities;
using Garverio.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class Waiter : BaseObject
    {
        private int _id;
        private string _name;
        private string _password;
        private bool _lefthanded;
        private WaiterRights _waiterRights;
        private AllowedDocs _allowedDocs;
        private int _printDest;

        public Waiter(int id, string name, string password, bool lefthanded,
                      WaiterRights waiterRights, AllowedDocs allowedDocs, int printDest)
{
	        _id = id;
	        _name = name;
	        _password = password;
	        _lefthanded = lefthanded;
	        _waiterRights = waiterRights;
	        _allowedDocs = allowedDocs;
            _printDest = printDest;
}

	public bool CheckRights(WaiterRights wRights)
{
		// True only when every bit in wRights is set. With rights A|B, asking for A gives true but
		// asking for A|C gives false. An argument with no bits set always gives true.
		return ((_waiterRights & wRights) == wRights);
}

	public bool CheckDocs(AllowedDocs aDocs)
{
		// The same all-bits test as CheckRights, applied to AllowedDocs.
		return ((_allowedDocs & aDocs) == aDocs);
}

	/// <summary>
	/// Reads the stored rights on each call, so a change to WaiterRights shows up here at once.
	/// </summary>
	public bool CanEditAmount 
{
		get { return CheckRights(WaiterRights.CanEditAmount); } 
}

	public bool CanEditPrice
{
		get { return CheckRights(WaiterRights.CanEditPrice); } 
}

	public bool CanPrintAndRecover
{
		get { return CheckRights(WaiterRights.CanPrintAndRecover); } 
}

	public bool CanFreeTable 
{
		get { return CheckRights(WaiterRights.CanFreeTable); } 
}

        public int PrintDest
    {
        get { return _printDest; }
        set { _printDest = value; }
    }

	public int Id 
{
		get { return _id; }				
		set { _id = value; }
}
	public string Password
{
		get { return _password; }				
		set { _password = value; }
}
	public bool LeftHanded
{
		get { return _lefthanded; }				
		set { _lefthanded = value; }
}
	public string Name 
{
		get { return _name; }				
		set { _name = value; }
}
	public WaiterRights WaiterRights
{
		get { return _waiterRights; }				
		set { _waiterRights = value; }
}
	public AllowedDocs AllowedDocs
{
		get { return _allowedDocs; }				
		set { _allowedDocs = value; }
}
        
        public override String ToString()
    {
        return _name;
    }

    }
}
