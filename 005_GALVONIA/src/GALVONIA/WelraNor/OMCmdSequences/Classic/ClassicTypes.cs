namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Legic
{
    /// <summary>
    /// How a Legic segment is searched for.
    /// </summary>
    public class SearchSegmentProperties
    {
        public byte[] Stamp { get; set; }
        public bool SearchByStamp { get; set; }
    }

    /// <summary>
    /// CRC flags of a Legic prime read.
    /// </summary>
    [System.Flags]
    public enum CRCFlagsPrime
    {
        NONE = 0,
        CHECK_CRC = 1,
        WRITE_CRC = 2
    }
}

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.List
{
    public interface IListCommands : ICommands
    {
    }
}
