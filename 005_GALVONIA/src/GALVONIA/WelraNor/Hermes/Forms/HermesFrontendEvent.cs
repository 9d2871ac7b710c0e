/*
 * Byte codes of frontend events, grouped by high nibble: 0x0_ clicks and gestures, 0x1_ message
 * box and popup, 0x2_ list and cell, then tab, text, postback and fax.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	internal enum HermesFrontendEvent : byte
	{
		CLICKED									= 0x01,
		CHECK_CHANGED							= 0x02,
		GESTURE									= 0x03,
		MESSAGEBUTTONCLICKED					= 0x10,
		POPUP_CANCELLED							= 0x11,
		CELL_EVENT								= 0x20,
		COLLAPSED								= 0x21,
		EXPANDED								= 0x22,
		LIST_DATA								= 0x23,
		LIST_LINK_FOLLOWED						= 0x24,
		LIST_LINK_RESET							= 0x25,
		TAB_SELECTED							= 0x30,
		TEXT									= 0x41,
		POSTBACK_COMPLETE						= 0x50,
		FAX										= 0x61
	}
}
