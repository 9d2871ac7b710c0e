/*
 * EpromAction starts at 1, WriteToEprom taking 2 implicitly; GetBrightnessStatus is a uint.
 */
namespace GALVONIA.WelraNor.Hermes.Maintenance
{
	internal enum EpromAction
	{
		InitWriteToEprom = 1,
		WriteToEprom
	}

	internal enum GetBrightnessStatus : uint
	{
		Success			= 0x00,
		NotCalibrated 	= 0x01
	}
}
