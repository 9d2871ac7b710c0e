namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;

    /// <summary>
    /// Entry kinds; FILE (0) is what an absent type field reads as.
    /// </summary>
    [ProtoContract(Name="FileInfoType")]
    internal enum FileInfoType
    {
        [ProtoEnum(Name="FILE", Value=0)]
        FILE = 0,
        [ProtoEnum(Name="DIRECTORY", Value=1)]
        DIRECTORY = 1
    }
}
