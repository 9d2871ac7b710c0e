namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum MessageBoxButtons : byte
	{
		OKAY			= 0x01,
		OK				= OKAY,
		OKAY_CANCEL		= 0x03,
		YES_NO			= 0x0c
	}

	public enum MessageBoxCloseReason : byte
	{
		OKAY			= 0x01,
		CANCEL			= 0x02,
		YES				= 0x04,
		NO				= 0x08
	}

	public delegate void MessageBoxClosedCallback(MessageBoxCloseReason reason, object state);
}
