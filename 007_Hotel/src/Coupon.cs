/*
 * Declares a read-only .NET view of a coupon object that lives in a COM server. Callers get the
 * object from that server and cast it to this interface. Each property getter is then forwarded to
 * the COM object instead of running managed code, so nothing is cached here and a later read can
 * return a different value.
 */
namespace Hotel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface identifier requested when a COM object is cast to this type, and
    /// an object that does not support it makes the cast throw InvalidCastException. With no
    /// InterfaceType attribute the interface is dual, so early-bound calls follow declaration
    /// order.
    /// </summary>
    [ComImport, Guid("7572B86D-8FB1-4719-B2C4-BB48A68D8FFD"), TypeLibType((short) 0x1040)]
    public interface Coupon
    {
        [DispId(0xc9)]
        int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
            get;
        }
        [DispId(0xca)]
        int CouponTypeId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
            get;
        }
        [DispId(0xcb)]
        int MealVoucherTypeId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
            get;
        }
        [DispId(0xcc)]
        DateTime ExpirationDatetime
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)]
            get;
        }
        /// <summary>
        /// Currency marshalling reads a COM CURRENCY, a 64-bit integer scaled by 10,000, as a
        /// decimal with at most four fractional digits: a stored 125000 reads back as 12.5.
        /// </summary>
        [DispId(0xcd)]
        decimal Amount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
            [return: MarshalAs(UnmanagedType.Currency)]
            get;
        }
        [DispId(0xce)]
        decimal PercentageDiscount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
            [return: MarshalAs(UnmanagedType.Currency)]
            get;
        }
        [DispId(0xd0)]
        string CreationUser
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd1)]
        string Barcode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// 210 is decimal for 0xd2, so the DispId run has no gap here.
        /// </summary>
        [DispId(210)]
        DateTime CreationDate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
            get;
        }
        [DispId(0xd3)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd4)]
        decimal UsageAmountDiscounted
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
            [return: MarshalAs(UnmanagedType.Currency)]
            get;
        }
        [DispId(0xd5)]
        DateTime UsageDateTime
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
            get;
        }
        /// <summary>
        /// ECRType carries 0xcf but is declared after members up to 0xd5. Late-bound calls go by
        /// DispId while early-bound calls go by position, so moving this declaration would send
        /// calls to the wrong slot.
        /// </summary>
        [DispId(0xcf)]
        int ECRType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
            get;
        }
        [DispId(0xd6)]
        string Note
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd7)]
        int CouponValueTypeId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
            get;
        }
        [DispId(0xd8)]
        decimal MinimalAmount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
            [return: MarshalAs(UnmanagedType.Currency)]
            get;
        }
        /// <summary>
        /// ItemCoresIds and JSONCoupon arrive as raw BSTR strings, and this interface does no
        /// parsing of either.
        /// </summary>
        [DispId(0xd9)]
        string ItemCoresIds
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xda)]
        string JSONCoupon
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xdb)]
        DateTime StartDate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)]
            get;
        }
    }
}
