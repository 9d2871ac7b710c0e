/*
 * Declares three COM dual interfaces through which managed code reads and fills a session's order
 * and its lines on an existing COM object. The runtime supplies every call, so there are no
 * managed bodies. SessionLinesStatus ties them together: it exposes the SessionOrder, adds the
 * order and its lines, and indexes SessionLine items, while SessionLines offers only a count and
 * an index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Hotel;

/// <summary>
/// ComImport makes the runtime query the COM object for this Guid when casting, so the Guid must
/// match the type library; DispIds route late-bound IDispatch calls.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("0A4B8107-1E7D-48C9-B227-780C1273A00B")]
public interface SessionLines
{
	[DispId(201)]
	int Count
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(201)]
		get;
	}

	[DispId(202)]
	SessionLine this[[In] int Index]
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(202)]
		get;
	}
}
[ComImport]
[Guid("098E5388-F314-460C-B6AD-DA9EBEE772E4")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface SessionLinesStatus
{
	[DispId(201)]
	SessionOrder Order
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(201)]
		get;
	}

	/// <summary>
	/// Amount is marshalled as COM CURRENCY and the strings as BSTR; the COM side sets the meaning
	/// of the returned int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(202)]
	int AddLine([In] int Id, [In] int MCUId, [In] int OrderId, [MarshalAs(UnmanagedType.BStr)][In] string Name, [MarshalAs(UnmanagedType.BStr)][In] string Status, [In] int ItemCoreId, [In] int ItemDimension1, [In] int Itemimension1, [MarshalAs(UnmanagedType.Currency)][In] decimal Amount, [In] double Quantity);

	[DispId(203)]
	[IndexerName("Linea")]
	SessionLine this[[In] int Index]
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(203)]
		get;
	}

	[DispId(204)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void AddOrder([MarshalAs(UnmanagedType.BStr)][In] string Uuid, [In] int ResourceId);

	[DispId(205)]
	int CountLines
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(205)]
		get;
	}
}

[ComImport]
[Guid("21B7E572-E650-47CC-BF7C-7179F720CABD")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface SessionOrder
{
	[DispId(201)]
	string Uuid
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(201)]
		get;
	}

	[DispId(202)]
	int ResourceId
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(202)]
		get;
	}
}
