/*
 * Gives .NET code read-only access to a customer record held by a COM server. The record holds
 * names, contact and tax strings, several dates, a few integer codes and three consent flags. Each
 * getter is an InternalCall forwarded to the COM object, so nothing is stored on the managed side.
 * The interface has no setters. Callers obtain the object from the server and cast it to this
 * interface before reading.
 */
namespace Hotel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Keep both the member order and the DispIds as declared. The DispIds run without a gap from
    /// 0xc9 to 0xe5, one per property, in declaration order. Because the interface is dual,
    /// early-bound calls depend on each declaration's position.
    /// </summary>
    [ComImport, Guid("B5468303-C51C-4ED9-B248-B791A78AB9E4"), TypeLibType((short) 0x1040)]
    public interface Customer
    {
        [DispId(0xc9)]
        string LastName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xca)]
        string FirstName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xcb)]
        string Address
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xcc)]
        string City
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xcd)]
        string ZipCode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xce)]
        string FiscalCode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xcf)]
        string Country
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd0)]
        string Email
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd1)]
        string Phone
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// CustomerType comes back as a raw int with no enum attached, so any meaning of its values
        /// lies outside this interface; Gender at 0xdc is the same.
        /// </summary>
        [DispId(210)]
        int CustomerType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
            get;
        }
        [DispId(0xd3)]
        string VatNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd4)]
        string Province
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd5)]
        string ISO3166_1Alpha2
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd6)]
        string ISO3166_1Numeric
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd7)]
        string Ade_SDICode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd8)]
        string Ade_PEC
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// These DateTime getters use the runtime's default COM date marshalling, which passes an
        /// OLE Automation date. Since DateTime is a value type, they can never return null: an
        /// unset date still arrives as some DateTime value.
        /// </summary>
        [DispId(0xd9)]
        DateTime ExternalCreationDate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)]
            get;
        }
        [DispId(0xda)]
        DateTime ExternalLastModifiedDate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)]
            get;
        }
        [DispId(0xdb)]
        DateTime BirthDate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)]
            get;
        }
        [DispId(0xdc)]
        int Gender
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdc)]
            get;
        }
        [DispId(0xdd)]
        string externalId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Phone2 sits at 0xde, well after Phone at 0xd1, so the two are separate slots and neither
        /// falls back to the other here.
        /// </summary>
        [DispId(0xde)]
        string Phone2
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xdf)]
        string Note
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdf)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xe0)]
        string Referent
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xe1)]
        string Alias
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xe2)]
        int Synch_Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe2)]
            get;
        }
        /// <summary>
        /// The three consent flags use the default COM marshalling for bool on interfaces,
        /// VARIANT_BOOL. The server sends -1 for true and 0 for false, and any non-zero value reads
        /// as true.
        /// </summary>
        [DispId(0xe3)]
        bool PrivacyAccepted
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe3)]
            get;
        }
        [DispId(0xe4)]
        bool MarketingAccepted
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe4)]
            get;
        }
        [DispId(0xe5)]
        bool ThirdPartiesAccepted
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe5)]
            get;
        }
    }
}
