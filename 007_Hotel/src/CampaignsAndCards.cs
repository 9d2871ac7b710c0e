/*
 * Declares the server's read-only loyalty data as COM interfaces: points per reward campaign, an
 * indexed collection of them, card transaction movements and card types. Every member is a getter
 * marked InternalCall with an explicit DispId, so each read goes to the server object and nothing
 * is cached on the managed side. Strings arrive as BSTRs, money as COM CURRENCY, and the
 * collection hands back CampaignPoints objects through its indexer.
 */
namespace Hotel {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This is a dual interface, so callers bind either through the vtable or through IDispatch.
    /// Both the member order and the DispIds must match the server's definition, because reordering
    /// or renumbering breaks one of the two paths. The GUID is the identifier used to query the
    /// object for this interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("D5E5B02F-72AB-495D-BE19-3AB63A4C2662")]
    [ComImportAttribute()]
    public interface CampaignPoints {
        
        /// <summary>
        /// DispIds are scoped to their interface, which is why every interface here can start at
        /// 201 without clashing.
        /// </summary>
        [DispId(201)]
        int Synch_RewardCampaignId {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(201)]
            get;
        }
        
        [DispId(202)]
        string RewardCampaignDescription {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(202)]
            get;
        }
        
        [DispId(203)]
        int Points {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(203)]
            get;
        }
    }
    
    /// <summary>
    /// The collection exposes only Count and a read-only indexer. Callers should keep Index within
    /// the range bounded by Count, since the server decides which values it accepts.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("DF6B55F1-08CB-4A79-AC9F-AB245542CC74")]
    [ComImportAttribute()]
    public interface CampaignsPoints {
        
        [DispId(201)]
        int Count {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(201)]
            get;
        }
        
        [DispId(202)]
        CampaignPoints this[[InAttribute()] int Index] {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(202)]
            get;
        }
    }
    
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("C4874323-85B1-469F-9378-7A0B2DE083A2")]
    [ComImportAttribute()]
    public interface CardTransactionMovementInfo {
        
        [DispId(201)]
        string CardCode {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(201)]
            get;
        }
        
        /// <summary>
        /// The value is converted from the COM DATE type into a DateTime on each read.
        /// </summary>
        [DispId(202)]
        System.DateTime TransactionCreationDatetime {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(202)]
            get;
        }
        
        [DispId(203)]
        string TransactionDescription {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(203)]
            get;
        }
        
        [DispId(204)]
        int Synch_CardMovementTypeId {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(204)]
            get;
        }
        
        /// <summary>
        /// COM CURRENCY is a 64-bit integer scaled by 10,000, so amounts keep four decimal places.
        /// For example, 12.3456 travels as 123456 and arrives as 12.3456m.
        /// </summary>
        [DispId(205)]
        decimal Total {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Currency)]
            [DispId(205)]
            get;
        }
        
        [DispId(206)]
        string Description {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(206)]
            get;
        }
        
        /// <summary>
        /// These are plain 32-bit integers passed as returned by the server, with no scaling
        /// applied on the managed side.
        /// </summary>
        [DispId(207)]
        int Points {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(207)]
            get;
        }
        
        [DispId(208)]
        int Quantity {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
        }
        
        [DispId(209)]
        int Synch_ItemsCoresId {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(209)]
            get;
        }
        
        [DispId(210)]
        int Synch_Dimensions1Id {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(210)]
            get;
        }
        
        [DispId(211)]
        int Synch_Dimensions2Id {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(211)]
            get;
        }
    }
    
    /// <summary>
    /// A card type groups discount, points and spending limits. Its monetary members use the same
    /// CURRENCY scaling as transaction totals.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("7D2F2088-9F3F-40FA-A000-BAA3790A8DB2")]
    [ComImportAttribute()]
    public interface CardType {
        
        [DispId(201)]
        string Description {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(201)]
            get;
        }
        
        /// <summary>
        /// Discount arrives as CURRENCY, so it is limited to four decimal places like the other
        /// decimal members.
        /// </summary>
        [DispId(202)]
        decimal Discount {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Currency)]
            [DispId(202)]
            get;
        }
        
        [DispId(203)]
        string GeriPriceList {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(203)]
            get;
        }
        
        [DispId(204)]
        string FidelityRetail {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(204)]
            get;
        }
        
        [DispId(205)]
        string PaymentRetail {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(205)]
            get;
        }
        
        [DispId(206)]
        int QuantityPoint {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(206)]
            get;
        }
        
        [DispId(207)]
        int Threshold {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(207)]
            get;
        }
        
        [DispId(208)]
        int PointValue {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
        }
        
        [DispId(209)]
        decimal ThresholdValue {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Currency)]
            [DispId(209)]
            get;
        }
        
        [DispId(210)]
        int Type_ {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(210)]
            get;
        }
        
        [DispId(211)]
        int Synch_Id {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(211)]
            get;
        }
        
        /// <summary>
        /// A bool in a COM interface is marshaled as VARIANT_BOOL, where true is -1 and false is 0.
        /// The runtime maps it to true or false.
        /// </summary>
        [DispId(212)]
        bool IsCardPromotion {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(212)]
            get;
        }
        
        [DispId(213)]
        int MaxDayTransactions {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(213)]
            get;
        }
        
        /// <summary>
        /// This and MaxMonthlyAmount are CURRENCY values. For example, 250 travels as 2500000.
        /// </summary>
        [DispId(214)]
        decimal MaxSingleUseAmount {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Currency)]
            [DispId(214)]
            get;
        }
        
        [DispId(215)]
        decimal MaxMonthlyAmount {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Currency)]
            [DispId(215)]
            get;
        }
    }
}
