/*
 * Declares read-only .NET views of COM objects. Callers read a DocumentTypes collection through
 * its Count and indexer, get DocumentType items, and read their properties, all of which are
 * getters. GloryDashboardResponse carries a success flag with a server message. TypeLibType 4160
 * marks each interface as dual and dispatchable, so members can be bound through their DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Hotel {
    /// <summary>
    /// Each getter is InternalCall under ComImport, so the runtime forwards the call to the COM
    /// object by the Guid and DispId shown. Changing either, or reordering members, breaks binding
    /// to the type library.
    /// </summary>
    [ComImport, Guid("A792AC8A-3699-4B90-8F02-8DFDB6EA1729"), TypeLibType((short)4160)]
    public interface DocumentType {
        [DispId(201)]
        string Description { [DispId(201), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(202)]
        string Alias { [DispId(202), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(203)]
        int RegistryType { [DispId(203), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(204)]
        string ExternalAlias { [DispId(204), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(205)]
        int ExportType { [DispId(205), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(206)]
        string ADE_DocumentType { [DispId(206), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(207)]
        int PriceTaxedFlag { [DispId(207), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(208)]
        int NoReferenceImport { [DispId(208), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(209)]
        int HolderType { [DispId(209), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(210)]
        int CheckItemSellPrice { [DispId(210), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(211)]
        int DocumentTypesIdConnected { [DispId(211), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(212)]
        int DefaultWarehouseCausesId { [DispId(212), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(213)]
        int WarehouseCausesIdConnected { [DispId(213), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(214)]
        int SectionalId { [DispId(214), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(215)]
        int StandardDocumentTypesCode { [DispId(215), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(216)]
        DateTime StringDateTime_LastUpdate { [DispId(216), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(217)]
        int DefaultWarehouseCausesSign { [DispId(217), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(218)]
        int Synch_Id { [DispId(218), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(219)]
        string Synch_Action { [DispId(219), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(220)]
        int Synch_StandardDocumentTypesId { [DispId(220), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    [ComImport, TypeLibType((short)4160), Guid("94839BF3-F8B3-47D1-B10E-BEF7D989F2E0")]
    public interface DocumentTypes {
        /// <summary>
        /// DispIds are scoped per interface, which is why 201 and 202 reappear here with different
        /// meanings.
        /// </summary>
        [DispId(201)]
        int Count { [DispId(201), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The indexer is a dispatch getter taking one int. The valid index range is set by the COM
        /// object, not by this declaration. MarshalAs Interface wraps the returned pointer as a
        /// DocumentType.
        /// </summary>
        [DispId(202)]
        DocumentType this[[In] int Index] { [DispId(202), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    [ComImport, Guid("D0E7A0F3-5F28-4261-A026-25E8B645CE20"), TypeLibType((short)4160)]
    public interface GloryDashboardResponse {
        /// <summary>
        /// The result is marshalled as a COM boolean and surfaced as a bool.
        /// </summary>
        [DispId(201)]
        bool Success { [DispId(201), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(202)]
        string ServerMessage { [DispId(202), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
