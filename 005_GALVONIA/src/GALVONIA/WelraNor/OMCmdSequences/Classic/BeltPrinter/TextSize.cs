/*
 * Belt printer scale factors for SelectFont width and height, where each value is twice the size
 * in its name, e.g. TEXT_SIZE_1_5 is 3.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic.BeltPrinter
{
	public enum TextSize
	{
		TEXT_SIZE_0_5 = 0x01,
		TEXT_SIZE_1_0 = 0x02,
		TEXT_SIZE_1_5 = 0x03,
		TEXT_SIZE_2_0 = 0x04,
		TEXT_SIZE_2_5 = 0x05,
		TEXT_SIZE_3_0 = 0x06,
		TEXT_SIZE_3_5 = 0x07,
		TEXT_SIZE_4_0 = 0x08
	}
}
