namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;

    /// <summary>
    /// IP versions by wire value; an unset field reads as IPv4 (0).
    /// </summary>
    [ProtoContract(Name="IPVersion")]
    internal enum IPVersion
    {
        [ProtoEnum(Name="IPv4", Value=0)]
        IPv4 = 0,
        [ProtoEnum(Name="IPv6", Value=1)]
        IPv6 = 1
    }
}
