/*
 * Declares the property contracts for a booking exchanged as XML. A booking holds a main guest, a
 * credit card, and arrays of room and extra entries, and each entry carries a date range and
 * per-day price rows. Rates and prices are strings, counts are ints and days are DateTime. Nested
 * members are typed as the concrete schema classes rather than these interfaces. SourceType is
 * short-backed with values 1 and 2, so default(SourceType) is 0 and matches neither name.
 */
using System;

namespace XmlDataExchangeManager
{
    //========================================//
    // Enums
    //========================================//

    public enum SourceType : short { AUTOMATIC = 1, MANUAL = 2 }

    //========================================//
    // Interfaces
    //========================================//

    #region IXmlDataExchangeSchemaBooking
    public interface IXmlDataExchangeSchemaBooking
    {
        String SiglaHotel { get; set; }
        String Id { get; set; }
        int RequestType { get; set; }

        /// <summary>
        /// These members are typed as concrete classes, so an implementation cannot substitute
        /// another type that merely implements the matching interface.
        /// </summary>
        XmlDataExchangeSchemaMainGuest MainGuest { get; set; }
        XmlDataExchangeSchemaCreditCard CreditCard { get; set; }

        /// <summary>
        /// The contract does not say whether these arrays may be null or empty, so readers should
        /// handle both.
        /// </summary>
        XmlDataExchangeSchemaRoomsType[] RoomsType { get; set; }

        XmlDataExchangeSchemaExtraType[] ExtraType { get; set; }

        DateTime CreatedDate { get; set; }

        String PortalName { get; set; }

        String Note { get; set; }
    } 
    #endregion

    #region IXmlDataExchangeSchemaCreditCard
    public interface IXmlDataExchangeSchemaCreditCard
    {
        String CardCode { get; set; }
        String CardNumber { get; set; }
        String SeriesCode { get; set; }
        /// <summary>
        /// ExpireDate is a string rather than a DateTime, so the contract fixes no date format.
        /// </summary>
        String ExpireDate { get; set; }
        String Holder { get; set; }
    } 
    #endregion

    #region IXmlDataExchangeSchemaDateRange
    public interface IXmlDataExchangeSchemaDateRange
    {
        DateTime StartDate { get; set; }
        /// <summary>
        /// The interface does not enforce EndDate being on or after StartDate.
        /// </summary>
        DateTime EndDate { get; set; }
    } 
    #endregion

    #region IXmlDataExchangeSchemaExtraPayPerDay
    public interface IXmlDataExchangeSchemaExtraPayPerDay
    {
        /// <summary>
        /// Unlike the room PayPerDay, this per-day row has an int Amount and no UnitPrice or child
        /// list.
        /// </summary>
        int Amount { get; set; }
        DateTime Day { get; set; }
        /// <summary>
        /// Rates are held as strings, so parsing and number format are left to whatever code
        /// consumes them.
        /// </summary>
        String TotalRate { get; set; }
        String BaseRate { get; set; }
        String ExtraRate { get; set; }
        String TaxRate { get; set; }
    } 
    #endregion

    #region IXmlDataExchangeSchemaMainGuest
    public interface IXmlDataExchangeSchemaMainGuest
    {
        String Firstname { get; set; }
        String Surname { get; set; }
        String Country { get; set; }
        String PhoneNumber { get; set; }
        String PhoneNumberExtension { get; set; }
        String CityAreaCode { get; set; }
        String Address { get; set; }
        String Email { get; set; }
    } 
    #endregion

    #region IXmlDataExchangeSchemaPayPerDay
    public interface IXmlDataExchangeSchemaPayPerDay
    {
        DateTime Day { get; set; }
        String TotalRate { get; set; }
        String BaseRate { get; set; }
        String ExtraRate { get; set; }
        String TaxRate { get; set; }
        String UnitPrice { get; set; }

        //Bambini
        XmlDataExchangeSchemaXmlDataExchangePaxType[] ChildrenAges { get; set; }
    }
    #endregion

    #region IXmlDataExchangeSchemaXmlDataExchangeExtraAmount
    public interface IXmlDataExchangeSchemaXmlDataExchangeExtraAmount
    {
        int Id { get; set; }
        String SiglaTipoExtra { get; set; }

        /// <summary>
        /// This amount covers one DateRange as a whole, with no per-day rows.
        /// </summary>
        XmlDataExchangeSchemaDateRange DateRange { get; set; }

        int Amount { get; set; }
    } 
    #endregion

    #region IXmlDataExchangeSchemaXmlDataExchangeExtraType
    public interface IXmlDataExchangeSchemaXmlDataExchangeExtraType
    {
        String SiglaTipoExtra { get; set; }

        XmlDataExchangeSchemaExtraPayPerDay[] PayPerDay { get; set; }

        XmlDataExchangeSchemaDateRange DateRange { get; set; }

        String TotalPrice { get; set; }
    } 
    #endregion

    #region IXmlDataExchangeSchemaXmlDataExchangePaxType
    public interface IXmlDataExchangeSchemaXmlDataExchangePaxType
    {
        int Occurrence { get; set; }
        String IDPaxType { get; set; }
        String Price { get; set; }
        String Discount { get; set; }
    } 
    #endregion

    #region IXmlDataExchangeSchemaXmlDataExchangeRoomsType
    public interface IXmlDataExchangeSchemaXmlDataExchangeRoomsType
    {
        String SiglaTipoCamera { get; set; }

        XmlDataExchangeSchemaPayPerDay[] PayPerDay { get; set; }

        XmlDataExchangeSchemaDateRange DateRange { get; set; }

        /// <summary>
        /// Adult and Child are plain ints, and the contract sets no range for them.
        /// </summary>
        int Adult { get; set; }
        int Child { get; set; }

        String SiglaTrattamento { get; set; }

        String DealChannelId { get; set; }
        String GuestName { get; set; }
        String GuestSurname { get; set; }
        /// <summary>
        /// Smokers is an Int16 rather than a bool, so any short value fits.
        /// </summary>
        Int16 Smokers { get; set; }

        String Remarks { get; set; }
    } 
    #endregion
}
