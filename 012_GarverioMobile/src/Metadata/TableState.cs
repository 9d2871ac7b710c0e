/*
 * Holds the state of one table, keyed by TableId. It keeps prefix and postfix strings, current and
 * inserted sequence numbers, and flags for maximum occupation time, printed bill, reservation,
 * last plate and printed preview. Every field can be set after construction, and TablesStateList
 * finds a state by its TableId.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class TableState : BaseObject
    {
        private string _prefix;
        private string _postfix;
        private int _tableId;
        /// <summary>
        /// CurrSequence and InsSequence are separate values, and nothing here keeps them in step.
        /// </summary>
        private int _currSequence;
	    private int _insSequence;
	    private bool _maxOccTime;
        private bool _printedBill;
	    private bool _reserved;
	    private bool _lastPlate;
	    private bool _printedPreview;

	/// <summary>
	/// The five bools come in the order maxOccTime, printedBill, reserved, lastPlate,
	/// printedPreview, which differs from the property order below. Because all five are bool,
	/// swapping two of them compiles without error.
	/// </summary>
	public TableState (string prefix, string postfix, int tableId, int currSequence, int insSequence, bool maxOccTime, bool printedBill, bool reserved, bool lastPlate, bool printedPreview) 
{
        _prefix = prefix;
        _postfix = postfix;
        _tableId = tableId;
        _currSequence = currSequence;
        _insSequence = insSequence;
        _maxOccTime = maxOccTime;
        _printedBill = printedBill;
        _reserved = reserved;
        _lastPlate = lastPlate;
        _printedPreview = printedPreview;
}

	public string Prefix
{
		get { return _prefix; }				
		set { _prefix = value; }
}
	public string Postfix 
{
		get { return _postfix; }				
		set { _postfix = value; }
}
	public int TableId
{
		get { return _tableId; }				
		set { _tableId = value; }
}
	public int CurrSequence
{
		get { return _currSequence; }				
		set { _currSequence = value; }
}
	public int InsSequence 
{
		get { return _insSequence; }				
		set { _insSequence = value; }
}
    public bool LastPlate
{
		get { return _lastPlate; }				
		set { _lastPlate = value; }
    }
	public bool Reserved 
{
		get { return _reserved; }				
		set { _reserved = value; }
}
    public bool PrintedBill
{
		get { return _printedBill; }				
		set { _printedBill = value; }
    }
	public bool MaxOccTime 
{
		get { return _maxOccTime; }				
		set { _maxOccTime = value; }
}
	public bool PrintedPreview 
{
		get { return _printedPreview; }				
		set { _printedPreview = value; }
     }
   
    }
}
