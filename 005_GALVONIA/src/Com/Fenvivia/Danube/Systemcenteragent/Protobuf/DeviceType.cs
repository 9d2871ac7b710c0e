namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;

    /// <summary>
    /// Device kinds as numbered on the wire; 0 means STANDARD when the field is unset.
    /// </summary>
    [ProtoContract(Name="DeviceType")]
    internal enum DeviceType
    {
        [ProtoEnum(Name="STANDARD", Value=0)]
        STANDARD = 0,
        [ProtoEnum(Name="PROFESSIONAL", Value=1)]
        PROFESSIONAL = 1,
        [ProtoEnum(Name="MSR", Value=2)]
        MSR = 2,
        [ProtoEnum(Name="BARCODE", Value=3)]
        BARCODE = 3
    }
}
