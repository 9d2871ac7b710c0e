namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum MessageBoxButtons : byte
	{
		OKAY			= 0x01,
		OK				= OKAY,
		OKAY_CANCEL		= 0x03,
		YES_NO			= 0x0c
		, Ok			= OKAY,
		OkCancel		= OKAY_CANCEL,
		YesNo			= YES_NO,
		TwoButtons		= YES_NO,
		SkipCancel		= 0x12	// a skip button (close reason 0x10) and cancel
	}

	public enum MessageBoxCloseReason : byte
	{
		OKAY			= 0x01,
		CANCEL			= 0x02,
		YES				= 0x04,
		NO				= 0x08
		, Ok			= OKAY,
		Yes				= YES,
		YesButton		= YES,
		Closed_Yes		= YES,
		Button3			= YES,	// third button bit
		BtnCntr			= 0x10,	// the skip button
		CustomReasonStart	= 0x20	// first reason of the buttons an app adds
	}

	public delegate void MessageBoxClosedCallback(MessageBoxCloseReason reason, object state);
}
