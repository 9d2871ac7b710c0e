/*
 * Legic read command that adds the data address and length plus CRC address, flags and type.
 */
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Legic
{
	public interface ILegicReadDataCommand : ILegicCommand, ICommand, ISerialization
	{
		int CRCAddress { get; set; }
		CRCFlagsPrime CRCFlagsPrime { get; set; }
		LegicCRC CRCType { get; set; }
		int DataAddress { get; set; }
		int DataLength { get; set; }
	}
}
