/*
 * Describes a table with an id, position text, busy flag, info text, waiter id and zone. The
 * four-argument constructor starts the table free with empty info, and the six-argument one takes
 * both values from the caller.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class Table : BaseObject
    {
        private int _id;
        private string _position;
        private bool _busy;
        private string _info;
        private int _waiterId;
	    private int _zone;

/// <summary>
/// The defaults are Busy false and Info "", so Info is never null when the table is built this way.
/// </summary>
public Table(int id, string position, int waiterId, int zone)
{
	_id = id;
	_position = position;
	_busy = false;
	_info = "";
	_waiterId = waiterId;
	_zone = zone;
}

public Table(int id, string position, bool busy, string info, int waiterId, int zone)
{
	_id = id;
	_position = position;
	_busy = busy;
	_info = info;
	_waiterId = waiterId;
	_zone = zone;
}

	public int Id 
{
		get { return _id; }				
		set { _id = value; }
}
	public string Position 
{
		get { return _position; }				
		set { _position = value; }
}
	public bool Busy 
{
		get { return _busy; }				
		set { _busy = value; }
}
	public string Info 
{
		get { return _info; }				
		set { _info = value; }
}
	public int WaiterId 
{
		get { return _waiterId; }				
		set { _waiterId = value; }
}

	public int Zone
{
		get { return _zone; }
		set { _zone = value; }
}
    
    }
}
