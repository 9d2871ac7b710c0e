#pragma warning disable 1591

namespace Hotel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The Guid is the interface ID the runtime uses when casting a COM reference to this type, so
    /// it must match the server's definition exactly or the cast fails.
    /// </summary>
    [ComImport()]
    [Guid("F719AFEB-EB6A-4FF6-AC7C-41D9269D58A2")]
    [TypeLibType(4160)]
    public interface Session
    {
        /// <summary>
        /// Marked UnmanagedType.Interface, so the returned COM pointer is wrapped as a
        /// SessionLinesStatus interface reference rather than marshaled as a VARIANT.
        /// </summary>
        [DispId(201)]
        SessionLinesStatus SessionLinesStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    /// <summary>
    /// Every member here is a read-only property. With no InterfaceType attribute the interface is
    /// treated as dual, so calls go through the vtable in declaration order; reordering or
    /// inserting members shifts every slot after the change, even with the DispIds left intact.
    /// </summary>
    [ComImport()]
    [Guid("A3AD7F2E-C8FA-4EB8-976C-EE2C43BE03AC")]
    [TypeLibType(4160)]
    public interface SessionLine
    {
        [DispId(201)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] get; }
        
        [DispId(202)]
        int externalId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(202)] get; }
        
        [DispId(203)]
        int OrderId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(203)] get; }
        
        [DispId(204)]
        int MsoId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(204)] get; }
        
        [DispId(205)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(205)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(206)]
        string Status { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(206)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(207)]
        int ItemCoreId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(207)] get; }
        
        [DispId(208)]
        int ItemDimension1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(208)] get; }
        
        [DispId(209)]
        int ItemDimension2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(209)] get; }
        
        /// <summary>
        /// COM CURRENCY is a 64-bit integer scaled by 10000, so a raw value of 123456 arrives as
        /// 12.3456m; only four fractional digits can ever appear.
        /// </summary>
        [DispId(210)]
        decimal Amount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(210)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        
        /// <summary>
        /// Unlike Amount, this is a plain double with no MarshalAs, so fractional quantities are
        /// not rounded to four places.
        /// </summary>
        [DispId(211)]
        double Quantity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(211)] get; }
    }
    
    /// <summary>
    /// Presents a record set as a cursor: the caller moves with First, Next, Prior and Last, tests
    /// Bof and Eof, and reads column values through the named indexer.
    /// </summary>
    [ComImport()]
    [TypeLibType(4288)]
    [Guid("72780DBD-229C-481F-8CAD-FE1707E64F0F")]
    public interface QuerySQL
    {
        /// <summary>
        /// IndexerName makes the indexer's underlying property Field instead of the default Item.
        /// Each value returns as a VARIANT converted to object, so callers must cast or convert it
        /// to the column's type.
        /// </summary>
        [IndexerName("Field")]
        [DispId(1)]
        object this[[In] [MarshalAs(UnmanagedType.BStr)] string Name] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        
        /// <summary>
        /// RecordCount is a separate read and does not move the cursor.
        /// </summary>
        [DispId(2)]
        int RecordCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(2)] get; }
        
        [DispId(3)]
        bool Bof { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(3)] get; }
        
        [DispId(4)]
        bool Eof { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(4)] get; }
        
        /// <summary>
        /// The four navigation methods return nothing, so the only way to learn where the cursor
        /// stands afterwards is to read Bof or Eof.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void First();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        void Next();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void Prior();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void Last();
        
        /// <summary>
        /// Both arguments are marshaled as inputs only: the field name as a BSTR and the value as a
        /// VARIANT. Its bool result is the only success signal this interface declares.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        bool Locate([In] [MarshalAs(UnmanagedType.BStr)] string KeyField, [In] [MarshalAs(UnmanagedType.Struct)] object KeyValue);
        
        /// <summary>
        /// Records and Fields come back as VARIANTs typed object, so their shape is visible only at
        /// run time.
        /// </summary>
        [DispId(201)]
        object Records { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        
        [DispId(202)]
        object Fields { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(202)] [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
    
    /// <summary>
    /// The ids jump from 8 to 201. Vtable order still follows declaration order, so new members
    /// belong at the end.
    /// </summary>
    [ComImport()]
    [Guid("DB1ECD0A-8A09-42F3-B8AC-E01D0650EA06")]
    [TypeLibType(4160)]
    public interface LineaConto
    {
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] get; }
        
        [DispId(2)]
        int Piatto { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(2)] get; }
        
        [DispId(3)]
        string descrizione { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(4)]
        double Quant { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(4)] get; }
        
        /// <summary>
        /// Prezzo and ScontoRipartito use CURRENCY, so both carry at most four decimal places,
        /// while Quant is a double.
        /// </summary>
        [DispId(5)]
        decimal Prezzo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(5)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        
        [DispId(6)]
        int IdMovColleg { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(6)] get; }
        
        [DispId(7)]
        string UnMis { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(8)]
        bool NoServizio { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(8)] get; }
        
        /// <summary>
        /// In COM interop, bool members such as NoServizio default to VARIANT_BOOL marshaling, not
        /// a 4-byte Win32 BOOL.
        /// </summary>
        [DispId(201)]
        string Card { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(202)]
        bool IsCompPMix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(202)] get; }
        
        [DispId(203)]
        string RifConto { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(203)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(204)]
        bool NoSconto { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(204)] get; }
        
        [DispId(205)]
        decimal ScontoRipartito { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(205)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        
        [DispId(206)]
        int CodPiattoKit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(206)] get; }
        
        [DispId(207)]
        int Omaggio { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(207)] get; }
        
        [DispId(208)]
        string Note { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(208)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(209)]
        int Categoria { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(209)] get; }
        
        [DispId(210)]
        int IdCameriere { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(210)] get; }
        
        [DispId(211)]
        int OrigineOmaggio { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(211)] get; }
    }
    
    /// <summary>
    /// InterfaceType(2) is ComInterfaceType.InterfaceIsIDispatch, so the source invokes these
    /// methods only through IDispatch by DispId. Here the ids, not the declaration order, must
    /// match the source.
    /// </summary>
    [ComImport()]
    [TypeLibType(4096)]
    [Guid("73BD51E4-97F6-4D85-A296-2A552D2E4CC0")]
    [InterfaceType(2)]
    public interface IHotelAutomationEvents
    {
        /// <summary>
        /// Messaggio is [In][Out] by ref, so a handler can replace the text and the new string is
        /// marshaled back to the caller. DataMessaggio crosses as an OLE Automation DATE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(200)]
        void OnMessage([In] DateTime DataMessaggio, [In] int Id, [In] TipoDestMessaggio TipoFrom, [In] int IdFrom, [In] [MarshalAs(UnmanagedType.BStr)] string From, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Messaggio, [In] bool Fax, [In] bool Critico);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(201)]
        void OnQuit();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(202)]
        void OnForceRefresh();
        
        /// <summary>
        /// All four status values arrive as raw ints; this declaration assigns no meaning to their
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(203)]
        void OnGloryDashboardMessage([In] int MessageType, [In] int CashStatus, [In] int PaymentStatus, [In] int ServiceStatus, [In] [MarshalAs(UnmanagedType.BStr)] string Content);

        /// <summary>
        /// Both phone-number arguments are inbound BSTRs, and the method returns nothing to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(204)]
        void OnCentralinoAsporto([In] [MarshalAs(UnmanagedType.BStr)] string CallerNumber, [In] [MarshalAs(UnmanagedType.BStr)] string CalledNumber);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of any exported type library. Each signature
    /// matches its event method parameter for parameter, including the MarshalAs attributes.
    /// </summary>
    [ComVisible(false)]
    public delegate void IHotelAutomationEvents_OnCentralinoAsportoEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string CallerNumber, [In] [MarshalAs(UnmanagedType.BStr)] string CalledNumber);
    
    [ComVisible(false)]
    public delegate void IHotelAutomationEvents_OnForceRefreshEventHandler();
    
    [ComVisible(false)]
    public delegate void IHotelAutomationEvents_OnGloryDashboardMessageEventHandler([In] int MessageType, [In] int CashStatus, [In] int PaymentStatus, [In] int ServiceStatus, [In] [MarshalAs(UnmanagedType.BStr)] string Content);
    
    /// <summary>
    /// Keeps the ref on Messaggio, so a handler bound to this delegate can write the outgoing
    /// message text that flows back through OnMessage.
    /// </summary>
    [ComVisible(false)]
    public delegate void IHotelAutomationEvents_OnMessageEventHandler([In] DateTime DataMessaggio, [In] int Id, [In] TipoDestMessaggio TipoFrom, [In] int IdFrom, [In] [MarshalAs(UnmanagedType.BStr)] string From, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Messaggio, [In] bool Fax, [In] bool Critico);
    
    [ComVisible(false)]
    public delegate void IHotelAutomationEvents_OnQuitEventHandler();
    
    /// <summary>
    /// Collection with a count and an int indexer. The indexer has no IndexerName, so its
    /// underlying property keeps the default name Item.
    /// </summary>
    [ComImport()]
    [Guid("332A1601-0CA8-4928-8084-6A7C8DD31FCA")]
    [TypeLibType(4160)]
    public interface Rewards
    {
        [DispId(201)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] get; }
        
        /// <summary>
        /// The Reward element returns as an interface reference wrapped by the runtime, not as a
        /// VARIANT.
        /// </summary>
        [DispId(202)]
        Reward this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(202)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    /// <summary>
    /// The DispIds here are not in ascending order (216, then 210; 205 near the end). Because the
    /// interface is dual and slots follow declaration order, the members must stay in exactly this
    /// sequence.
    /// </summary>
    [ComImport()]
    [Guid("FFF57159-22DC-452A-91E9-DA3CFEA85ABB")]
    [TypeLibType(4160)]
    public interface Reward
    {
        [DispId(201)]
        string RewardCampaignDescription { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(202)]
        int ValuePoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(202)] get; }
        
        [DispId(203)]
        int ValuePointPrizeContribution { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(203)] get; }
        
        [DispId(204)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(204)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// All four money and percentage fields use CURRENCY, so DiscountPercentage is also limited
        /// to four decimal places.
        /// </summary>
        [DispId(206)]
        decimal PrizeContribution { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(206)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        
        [DispId(207)]
        decimal DiscountValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(207)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        
        [DispId(208)]
        decimal DiscountPercentage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(208)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        
        [DispId(216)]
        string CouponTypeDescription { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(216)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(210)]
        decimal CouponAmount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(210)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        
        [DispId(211)]
        decimal CouponPercentageDiscount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(211)] [return: MarshalAs(UnmanagedType.Currency)] get; }
        
        /// <summary>
        /// With no MarshalAs, each DateTime property arrives as an OLE Automation DATE converted to
        /// DateTime.
        /// </summary>
        [DispId(212)]
        DateTime CreatedDateTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(212)] get; }
        
        [DispId(213)]
        DateTime UpdatedDateTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(213)] get; }
        
        [DispId(214)]
        DateTime RewardExpirationDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(214)] get; }
        
        /// <summary>
        /// IsFiscalReward is an int rather than a bool, so callers compare its value instead of
        /// receiving VARIANT_BOOL conversion.
        /// </summary>
        [DispId(218)]
        int IsFiscalReward { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(218)] get; }
        
        [DispId(219)]
        DateTime RewardCampaignStartDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(219)] get; }
        
        [DispId(220)]
        DateTime RewardCampaignEndDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(220)] get; }
        
        [DispId(217)]
        string ItemCoresDescription { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(217)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(221)]
        int Synch_RewardCampaignId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(221)] get; }
        
        /// <summary>
        /// Declared with DispId 205 after members with higher ids; moving it to numeric order would
        /// change its vtable slot.
        /// </summary>
        [DispId(205)]
        int Synch_CouponTypeId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(205)] get; }
        
        [DispId(209)]
        int Synch_ItemCoresId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(209)] get; }
        
        [DispId(215)]
        int Synch_Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(215)] get; }
        
        [DispId(222)]
        int CouponValueTypeId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(222)] get; }
        
        [DispId(223)]
        int PointsMinimumThreshold { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(223)] get; }
        
        [DispId(224)]
        int RewardType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(224)] get; }
    }
    
    /// <summary>
    /// Holds zones, addressed by position through CountZone and the Zona indexer. The add methods
    /// build the zones and their object membership, and GetZonaOggetto looks an object up by its
    /// id.
    /// </summary>
    [ComImport]
    [Guid("457398F7-F837-4276-8275-1D1DC1FBA157")]
    [TypeLibType(4160)]
    public interface Mappa
    {
        [DispId(201)]
        int CountZone { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] get; }
        
        /// <summary>
        /// IndexerName renames the underlying property to Zona. The Index argument is positional,
        /// separate from the idZona value passed to AddZona.
        /// </summary>
        [IndexerName("Zona")]
        [DispId(202)]
        Zona this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(202)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Returns an int and takes both the zone id and its description by value as inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(203)]
        int AddZona([In] int idZona, [In] [MarshalAs(UnmanagedType.BStr)] string descZona);
        
        /// <summary>
        /// Takes two ids and returns nothing, so the call itself reports no success or failure of
        /// the association.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(204)]
        void AddOggettoZona([In] int idZona, [In] int idOggetto);
        
        /// <summary>
        /// DispId 205 is skipped before this method. The dispatch id matters for late-bound
        /// callers, while declaration order fixes the vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(206)]
        int GetZonaOggetto([In] int idOggetto);
    }
    
    /// <summary>
    /// The only member is the object's id, which is the value passed as idOggetto to Mappa's
    /// methods.
    /// </summary>
    [ComImport]
    [Guid("6F5A2D3E-007D-4CC1-86DB-14E09EB9B080")]
    [TypeLibType(4160)]
    public interface OggettoMappa
    {
        [DispId(201)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] get; }
    }
}

#pragma warning restore 1591
