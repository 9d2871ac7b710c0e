/*
 * Lets C# code read, write and call a COM object that implements this interface; none of the
 * members has a managed body. Each accessor and method is marked InternalCall with the Runtime
 * code type, so the CLR sends every call straight to the COM object. Parameters and setter values
 * are marked In, so data is converted on the way in and never copied back. Amounts cross as COM
 * CURRENCY, text as BSTR, dates as OLE DATE, flags as VARIANT_BOOL and line items as LineaConto
 * interface pointers, so each call pays for a conversion. Every member works on the same object
 * instance, and that object decides how its values relate to one another.
 */
namespace Hotel
{
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using System;
  
  
  /// <summary>
  /// ComImport tells the CLR that this interface is already defined by a COM type, so the Guid must
  /// equal that interface's IID. If the object does not answer QueryInterface for it, a cast fails
  /// with InvalidCastException. The TypeLibType value 4160 is TypeLibTypeFlags.FDual (64) plus
  /// FDispatchable (4096), so the interface is dual: it can be called early-bound through the
  /// vtable or late-bound through IDispatch using the DispIds.
  /// </summary>
  [ComImport()]
  [Guid("DD261594-9DE6-4E34-9573-DB8F64F5A53E")]
  [TypeLibType(((short)(4160)))]
  public interface Conto
  {
    /// <summary>
    /// Each property repeats its DispId on the property and on every accessor. Late-bound IDispatch
    /// callers find members by that number, while early-bound calls use the vtable slot. For a
    /// ComImport interface the slot follows declaration order, so a member must not be reordered,
    /// inserted or removed, even where the DispIds look out of sequence.
    /// </summary>
    [DispId(1)]
    TipoDocumento TipoDoc
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      // The In attribute on the setter value keeps marshaling one-way: the value is converted and
      // handed to the COM object, and nothing comes back through it.
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// A DateTime without MarshalAs crosses as an OLE Automation DATE, a double that counts days
    /// with the time of day as the fraction. Six in the morning is the fraction .25. DateTime.Kind
    /// does not survive the trip, and precision is limited by the double.
    /// </summary>
    [DispId(2)]
    System.DateTime DataDoc
    {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// MarshalAs Currency turns the decimal into COM CURRENCY, a 64-bit integer scaled by 10,000.
    /// 12.5 travels as 125000, only four decimal places can be carried, and the range is about plus
    /// or minus 922 trillion, so a larger decimal cannot be passed.
    /// </summary>
    [DispId(3)]
    decimal ImpPagato
    {
      // The getter reverses the scaling, so a value read back never has more than four decimal
      // places, even if more were written.
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(4)]
    decimal ImpSospeso
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    /// <summary>
    /// Sends all the values in one positional call instead of one property at a time. The strings
    /// go as BSTR and the three bool flags as VARIANT_BOOL, where true is -1. Because most of the
    /// parameters are adjacent strings, swapping two of them, such as Cognome and nome, still
    /// compiles but puts the values in the wrong COM parameters.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void SetCliente([In()] int Id, [In()] [MarshalAs(UnmanagedType.BStr)] string Cognome, [In()] [MarshalAs(UnmanagedType.BStr)] string nome, [In()] [MarshalAs(UnmanagedType.BStr)] string Indirizzo, [In()] [MarshalAs(UnmanagedType.BStr)] string Cap, [In()] [MarshalAs(UnmanagedType.BStr)] string Citta, [In()] [MarshalAs(UnmanagedType.BStr)] string Provincia, [In()] [MarshalAs(UnmanagedType.BStr)] string Nazione, [In()] [MarshalAs(UnmanagedType.BStr)] string PartIva, [In()] [MarshalAs(UnmanagedType.BStr)] string CodFisc, [In()] [MarshalAs(UnmanagedType.BStr)] string Telefono, [In()] [MarshalAs(UnmanagedType.BStr)] string Cellulare, [In()] int Tessera, [In()] [MarshalAs(UnmanagedType.BStr)] string Sesso, [In()] bool Privacy, [In()] bool Marketing, [In()] bool TerzeParti, [In()] [MarshalAs(UnmanagedType.BStr)] string EMailPEC);

    /// <summary>
    /// Follows the same pattern as SetCliente with its own field list. Ten of its twelve parameters
    /// are BSTR strings, so only the order of the arguments tells them apart.
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void SetAgenzia([In()] int Id, [In()] [MarshalAs(UnmanagedType.BStr)] string RagSoc, [In()] [MarshalAs(UnmanagedType.BStr)] string Indirizzo, [In()] [MarshalAs(UnmanagedType.BStr)] string Cap, [In()] [MarshalAs(UnmanagedType.BStr)] string Citta, [In()] [MarshalAs(UnmanagedType.BStr)] string Provincia, [In()] [MarshalAs(UnmanagedType.BStr)] string Nazione, [In()] [MarshalAs(UnmanagedType.BStr)] string PartIva, [In()] [MarshalAs(UnmanagedType.BStr)] string CodFisc, [In()] [MarshalAs(UnmanagedType.BStr)] string Telefono, [In()] [MarshalAs(UnmanagedType.BStr)] string EMailPEC, [In()] [MarshalAs(UnmanagedType.BStr)] string CodDestPA);

    /// <summary>
    /// Quant is a plain int and QodeUp a VARIANT_BOOL, but Valore crosses as CURRENCY and is held
    /// to the four-decimal limit.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void AddBuoniPasto([In()] int Id, [In()] int Quant, [In()] [MarshalAs(UnmanagedType.Currency)] decimal Valore, [In()] bool QodeUp);

    /// <summary>
    /// DispId 8 is not declared between AddBuoniPasto (7) and IdCcr (9). Gaps are allowed because
    /// IDispatch matches by number, but the vtable still takes its slots from the order of
    /// declaration.
    /// </summary>
    [DispId(9)]
    int IdCcr
    {
      [DispId(9)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(9)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(10)]
    int VoceSconto
    {
      [DispId(10)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(10)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(11)]
    int Tavolo
    {
      [DispId(11)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(11)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// Sconto has only a getter, so assigning to it does not compile. Its value is whatever the COM
    /// object returns, and this interface offers no way to set it directly.
    /// </summary>
    [DispId(12)]
    decimal Sconto
    {
      [DispId(12)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
    }

    /// <summary>
    /// IndexerName gives the indexer the accessor get_Linea, matching the COM property Linea with
    /// DispId 13. C# code writes conto[i], while late-bound callers use Linea(i). The result comes
    /// back as an interface pointer wrapped as LineaConto, and the COM object decides which values
    /// of Index are valid.
    /// </summary>
    [DispId(13)]
    [System.Runtime.CompilerServices.IndexerName("Linea")]
    LineaConto this[
    [In()] int Index]
    {
      [DispId(13)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Read-only int taken from the COM object on each access. Like every getter here, it is not
    /// cached on the managed side.
    /// </summary>
    [DispId(14)]
    int CountLinee
    {
      [DispId(14)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Takes thirteen positional arguments and returns an int whose meaning the COM object defines.
    /// Quant is a double, so 1.5 arrives at full double precision. Prezzo is CURRENCY, so 3.14159
    /// cannot arrive with its fifth decimal place. The two BSTR arguments that bracket the int
    /// parameters are the easiest to swap by mistake.
    /// </summary>
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    int AddLinea([In()] int Id, [In()] int Piatto, [In()] [MarshalAs(UnmanagedType.BStr)] string descrizione, [In()] double Quant, [In()] [MarshalAs(UnmanagedType.Currency)] decimal Prezzo, [In()] int IdMovColleg, [In()] bool IsCompPMix, [In()] [MarshalAs(UnmanagedType.BStr)] string RifConto, [In()] int CodPiattoKit, [In()] int Omaggio, [In()] int IdCameriere, [In()] [MarshalAs(UnmanagedType.BStr)] string Note, [In()] int OrigineOmaggio);

    /// <summary>
    /// Read-only CURRENCY value. Reading it twice calls the COM object twice, so the two reads can
    /// differ if calls in between change the object.
    /// </summary>
    [DispId(16)]
    decimal TotaleConto
    {
      [DispId(16)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
    }

    /// <summary>
    /// This method, like every method here that lacks PreserveSig, reports failure through its
    /// HRESULT. The CLR turns a failing HRESULT into an exception, a COMException when no specific
    /// mapping exists, so a void return that does not throw means the call succeeded.
    /// </summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Conferma([In()] bool Confermato);

    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void ClearLinee();

    /// <summary>
    /// The Index is passed as given. Any range check happens in the COM object, and a rejection
    /// reaches the caller as an exception mapped from the HRESULT.
    /// </summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void RemoveLinea([In()] int Index);

    /// <summary>
    /// Takes one BSTR and returns an int whose meaning the COM object defines. ClearLineeDescr,
    /// with DispId 21, takes no arguments.
    /// </summary>
    [DispId(20)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    int AddLineaDescr([In()] [MarshalAs(UnmanagedType.BStr)] string descrizione);

    [DispId(21)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void ClearLineeDescr();

    /// <summary>
    /// A read-write int that is passed as is in both directions. Any limit on the value is enforced
    /// by the COM object.
    /// </summary>
    [DispId(22)]
    int NumRicevute
    {
      [DispId(22)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(22)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(23)]
    int NumProforme
    {
      [DispId(23)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(23)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// Takes four int arguments and then a BSTR. Because the method returns void, only the absence
    /// of an exception shows that the call was accepted.
    /// </summary>
    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void TrasfCam([In()] int CodPre, [In()] int CodCam, [In()] int CentroRic, [In()] int CodClienteExt, [In()] [MarshalAs(UnmanagedType.BStr)] string CodCard);

    /// <summary>
    /// DispIds jump from 24 to 201 here. The numbers are independent of position, but declaration
    /// order still fixes each vtable slot.
    /// </summary>
    [DispId(201)]
    bool Raggruppa
    {
      [DispId(201)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(201)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// NonStampare has only a setter. A value can be sent to the COM object but not read back
    /// through this interface, so code that needs the current setting must keep its own copy.
    /// </summary>
    [DispId(202)]
    bool NonStampare
    {
      [DispId(202)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// A CURRENCY amount, limited to four decimal places like the other decimal members.
    /// </summary>
    [DispId(203)]
    decimal ImpCard
    {
      [DispId(203)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(203)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    /// <summary>
    /// BSTR marshaling turns the managed string into a new BSTR on the way in and into a new
    /// managed string on the way out. A null string is sent as a null BSTR.
    /// </summary>
    [DispId(204)]
    string Card
    {
      [DispId(204)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(204)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(205)]
    string PartitaIVA
    {
      [DispId(205)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(205)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(206)]
    decimal ImpCcr
    {
      [DispId(206)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(206)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    /// <summary>
    /// Read-only int. Nothing in this interface writes it directly.
    /// </summary>
    [DispId(207)]
    int Stampa
    {
      [DispId(207)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
    }

    [DispId(208)]
    string CodiceFiscale
    {
      [DispId(208)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(208)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// Set-only, like IdCliente below. Code that needs the value later cannot read it back from
    /// this interface.
    /// </summary>
    [DispId(211)]
    int IdAgenzia
    {
      [DispId(211)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// Set-only int with no getter. Any effect of the assignment happens inside the COM object.
    /// </summary>
    [DispId(212)]
    int IdCliente
    {
      [DispId(212)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(213)]
    int NumFatture
    {
      [DispId(213)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(213)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// A read-write BSTR string. Assigning null sends a null BSTR rather than an empty string.
    /// </summary>
    [DispId(214)]
    string Note
    {
      [DispId(214)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(214)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(215)]
    string DatiContoRomMan
    {
      [DispId(215)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(215)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(216)]
    int NumScontrini
    {
      [DispId(216)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(216)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// SpecialName with a get_ prefix and an argument stands for a COM property getter that takes a
    /// parameter, which C# cannot declare as a named property. C# therefore calls
    /// get_CheckPIVA(value), while late-bound clients see a property named CheckPIVA with DispId
    /// 217. The argument goes in as a BSTR, and a new BSTR comes back as a string.
    /// </summary>
    [DispId(217)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName()]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_CheckPIVA([In()] [MarshalAs(UnmanagedType.BStr)] string PartIva);

    /// <summary>
    /// Uses the same parameterized-getter form as get_CheckPIVA, with DispId 218 and one BSTR
    /// argument. It has no setter, so nothing can be assigned through it.
    /// </summary>
    [DispId(218)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName()]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_CheckCF([In()] [MarshalAs(UnmanagedType.BStr)] string CodFisc);

    /// <summary>
    /// Takes four positional int arguments. Unlike TrasfCam, it has no string parameter.
    /// </summary>
    [DispId(219)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void TrasfSala([In()] int CodPre, [In()] int CodSala, [In()] int CentroRic, [In()] int IdVoceAdd);

    [DispId(220)]
    string MotivazioneSconto
    {
      [DispId(220)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(220)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(221)]
    bool RaggruppaCategoria
    {
      [DispId(221)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(221)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// DispIds 209 and 210 are declared after 221, so they sit in later vtable slots than their
    /// numbers suggest. Moving them into numeric order would shift every slot that follows and
    /// break early-bound calls.
    /// </summary>
    [DispId(209)]
    decimal TotaleBuoniPasto
    {
      [DispId(209)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
    }

    /// <summary>
    /// Read-only int with no setter in this interface.
    /// </summary>
    [DispId(210)]
    int NumDoc
    {
      [DispId(210)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
    }

    [DispId(222)]
    bool DocIntestato
    {
      [DispId(222)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(222)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// A read-write int passed unchanged. This interface does not limit its range.
    /// </summary>
    [DispId(223)]
    int Destinazione
    {
      [DispId(223)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(223)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(224)]
    decimal ImpPagatoContanti
    {
      [DispId(224)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(224)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    /// <summary>
    /// Takes one int argument. Any check of that argument happens in the COM object.
    /// </summary>
    [DispId(225)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void TrasfTav([In()] int CodTavDest);

    [DispId(226)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void ClearBuoniPasto();

    [DispId(227)]
    int EcrHostDest
    {
      [DispId(227)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(227)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(228)]
    int IdPagamentoValuta
    {
      [DispId(228)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(228)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// Read-only int with no setter, so managed code cannot assign it.
    /// </summary>
    [DispId(229)]
    int Id
    {
      [DispId(229)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
    }

    [DispId(230)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void SetRifConto([In()] [MarshalAs(UnmanagedType.BStr)] string sRifConto);

    /// <summary>
    /// Amount is a double, not CURRENCY, so no four-decimal cut applies to it. Index is checked
    /// only by the COM object.
    /// </summary>
    [DispId(231)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void ModificaLinea([In()] int Index, [In()] double Amount);

    /// <summary>
    /// Write-only BSTR: the COM object keeps the value, and this interface has no getter to read it
    /// back.
    /// </summary>
    [DispId(232)]
    string ScontriniOrange
    {
      [DispId(232)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(233)]
    string CardRicarica
    {
      [DispId(233)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(233)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(234)]
    string ScontriniOrangeEnoteca
    {
      [DispId(234)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// Write-only VARIANT_BOOL. true crosses as -1 and false as 0.
    /// </summary>
    [DispId(235)]
    bool BuoniPastoElettronici
    {
      [DispId(235)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// Write-only BSTR. The setter uses the same In and BStr marshaling as the readable string
    /// properties.
    /// </summary>
    [DispId(236)]
    string BuoniPastoElettroniciNote
    {
      [DispId(236)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(237)]
    string NoteTavolo
    {
      [DispId(237)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(237)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// CURRENCY in both directions. A value written with more than four decimal places will not
    /// read back the same.
    /// </summary>
    [DispId(238)]
    decimal ScontoUtilCardAccSconto
    {
      [DispId(238)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(238)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(239)]
    decimal ScontoAccCardAccSconto
    {
      [DispId(239)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(239)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(240)]
    bool DicituraFissa
    {
      [DispId(240)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(240)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(241)]
    int IdAliquotaIvaUtente
    {
      [DispId(241)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(241)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(242)]
    int Sezionale
    {
      [DispId(242)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(242)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// Write-only BSTR with no way to read the stored value back.
    /// </summary>
    [DispId(243)]
    string LotteriaScontriniCodice
    {
      [DispId(243)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// This CURRENCY property and the one after it use the same scaled-integer conversion as
    /// ImpSospeso.
    /// </summary>
    [DispId(244)]
    decimal ImpSospesoBeni
    {
      [DispId(244)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(244)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(245)]
    decimal ImpSospesoServizi
    {
      [DispId(245)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(245)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    /// <summary>
    /// A read-write CURRENCY value held to four decimal places and the CURRENCY range.
    /// </summary>
    [DispId(246)]
    decimal ArrotondamentoL502017
    {
      [DispId(246)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(246)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(247)]
    bool ContoAsporto
    {
      [DispId(247)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(247)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(248)]
    decimal ScontoDocumento
    {
      [DispId(248)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(248)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(249)]
    decimal ArrotondamentoDocumento
    {
      [DispId(249)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(249)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    /// <summary>
    /// A plain int in both directions. Any set of allowed values is defined by the COM object.
    /// </summary>
    [DispId(250)]
    int TipoAsporto
    {
      [DispId(250)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(250)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(251)]
    string PromoCode
    {
      [DispId(251)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(251)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(252)]
    bool DigitalTicket
    {
      [DispId(252)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(252)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(253)]
    string DigitalTicketUrl
    {
      [DispId(253)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(253)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// DispIds 255 and 256 are declared here, but 254 and 257 come later in the file. Each of these
    /// members keeps its own slot by position, not by number.
    /// </summary>
    [DispId(255)]
    int CouponECRType
    {
      [DispId(255)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(255)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(256)]
    decimal ImpCoupon
    {
      [DispId(256)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(256)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    /// <summary>
    /// The property type is an enum, and COM interop passes it as its underlying integral value. No
    /// check is made that the value is a defined member, so an unexpected number from the COM side
    /// arrives as an undefined enum value.
    /// </summary>
    [DispId(258)]
    TipoExternalPortals ExternalRiderId
    {
      [DispId(258)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(258)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(259)]
    int MSOOrderId
    {
      [DispId(259)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(259)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// An enum again, passed as its underlying integral value without validation in either
    /// direction.
    /// </summary>
    [DispId(260)]
    TipoOrderSource OrderSource
    {
      [DispId(260)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(260)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(261)]
    int ResoNChiusura
    {
      [DispId(261)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(261)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(262)]
    int ResoNScontrino
    {
      [DispId(262)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(262)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// Crosses as an OLE DATE, with the same loss of Kind and double precision as DataDoc.
    /// </summary>
    [DispId(263)]
    System.DateTime ResoDataScontrino
    {
      [DispId(263)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(263)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(264)]
    string ResoMatricolaECR
    {
      [DispId(264)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(264)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// A read-write BSTR. The interface treats it as one string, and any structure inside it is
    /// handled by the COM object.
    /// </summary>
    [DispId(265)]
    string ElencoCoupon
    {
      [DispId(265)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(265)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// DispId 254 is declared after 265. Its vtable slot comes from this position, so it must stay
    /// here.
    /// </summary>
    [DispId(254)]
    bool ScontoFidelity
    {
      [DispId(254)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(254)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// DispId 257 also sits out of numeric order, and the same rule applies: its position, not its
    /// number, sets the vtable slot.
    /// </summary>
    [DispId(257)]
    string DocumentTypeExternalAlias
    {
      [DispId(257)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(257)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(266)]
    int WarehouseCausesId
    {
      [DispId(266)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(266)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// A read-write CURRENCY value held to the same four-decimal limit.
    /// </summary>
    [DispId(267)]
    decimal GoodsTotal
    {
      [DispId(267)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(267)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(268)]
    int PuntiProfiloCard
    {
      [DispId(268)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(268)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// This CURRENCY amount and the IdAltriPag int that follows are independent properties. The
    /// interface itself does not tie them together.
    /// </summary>
    [DispId(269)]
    decimal ImpAltriPag
    {
      [DispId(269)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(269)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(270)]
    int IdAltriPag
    {
      [DispId(270)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(270)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(271)]
    int IdSede
    {
      [DispId(271)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(271)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// This VARIANT_BOOL and the next one are separate properties, and each is read and written on
    /// its own.
    /// </summary>
    [DispId(272)]
    bool DigitalTicketSendOperator
    {
      [DispId(272)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(272)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(273)]
    bool DigitalTicketSendCustomer
    {
      [DispId(273)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(273)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(274)]
    string DigitalTicketEmailCustomer
    {
      [DispId(274)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(274)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(275)]
    bool StampaScontrinoFattura
    {
      [DispId(275)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(275)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// A read-write int passed unchanged. The ZReportNumber and FiscalReceiptId properties that
    /// follow use the same plain int marshaling.
    /// </summary>
    [DispId(276)]
    int FiscalReceiptNumber
    {
      [DispId(276)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(276)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(277)]
    int ZReportNumber
    {
      [DispId(277)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(277)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// An OLE DATE again, so the time of day travels only as the fractional part of a double.
    /// </summary>
    [DispId(278)]
    System.DateTime FiscalReceiptDate
    {
      [DispId(278)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(278)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(279)]
    int FiscalReceiptId
    {
      [DispId(279)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(279)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(280)]
    string ChannelDescription
    {
      [DispId(280)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(280)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(281)]
    string DeliverectPhoneAccessCode
    {
      [DispId(281)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(281)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(282)]
    string ChannelOrderDisplayId
    {
      [DispId(282)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(282)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(283)]
    string ChannelOrderId
    {
      [DispId(283)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(283)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(284)]
    string DeliverectOrderId
    {
      [DispId(284)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(284)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// A plain int rather than an enum, so any meaning of its values is known only to the COM
    /// object.
    /// </summary>
    [DispId(285)]
    int DeliverectOrderStatus
    {
      [DispId(285)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(285)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(286)]
    bool WebCardMCHDebit
    {
      [DispId(286)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(286)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(287)]
    bool WebCardMCHCredit
    {
      [DispId(287)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(287)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    [DispId(288)]
    bool CSepManuale
    {
      [DispId(288)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(288)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// CURRENCY limits apply here too. IdPagPendenti below is a separate int property.
    /// </summary>
    [DispId(289)]
    decimal ImpPagPendenti
    {
      [DispId(289)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(289)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(290)]
    int IdPagPendenti
    {
      [DispId(290)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(290)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// An OLE DATE in both directions, carrying no DateTime.Kind.
    /// </summary>
    [DispId(291)]
    System.DateTime DataOraAsporto
    {
      [DispId(291)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(291)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// ImportoRicarica and ScontoRicarica are both CURRENCY, so each is held to four decimal places
    /// on its own.
    /// </summary>
    [DispId(292)]
    decimal ImportoRicarica
    {
      [DispId(292)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(292)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(293)]
    decimal ScontoRicarica
    {
      [DispId(293)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(293)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(294)]
    bool ResoAddCoupon
    {
      [DispId(294)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(294)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// Takes two positional int arguments and returns void, so failure shows only as an exception.
    /// </summary>
    [DispId(295)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void TrasfPrenSpiaggeit([In()] int IdPrenotazione, [In()] int CentroRic);

    /// <summary>
    /// A CURRENCY value in both directions, with the usual four-decimal limit.
    /// </summary>
    [DispId(296)]
    decimal ImpIvaSplitPayment
    {
      [DispId(296)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Currency)]
      get;
      [DispId(296)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Currency)]
      set;
    }

    [DispId(297)]
    bool ContoSeparato
    {
      [DispId(297)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(297)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }

    /// <summary>
    /// This is the last declared member, so its vtable slot is the highest. A member that the COM
    /// interface adds at its end would have to be declared after this one.
    /// </summary>
    [DispId(298)]
    bool StampaLinguaAggiuntiva
    {
      [DispId(298)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(298)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [param: In()]
      set;
    }
  }
}
