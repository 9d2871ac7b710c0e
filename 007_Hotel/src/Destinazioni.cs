/*
 * Declares a COM-imported interface whose Count and indexer calls go directly to the COM object
 * through dispatch IDs 1 and 2.
 */
namespace Hotel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("84EF7920-0733-4A39-AF9F-C86AC4B9EC6F"), TypeLibType((short)4160)]
    public interface Destinazioni
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        Destinazione this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(2), TypeLibFunc((short)256)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
