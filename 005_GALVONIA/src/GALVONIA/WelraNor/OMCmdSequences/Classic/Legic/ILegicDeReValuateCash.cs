/*
 * Serializable cash value command holding search properties, timeout and the amount to apply.
 */
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Legic
{
	public interface ILegicDeReValuateCash : ICommand, ISerialization
	{
		SearchSegmentProperties SearchProperties { get; set; }
		int Timeout { get; set; }
		int Value { get; set; }
	}
}
