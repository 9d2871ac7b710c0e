/*
 * Declares the managed view of an external COM object, Tavolo, and the enumerations its members
 * take, so .NET code can call that object through wrappers the runtime generates. Tavolo has no
 * managed body: every member is an InternalCall stub, and each call or property access is
 * forwarded to the COM object, where the values these properties read and write are kept. Strings
 * cross as BSTR, decimals as COM currency, booleans as VARIANT_BOOL and enums as their int values.
 * The enum numbers, not their names, are what the other side receives, so those numbers and the
 * member order of Tavolo must not change.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace Hotel
{
    
    /// <summary>
    /// ComImport with this GUID tells the runtime that the interface is defined by COM. Casting a
    /// COM object to Tavolo therefore asks that object for this IID, and a different GUID makes the
    /// cast fail with InvalidCastException. There is no InterfaceType attribute, so the interface
    /// is treated as dual: early-bound calls go through vtable slots assigned in declaration order,
    /// with each property getter and setter taking its own slot. Reordering, inserting or removing
    /// a member here shifts every later slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7D6595B9-8A84-4F8C-81E4-026C5ED1FB44")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface Tavolo
    {
        
        /// <summary>
        /// The getter and setter share DispId 1, as Automation properties do: a late-bound caller
        /// chooses read or write by the kind of invoke, not by a separate id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x0000001)]
        int Cameriere
        {
            // InternalCall means the accessor has no managed body; the runtime routes it to the
            // COM object, so no code can be placed here.
            [System.Runtime.InteropServices.DispIdAttribute(0x0000001)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The [In] on the value marks it as flowing only from caller to object; for an int
            // this is already the default, so it changes nothing at run time.
            [System.Runtime.InteropServices.DispIdAttribute(0x0000001)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Listino has DispId 6 but sits second in declaration order. Late-bound callers match on
        /// the id and early-bound callers on the position, so both must stay as they are.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x0000006)]
        int Listino
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x0000006)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x0000006)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// All six arguments are input only. The two bools cross as VARIANT_BOOL, where true is -1
        /// and false is 0. Both strings cross as BSTR, so null arrives as a null BSTR and an empty
        /// string arrives as an allocated zero-length one, and the object can tell the two apart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x0000007)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Azzera([System.Runtime.InteropServices.InAttribute()] bool liberaTavolo, [System.Runtime.InteropServices.InAttribute()] bool inviaComande, [System.Runtime.InteropServices.InAttribute()] int idMotivoStorno, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string descMotivoStorno, [System.Runtime.InteropServices.InAttribute()] bool filtraRifConto, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string curRifConto);
        
        /// <summary>
        /// Takes nothing and returns nothing. The declaration does not set PreserveSig, so a
        /// failing HRESULT from the object surfaces as a managed exception thrown from this call
        /// rather than as a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x0000008)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Apri();
        
        /// <summary>
        /// Takes nineteen input-only arguments matched by position, so swapping two int arguments
        /// such as Prioritario and Omaggio still compiles. Prezzo crosses as COM CURRENCY, a 64-bit
        /// integer holding the value times 10,000: 12.5 travels as 125000, and digits past the
        /// fourth decimal place do not survive. Quant is a double, so a value like 0.1 is not
        /// exact. TipoStampa goes as an int, so tscBold | tscUnderline arrives as 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x0000009)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AggiungiPiatto([System.Runtime.InteropServices.InAttribute()] int Id, [System.Runtime.InteropServices.InAttribute()] int Piatto, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Descr, [System.Runtime.InteropServices.InAttribute()] double Quant, [System.Runtime.InteropServices.InAttribute()] int Seq, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Currency)] decimal Prezzo, [System.Runtime.InteropServices.InAttribute()] TipoStampaComanda TipoStampa, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Card, [System.Runtime.InteropServices.InAttribute()] int IdPoolMenu, [System.Runtime.InteropServices.InAttribute()] bool IsCompPMix, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RifConto, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ImgData, [System.Runtime.InteropServices.InAttribute()] int CodPiattoKit, [System.Runtime.InteropServices.InAttribute()] int Prioritario, [System.Runtime.InteropServices.InAttribute()] int Omaggio, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Note, [System.Runtime.InteropServices.InAttribute()] int OrigineOmaggio, [System.Runtime.InteropServices.InAttribute()] int ExternalLineId, [System.Runtime.InteropServices.InAttribute()] int AyceTypeId);
        
        /// <summary>
        /// DispId 0xb skips 0xa. The gap does not matter to early-bound calls, which use the vtable
        /// position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x000000b)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Conferma();
        
        /// <summary>
        /// codice has only a getter: managed code can read it, but an assignment does not compile.
        /// Its DispId 2 falls among those of earlier members, which shows that ids and declaration
        /// order are independent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x0000002)]
        int codice
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x0000002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// pending crosses as VARIANT_BOOL and tipoPag as the int of TipoPagPrenotaz. tppDefault
        /// and TPP_Tutto both send 0, so the object cannot tell which name the caller used.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000c9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ApriPrenotaz([System.Runtime.InteropServices.InAttribute()] bool pending, [System.Runtime.InteropServices.InAttribute()] int tavoloPrenotaz, [System.Runtime.InteropServices.InAttribute()] TipoPagPrenotaz tipoPag);
        
        /// <summary>
        /// Like every property here, each get or set calls the COM object again; nothing is cached
        /// on the managed side between a set and a later get.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000ca)]
        int CodCli
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ca)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ca)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DateTime crosses COM as an OLE Automation DATE, a double that counts days and fractions
        /// of a day. DateTimeKind is not carried, and a value outside the range that DATE can hold
        /// cannot be converted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000cb)]
        System.DateTime DataInizio
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000cb)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000cb)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Marshalled the same way as DataInizio. Nothing in this declaration requires DataFine to
        /// be later than DataInizio, so both values pass in whatever order they are set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000cc)]
        System.DateTime DataFine
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000cc)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000cc)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors use BStr marshalling: a null set here crosses as a null BSTR, and the
        /// getter turns the returned BSTR into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000ce)]
        string Note
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ce)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ce)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Typed by TipoPrenotaz, so the named members travel as 0 to 4. Any other int cast to
        /// TipoPrenotaz also compiles and passes unchanged, and a number outside 0 to 4 coming back
        /// is stored in the enum without error, so a switch on Tipo should keep a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000cf)]
        TipoPrenotaz Tipo
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000cf)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000cf)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A plain 32-bit int both ways; no range is imposed on this side, so zero or negative
        /// values cross unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d0)]
        int Persone
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000d0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000d0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Carried as a 32-bit int with no interpretation on the managed side; the object receives
        /// exactly the bits it is given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000cd)]
        int Colore
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000cd)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000cd)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The parameter named Tavolo is an int that only shares its name with the interface;
        /// inside this call it is the number passed, not an object reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AggiungiTavPre([System.Runtime.InteropServices.InAttribute()] int Tavolo);
        
        /// <summary>
        /// ProgrSeq has only a getter, like Seq below: both values come from the object and cannot
        /// be assigned through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d3)]
        int ProgrSeq
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000d3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d4)]
        int Seq
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000d4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A read-write bool that crosses as VARIANT_BOOL. When the value is read back, the
        /// marshaller turns any nonzero VARIANT_BOOL into true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d2)]
        bool AvanzaSeq
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000d2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000d2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// tCode goes in as a BSTR. null and "" cross differently, one as a null pointer and the
        /// other as a zero-length string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ImportaMovCard([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tCode);
        
        /// <summary>
        /// daSeq and aSeq are two ints passed in that order. Nothing here checks that daSeq is not
        /// greater than aSeq, so a reversed pair reaches the object as given. stampaComande crosses
        /// as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RistampaComande([System.Runtime.InteropServices.InAttribute()] int daSeq, [System.Runtime.InteropServices.InAttribute()] int aSeq, [System.Runtime.InteropServices.InAttribute()] int idDest, [System.Runtime.InteropServices.InAttribute()] bool stampaComande);
        
        /// <summary>
        /// DaOre crosses as a plain int. The declaration sets no range, so zero and negative values
        /// pass unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CancellaPrenotazioniScadute([System.Runtime.InteropServices.InAttribute()] int DaOre);
        
        /// <summary>
        /// idDest is an int, not TipoDestMessaggio, so passing one of that enum's members needs an
        /// explicit cast: for example, (int)TipoDestMessaggio.tdStampante sends 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ControllaReportMessaggi([System.Runtime.InteropServices.InAttribute()] int idDest);
        
        /// <summary>
        /// IndexerName makes the getter appear in metadata and reflection as get_AggiungiMovTav,
        /// but C# reaches it only as tavolo[...] with all thirteen arguments, and with no setter it
        /// can only be read. It takes AggiungiPiatto's arguments without Id, IsCompPMix, RifConto,
        /// ImgData, ExternalLineId and AyceTypeId, in the same relative order, and unlike that void
        /// method it yields an int. Every evaluation is a fresh call, so reading the same
        /// expression twice calls the object twice.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000d9)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("AggiungiMovTav")]
        int this[[System.Runtime.InteropServices.InAttribute()] int Piatto, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Descr, [System.Runtime.InteropServices.InAttribute()] double Quant, [System.Runtime.InteropServices.InAttribute()] int Seq, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Currency)] decimal Prezzo, [System.Runtime.InteropServices.InAttribute()] TipoStampaComanda TipoStampa, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Card, [System.Runtime.InteropServices.InAttribute()] int IdPoolMenu, [System.Runtime.InteropServices.InAttribute()] int CodPiattoKit, [System.Runtime.InteropServices.InAttribute()] int Prioritario, [System.Runtime.InteropServices.InAttribute()] int Omaggio, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Note, [System.Runtime.InteropServices.InAttribute()] int OrigineOmaggio]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000d9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes and returns nothing; a failing HRESULT from the object is thrown here as a managed
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000da)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Chiudi();
        
        /// <summary>
        /// A read-write int in its own vtable slot pair, independent of Listino as far as this
        /// declaration goes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000db)]
        int IdPrzPienissimo
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000db)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000db)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Has no parameters and no result, so a call to it passes no data from the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000dc)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AsportoDeliveryUpdateOrdine();
        
        /// <summary>
        /// Citta, Indirizzo and Cap below are all BSTR strings both ways. Cap is text rather than a
        /// number, so any leading zeros in it are kept.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000dd)]
        string Citta
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000dd)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000dd)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000de)]
        string Indirizzo
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000de)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000de)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000df)]
        string Cap
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000df)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000df)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Marked Currency in both directions, so the value keeps only four decimal places: setting
        /// 10.123456 reads back with just four. A decimal beyond CURRENCY's range, about ±9.2e14,
        /// cannot be converted, and the set fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e0)]
        decimal ScontoCorrente
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Currency)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Currency)]
            set;
        }
        
        /// <summary>
        /// Also Currency-marshalled, so 12.5 travels as 125000 inside the CURRENCY integer. Whether
        /// 12.5 or 0.125 stands for the same percentage is not fixed by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e1)]
        decimal ScontoPercCorrente
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Currency)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Currency)]
            set;
        }
        
        /// <summary>
        /// Passed as a BSTR in both directions, with the same null-versus-empty distinction as the
        /// other string members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e2)]
        string PromoCode
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e3)]
        int CodAgenzia
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed by TipoExternalPortals despite its name ending in Id, so it carries one of that
        /// enum's values, with 0 meaning tepUnset, rather than a free-form identifier.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e4)]
        TipoExternalPortals ExternalRiderId
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Carries TipoOrderSource as an int; tosUnset, 0, is also what default(TipoOrderSource)
        /// gives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e5)]
        TipoOrderSource OrderSource
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e6)]
        int MSOOrderId
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The only long on the interface, crossing as a 64-bit integer. Assigning it to an int
        /// property such as IdPrzPienissimo needs an explicit cast, which in an unchecked context
        /// drops any bits beyond int's range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e7)]
        long idPrzMTB
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// An input-only int. The declaration does not tie it to the Listino property, so whether
        /// one affects the other is decided by the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ImpostaListinoCI([System.Runtime.InteropServices.InAttribute()] int idListino);
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000e9)]
        string externalId
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000e9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only the string value crosses; the property carries text, not file contents.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000ea)]
        string FileScontrino
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ea)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ea)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The channel and order identifiers from here down are strings even where they hold ids,
        /// so comparisons on them are textual: "007" and "7" are different values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000eb)]
        string ChannelDescription
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000eb)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000eb)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000ec)]
        string DeliverectPhoneAccessCode
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ec)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ec)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000ed)]
        string ChannelOrderDisplayId
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ed)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ed)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000ee)]
        string ChannelOrderId
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ee)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ee)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000ef)]
        string DeliverectOrderId
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ef)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000ef)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The status is a plain int, not an enum, so this declaration names none of its values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000f0)]
        int DeliverectOrderStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000f0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000f0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the last member and so owns the last vtable slot pair. A member appended after
        /// it leaves all earlier slots intact, but one inserted above it moves this pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000f1)]
        int TavPrincContoSep
        {
            [System.Runtime.InteropServices.DispIdAttribute(0x00000f1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0x00000f1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    
    /// <summary>
    /// GuidAttribute gives the enum a fixed identifier but does not change the numbers passed in
    /// calls. Each member is a distinct power of two, so the members can be OR-ed without overlap.
    /// There is no Flags attribute, so ToString on 2 | 8 prints "10" rather than member names, and
    /// default(TipoStampaComanda), which is 0, matches no named member.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2E497E9A-BD29-4E9D-AA5A-5E468C621E01")]
    public enum TipoStampaComanda
    {
        
        tscNoPrint = 1,
        
        tscBold = 2,
        
        tscItalic = 4,
        
        tscUnderline = 8,
        
        tscDoubleHeight = 16,
    }
    
    /// <summary>
    /// Values run from 0 to 4 without gaps. default(TipoPrenotaz) is tpRitiro, so an unset field
    /// reads as that member.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4A6585AA-371F-4667-AB7A-AC08BAC12FD9")]
    public enum TipoPrenotaz
    {
        
        tpRitiro = 0,
        
        tpConsegna = 1,
        
        tpPassante = 2,
        
        tpTavolo = 3,
        
        tpListaAttesa = 4,
    }
    
    /// <summary>
    /// tppDefault and TPP_Tutto share 0, so ToString on 0 may return either name, and a switch
    /// cannot list both as case labels. The numbers 4 to 6 are unnamed, so (TipoPagPrenotaz)5 is a
    /// legal value that Enum.IsDefined rejects.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("FBA1CDFD-DDFF-40AE-8C9C-00CA84D7B7DB")]
    public enum TipoPagPrenotaz
    {
        
        tppDefault = 0,
        
        TPP_Tutto = 0,
        
        tppNoPay = 1,
        
        tppPayPal = 2,
        
        tppWebCard = 3,
        
        tppSatispay = 7,
    }
    
    /// <summary>
    /// Numbered 0 to 4. The Tavolo methods that take idDest take it as int, so these values reach
    /// them only through a cast.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E8BCB38A-483F-47A4-887D-95E3F9C0E037")]
    public enum TipoDestMessaggio
    {
        
        tdPostazione = 0,
        
        tdGalvonia = 1,
        
        tdStampante = 2,
        
        tdKube = 3,
        
        tdCameriere = 4,
    }
    
    /// <summary>
    /// Values run from 0 to 7 without gaps, so casting any int in that range gives a named member,
    /// while 8 or more gives an unnamed one.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6FF20196-3A4C-4F42-87EE-A3577A50603F")]
    public enum TipoDocumento
    {
        
        docRicevuta = 0,
        
        docFattura = 1,
        
        docDdt = 2,
        
        docProforma = 3,
        
        docScontrino = 4,
        
        docScaricoMagazzino = 5,
        
        docScaricoMagazzinoMCH = 6,
        
        docRimborsoCard = 7,
    }
    
    /// <summary>
    /// tepUnset at 0 is also the default, and the named portals occupy 1 to 4; ExternalRiderId
    /// carries these numbers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3CA4A889-F20D-40EA-AC98-CFB4A810CEF6")]
    public enum TipoExternalPortals
    {
        
        tepUnset = 0,
        
        tepJustEat = 1,
        
        tepGlovo = 2,
        
        tepDeliveroo = 3,
        
        tepUberEats = 4,
    }
    
    /// <summary>
    /// OrderSource stores and returns these numbers. Only 1 to 3 name a source, but any other int
    /// read back still fits the enum type without error.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B1FA1FB1-733E-46ED-ABDE-87992E84EA59")]
    public enum TipoOrderSource
    {
        
        tosUnset = 0,
        
        tosMCU = 1,
        
        tosMSO = 2,
        
        tosSelfBy = 3,
    }
}
#pragma warning restore 1591
