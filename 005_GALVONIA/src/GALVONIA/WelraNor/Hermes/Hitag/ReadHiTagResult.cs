/*
 * Read outcomes numbered from 0, so Successfull is the default value.
 */
namespace GALVONIA.WelraNor.Hermes.Hitag
{
	public enum ReadHitagResult
	{
		Successfull,
		Timeout,
		Cancelled,
		IoError
	}
}
