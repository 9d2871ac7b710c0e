namespace GALVONIA.WelraNor.Devices.Rubicon
{
	/// <summary>
	/// Device responds to emulation mode.
	/// </summary>
	internal interface IRubiconEmulable
	{
		bool IsEmulation {get;}
	}
}
