/*
 * Declares the COM interface through which a component reports the current user's rights. Every
 * member is a read-only property, and the runtime forwards each read to the component. The managed
 * side therefore keeps no state, and every read is a fresh call into COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Hotel
{
	/// <summary>
	/// The Guid must match the component's interface identifier. Member order and DispIds must stay
	/// exactly as declared, since calls are bound to the component through them.
	/// </summary>
	[Guid("83122B63-409D-4CC2-A3EE-A56E95C30914")]
	[ComImport]
	[TypeLibType(4160)]
	public interface DirittiUtente
	{
		/// <summary>
		/// Each property has only a getter, so these rights can only be read here, never changed.
		/// </summary>
		[DispId(201)]
		bool DisabilitaStorni { [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] get; }

		[DispId(202)]
		bool DisabilitaLiberaTavolo { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] get; }

		[DispId(203)]
		bool DisabilitaCambioPrezzo { [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] get; }

		[DispId(204)]
		bool DisabilitaSconto { [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] get; }

		/// <summary>
		/// Takes a menu item name, marshalled as a BSTR, and returns the component's answer for
		/// that item. IndexerName exposes this indexer as ControllaDirittiMenu to other languages.
		/// </summary>
		[DispId(205)]
		[IndexerName("ControllaDirittiMenu")]
		bool this[[In] [MarshalAs(UnmanagedType.BStr)] string menuItem] { [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] get; }

		[DispId(206)]
		bool DisabilitaRecuperaDocumento { [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] get; }

		[DispId(207)]
		bool DisabilitaRicevute { [MethodImpl(MethodImplOptions.InternalCall), DispId(207)] get; }

		[DispId(208)]
		bool DisabilitaFatture { [MethodImpl(MethodImplOptions.InternalCall), DispId(208)] get; }

		[DispId(209)]
		bool DisabilitaScontrini { [MethodImpl(MethodImplOptions.InternalCall), DispId(209)] get; }

		[DispId(210)]
		bool DisabilitaProforme { [MethodImpl(MethodImplOptions.InternalCall), DispId(210)] get; }

		[DispId(211)]
		bool DisabilitaPreconti { [MethodImpl(MethodImplOptions.InternalCall), DispId(211)] get; }

		[DispId(212)]
		bool ConsentiChiusureAlBuio { [MethodImpl(MethodImplOptions.InternalCall), DispId(212)] get; }

		[DispId(213)]
		bool DisabilitaSpostaPiatto { [MethodImpl(MethodImplOptions.InternalCall), DispId(213)] get; }

		[DispId(214)]
		bool DisabilitaAccorpaTavoloOccupato { [MethodImpl(MethodImplOptions.InternalCall), DispId(214)] get; }

		[DispId(215)]
		bool ConsentiOmaggi { [MethodImpl(MethodImplOptions.InternalCall), DispId(215)] get; }

		/// <summary>
		/// Here DispId 217 comes before 216. Keep this order, because the slot layout follows the
		/// order of declarations, not the numbers.
		/// </summary>
		[DispId(217)]
		bool DisabilitaChiusuraECR { [MethodImpl(MethodImplOptions.InternalCall), DispId(217)] get; }

		[DispId(216)]
		bool AbilitaModificaMagazzinoMCH { [MethodImpl(MethodImplOptions.InternalCall), DispId(216)] get; }

		[DispId(218)]
		bool ConsentiAttDisCasseAuto { [MethodImpl(MethodImplOptions.InternalCall), DispId(218)] get; }

		[DispId(219)]
		bool ConsentiSoloVisComanda { [MethodImpl(MethodImplOptions.InternalCall), DispId(219)] get; }

		[DispId(220)]
		bool DisabilitaChiusuraApplicazione { [MethodImpl(MethodImplOptions.InternalCall), DispId(220)] get; }
	}
}
