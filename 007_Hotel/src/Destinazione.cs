/*
 * Describes a read-only COM destination object with a type, an integer id and a description
 * string, each read through the COM server.
 */
namespace Hotel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("5350AB13-3A12-4E02-807B-A0406351B175"), TypeLibType((short) 0x1040), ComImport]
    public interface Destinazione
    {
        /// <summary>
        /// DispIds here start at 1, not at 0xc9 as in the other interfaces.
        /// </summary>
        [DispId(1)]
        TipoDestMessaggio Tipo
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }
        [DispId(2)]
        int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }
        [DispId(3)]
        string descrizione
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
