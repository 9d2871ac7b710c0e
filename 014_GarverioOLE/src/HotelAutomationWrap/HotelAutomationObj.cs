/*
 * Defines the enumerations that select a database and classify documents, reservations, terminals,
 * destinations and print line styles.
 */
using System.Security.Cryptography;


namespace Garverio.OLE.HotelAutomationWrap
{
    public enum HotelDBType
    {
        /// <summary>
        /// Azienda and HOTEL share the value 0, so a switch case on either one matches both.
        /// </summary>
        Azienda = 0,
        HOTEL = 0,
        Config = 1,
        Global = 2
    }

    //--------------------------------------------------------------------
    // Notazioni ed Enumeratori
    public enum GeriDocumentType
    { 
        Ricevuta = 0,
        Fattura = 1,
        Ddt = 2,
        Proforma = 3,
        Scontrino = 4
    }  

    public enum GeriReservationType
    {
        Ritiro = 0,
        Consegna = 1,
        Passante = 2,
        Tavolo = 3,
        ListaAttesa = 4
    }   

    public enum GeriTerminalType 
    {
        P = 0,  //--> Postazione
        O = 1   //--> Galvonia
    }
    
    public enum GeriDestinationType 
    { 
        Postazione = 0,
        Galvonia = 1, 
        Stampante = 2, 
        Kube = 3, 
        Cameriere = 4 
    }

    /// <summary>
    /// Each non-zero value is a distinct power of two, so values combined with bitwise OR stay
    /// distinguishable.
    /// </summary>
    public enum PrintLineType
    {
        Standard = 0,
        NoPrint = 1,
        Bold = 2,
        Italic = 4,
        Underline = 8, 
        DoubleHeight = 16
    }
}
