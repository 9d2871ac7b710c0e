/*
 * Print rotation in quarter turns: each value times 90 gives the degrees in its name.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic.BeltPrinter
{
	public enum Rotation
	{
		DEGREES_0 = 0,
		DEGREES_90 = 1,
		DEGREES_180 = 2,
		DEGREES_270 = 3
	}
}
