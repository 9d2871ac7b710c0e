/*
 * Holds a reservation for a room, with a customer name, a mobile number and a list of card codes.
 * HasCardCode reports whether a given card code belongs to the reservation by comparing codes as
 * numbers.
 */
using System;
using System.Collections.Generic;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class Reservation : BaseObject
    {
        private int _roomId;
        private int _reservationId;
        private string _customer;
        private string _mobileNumber;
        private List<string> _cardCodes;

	public Reservation(int reservationId, 
		                int roomId,
		                string customer,
		                string mobileNumber,
		                List<string> cardCodes)
{
	_reservationId = reservationId;
	_roomId = roomId;
	_customer = customer;
	_mobileNumber = mobileNumber;
	// The list reference is stored as is, so later changes made by the caller show up here.
	_cardCodes = cardCodes;
}

	public int ReservationId 
{
		get { return _reservationId; }				
		set { _reservationId = value; }
}
	public int RoomId 
{
		get { return _roomId; }				
		set { _roomId = value; }
}
	public string Customer 
{
		get { return _customer; }				
		set { _customer = value; }
}
	public string MobileNumber 
{
		get { return _mobileNumber; }				
		set { _mobileNumber = value; }
}
    public List<string> CardCodes
    {
            get { return _cardCodes; }				
        set { _cardCodes = value; }
}

	/// <summary>
	/// Both the argument and each stored code go through Convertions.StringToIntDef with 0 as the
	/// default, and a match needs two equal nonzero results. A result of 0 on either side never
	/// matches, and an empty list returns false. _cardCodes must not be null, or the foreach
	/// throws.
	/// </summary>
	public bool HasCardCode(String cardCodeToFind)
{
		int num, numTemp;

		foreach(String str in _cardCodes) 
    {
			num = Convertions.StringToIntDef(cardCodeToFind, 0);
			numTemp = Convertions.StringToIntDef(str, 0);
			if ((num != 0 && numTemp != 0) && (num == numTemp))
				return true;
		}
		return false;
}
    
    }
}
