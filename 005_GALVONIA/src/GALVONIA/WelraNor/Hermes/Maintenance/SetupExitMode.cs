namespace GALVONIA.WelraNor.Hermes.Maintenance
{
	/// <summary>
	/// Specifies possible types of setup exit operations.
	/// </summary>
	public enum SetupExitMode
	{
		Cancelled	 	= 0x00,
		Accepted		= 0x01,
		ClosedByHost 	= 0x03,
		Ignored	   		= 0xff
	}
}
