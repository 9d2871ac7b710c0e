/*
 * Form event codes; the only member shares 0x50 with HermesFrontendEvent.POSTBACK_COMPLETE.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	internal enum FormEventType : byte
	{
		POSTBACK_COMPLETE						= 0x50
	}
}
