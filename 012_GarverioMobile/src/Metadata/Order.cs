/*
 * An order line for a plate that extends BaseOrder. The plate id, amount, sequence and description
 * go into inherited fields, while IdPoolMenu, IdMovTav, IdMainPMix, BillRef and NoPrint are held
 * here. PlateId reads and writes the inherited _itemId. Price has no setter, so it is fixed by the
 * longer constructor and stays null when the shorter one is used. Amount and price are strings and
 * are not parsed here.
 */
using System;
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class Order : BaseOrder
    {
        private int _idPoolMenu;
        private int _idMovTav;
        private int _idMainPMix;
        private string _billRef;
        private bool _noPrint;
        private string _price;

        public Order(int plateId, string amount, int sequence, String description, 
                    int idPoolMenu, int idMovTav, int idMainPMix, string billRef, bool noPrint)
        {
	        // These four fields are declared in BaseOrder.
	        _itemId = plateId;
	        _amount = amount;
	        _sequence = sequence;
	        _description = description;
	        _idPoolMenu = idPoolMenu;
	        _idMovTav = idMovTav;
	        _idMainPMix = idMainPMix;
	        _billRef = billRef;
            _noPrint = noPrint;
        }

        public Order(int plateId, string amount, int sequence, String description,
                    int idPoolMenu, int idMovTav, int idMainPMix, string billRef, string price, bool isCompPMix,
                    int progrSeq, bool noPrint, int codPiattoKit, int omaggio, string note, int origineOmaggio, string card)
            : this(plateId, amount, sequence, description, idPoolMenu, idMovTav, idMainPMix, billRef, noPrint)
        {
            _price = price;
        }
        
        public int PlateId 
    {
		    get { return _itemId; }				
		    set { _itemId = value; }
    }
	    public int IdPoolMenu 
    {
		    get { return _idPoolMenu; }				
		    set { _idPoolMenu = value; }
    }
	    public int IdMovTav 
    {
		    get { return _idMovTav; }				
		    set { _idMovTav = value; }
    }
	    public int IdMainPMix 
    {
		    get { return _idMainPMix; }				
		    set { _idMainPMix = value; }
    }
	    public string BillRef 
    {
		    get { return _billRef; }				
		    set { _billRef = value; }
    }
        public bool NoPrint
        {
            get { return _noPrint; }
            set { _noPrint = value; }
        }
        public string Price
        {
            get { return _price; }
        }
    }
}
