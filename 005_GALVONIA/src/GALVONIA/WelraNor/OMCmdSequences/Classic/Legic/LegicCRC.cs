/*
 * CRC check used when reading Legic data: none, 8-bit or 16-bit.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Legic
{
	public enum LegicCRC
	{
		NONE = 0,
		CRC_8_BIT = 1,
		CRC_16_BIT = 2
	}
}
