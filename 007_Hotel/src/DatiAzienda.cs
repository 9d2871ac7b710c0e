/*
 * Exposes read-only company data from a COM server to .NET code. The data covers identity and
 * address strings, plus integer counters and string suffixes grouped by the Rist and Beauty name
 * endings. Every getter is forwarded to the COM object, so each read reports whatever the server
 * holds at that moment.
 */
namespace Hotel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attributes are in a different order than in the other interfaces here, which has no
    /// effect; the Guid alone selects the COM interface requested on cast.
    /// </summary>
    [Guid("A8A3635D-E1E2-477F-B067-F984557AE22D"), TypeLibType((short) 0x1040), ComImport]
    public interface DatiAzienda
    {
        [DispId(0xc9)]
        string RagSoc
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xca)]
        string Indirizzo
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xcb)]
        string Cap
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xcc)]
        string Citta
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xcd)]
        string CodFisc
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xce)]
        string PartitaIVA
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The Prossima counters are plain 32-bit ints, so they range up to 2,147,483,647. This
        /// interface does not combine them with any Suffisso string.
        /// </summary>
        [DispId(0xcf)]
        int ProssimaFattura
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
            get;
        }
        [DispId(0xd0)]
        int ProssimaRicevuta
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
            get;
        }
        [DispId(0xd1)]
        string Suffisso
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// DispId 210 is 0xd2, continuing the hexadecimal run from ProssimaFattura at 0xcf through
        /// Nazione at 0xda.
        /// </summary>
        [DispId(210)]
        int ProssimaFatturaRist
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
            get;
        }
        [DispId(0xd3)]
        int ProssimaRicevutaRist
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
            get;
        }
        [DispId(0xd4)]
        int ProssimaProformaRist
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)]
            get;
        }
        [DispId(0xd5)]
        string SuffissoRist
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0xd6)]
        int ProssimaRicevutaBeauty
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)]
            get;
        }
        [DispId(0xd7)]
        int ProssimaFatturaBeauty
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
            get;
        }
        [DispId(0xd8)]
        int ProssimaProformaBeauty
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)]
            get;
        }
        [DispId(0xd9)]
        string SuffissoBeauty
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Nazione is the last member, at 0xda. New members belong after it, so existing vtable
        /// positions and DispIds stay unchanged.
        /// </summary>
        [DispId(0xda)]
        string Nazione
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
