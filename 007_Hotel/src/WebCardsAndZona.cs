/*
 * Declares early-bound .NET views of COM objects: brief card records and a list of them, full card
 * details, card transactions, and zones that hold OggettoMappa objects. Each interface is
 * ComImport and dual. Managed calls go through vtable slots taken from member declaration order,
 * while late-bound callers use the dispatch ids. Strings cross as BSTR, decimals as CURRENCY and
 * object results as COM interface pointers. Lists expose a count plus an indexer, and the card
 * interfaces also take new movements through AddLastCardMovement.
 */
namespace Hotel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the interface id the COM object answers to, or casting the object to
    /// this interface throws InvalidCastException. FOleAutomation limits members to automation
    /// types, and FDual means both vtable and IDispatch entry points exist.
    /// </summary>
    [ComImport, Guid("6D73D1AF-7B23-4FCF-B440-9DD093981021"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface WebCardBriefInformation
    {
        /// <summary>
        /// Dispatch ids start at 0xc9 (201) and rise by one per member. Only late-bound IDispatch
        /// callers use them; early-bound calls use slot order, so members must not be reordered or
        /// inserted in the middle.
        /// </summary>
        [DispId(0xc9)]
        string CardCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Each string getter returns a BSTR that the marshaler copies into a managed string and
        /// then frees; a null BSTR comes back as null.
        /// </summary>
        [DispId(0xca)]
        string LastName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xcb)]
        string FirstName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xcc)]
        string Email { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xcd)]
        string Phone { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The only non-string member of the brief record, passed as a plain 32-bit integer with no
        /// conversion.
        /// </summary>
        [DispId(0xce)]
        int CircuitCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)] get; }
    }

    /// <summary>
    /// Read Count first, then fetch items through the indexer; which Index values are accepted is
    /// decided by the COM object, not by this declaration.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), Guid("DA04B10B-FBBA-48E3-B69E-308BAB9F870E")]
    public interface WebCardBriefInformations
    {
        [DispId(0xc9)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)] get; }
        /// <summary>
        /// Each item comes back as a COM interface pointer wrapped in a runtime callable wrapper.
        /// </summary>
        [DispId(0xca)]
            WebCardBriefInformation this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), Guid("E4B28EC3-808D-4864-810D-67B894C381E1")]
    public interface WebCardInformation
    {
        [DispId(0xc9)]
        int Synch_Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)] get; }
        [DispId(0xca)]
        string Code { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// A DateTime with no MarshalAs is carried as an OLE Automation DATE, a floating-point day
        /// count, so precision finer than a millisecond is not kept.
        /// </summary>
        [DispId(0xcb)]
        System.DateTime CreatedDateTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)] get; }
        [DispId(0xcc)]
        System.DateTime ExpirationDatetime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)] get; }
        /// <summary>
        /// In a COM interface, bool marshals by default as VARIANT_BOOL, where -1 is true and 0 is
        /// false.
        /// </summary>
        [DispId(0xcd)]
        bool Deleted { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)] get; }
        /// <summary>
        /// CURRENCY is a 64-bit integer scaled by 10,000, so it keeps four decimal places: a credit
        /// of 12.3456 travels as 123456.
        /// </summary>
        [DispId(0xce)]
        decimal RemainingCredit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        [DispId(0xcf)]
        int TotalPoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)] get; }
        [DispId(0xd0)]
        CardType CardType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xd1)]
        Customer Customer { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// IndexerName renames the metadata property from Item to LastCardMovement, while C#
        /// callers still write info[i]; bound the loop with CountLastCardMovements. 210 equals
        /// 0xd2, so the sequence continues unbroken.
        /// </summary>
        [IndexerName("LastCardMovement"), DispId(210)]
        CardTransactionMovementInfo this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(210)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xd3)]
        int CountLastCardMovements { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)] get; }
        /// <summary>
        /// All arguments are input-only. Total is converted to CURRENCY, so digits past the fourth
        /// decimal place cannot reach the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
        int AddLastCardMovement([In, MarshalAs(UnmanagedType.BStr)] string CardCode, [In] System.DateTime TransactionCreationDatetime, [In, MarshalAs(UnmanagedType.BStr)] string TransactionDescription, [In] int Synch_CardMovementTypeId, [In, MarshalAs(UnmanagedType.Currency)] decimal Total, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int Points, [In] int Quantity, [In] int Synch_ItemsCoresId, [In] int Synch_Dimensions1Id, [In] int Synch_Dimensions2Id);
        [DispId(0xd5)]
        string CardHolder { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xd6)]
        int Synch_BillCustomerId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)] get; }
        [DispId(0xd7)]
        int NumberDayTransactions { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)] get; }
        [DispId(0xd8)]
        decimal TotalCurrentMonthTransactions { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)] [return: MarshalAs(UnmanagedType.Currency)] get; }
    }

    /// <summary>
    /// Has most of WebCardInformation's members but is a separate COM interface with its own GUID
    /// and shifted dispatch ids, so casting between the two works only if the object implements
    /// both.
    /// </summary>
    [ComImport, Guid("FBE4A7F2-88BD-41A1-8DAF-5CA6F45AECA8"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface WebCardTransaction
    {
        [DispId(0xc9)]
        int CardTransactionId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)] get; }
        [DispId(0xca)]
        int Synch_Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)] get; }
        [DispId(0xcb)]
        string Code { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xcc)]
        System.DateTime CreatedDateTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)] get; }
        [DispId(0xcd)]
        System.DateTime ExpirationDatetime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)] get; }
        [DispId(0xce)]
        bool Deleted { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)] get; }
        [DispId(0xcf)]
        decimal RemainingCredit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        [DispId(0xd0)]
        int TotalPoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)] get; }
        [DispId(0xd1)]
        CardType CardType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(210)]
        Customer Customer { [MethodImpl(MethodImplOptions.InternalCall), DispId(210)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xd3)]
        string CardHolder { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Declared before Synch_BillCustomerId even though its dispatch id 0xd5 is higher. Vtable
        /// slots follow this declaration order, not the ids, so the order must match the COM
        /// object's interface layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
        int AddLastCardMovement([In, MarshalAs(UnmanagedType.BStr)] string CardCode, [In] System.DateTime TransactionCreationDatetime, [In, MarshalAs(UnmanagedType.BStr)] string TransactionDescription, [In] int Synch_CardMovementTypeId, [In, MarshalAs(UnmanagedType.Currency)] decimal Total, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int Points, [In] int Quantity, [In] int Synch_ItemsCoresId, [In] int Synch_Dimensions1Id, [In] int Synch_Dimensions2Id);
        [DispId(0xd4)]
        int Synch_BillCustomerId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)] get; }
        [DispId(0xd6)]
        int NumberDayTransactions { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)] get; }
        [DispId(0xd7)]
        decimal TotalCurrentMonthTransactions { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)] [return: MarshalAs(UnmanagedType.Currency)] get; }
    }

    /// <summary>
    /// Dispatch id 0xca is absent here, which is allowed because dispatch ids need not be
    /// contiguous.
    /// </summary>
    [ComImport, Guid("32D9D3BD-52A0-4880-92FC-9D999AEC9478"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface Zona
    {
        [DispId(0xc9)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)] get; }
        /// <summary>
        /// Returns void; a failure HRESULT from the COM object surfaces as a COMException or a
        /// mapped .NET exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
        void AddOggetto([In] int idOggetto);
        /// <summary>
        /// Pair with CountOggetti to bound the loop; IndexerName again replaces the default Item
        /// name in metadata.
        /// </summary>
        [IndexerName("Oggetto"), DispId(0xcc)]
        OggettoMappa this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xcd)]
        int CountOggetti { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)] get; }
        /// <summary>
        /// Takes the same kind of integer id as AddOggetto and returns an int computed by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
        int IndiceOggetto([In] int idOggetto);
        /// <summary>
        /// The lowercase name stays as declared; late-bound callers need only the id 0xcf, but C#
        /// callers must use this exact spelling.
        /// </summary>
        [DispId(0xcf)]
        string descrizione { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
