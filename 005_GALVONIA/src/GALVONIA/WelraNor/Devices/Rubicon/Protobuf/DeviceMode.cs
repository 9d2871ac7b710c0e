namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;

    /// <summary>
    /// Wire values 0 to 2 must match the peer; changing a Value breaks compatibility.
    /// </summary>
    [ProtoContract(Name="DeviceMode")]
    internal enum DeviceMode
    {
        /// <summary>
        /// Zero is the default when the field is absent.
        /// </summary>
        [ProtoEnum(Name="DANUBE", Value=0)]
        DANUBE = 0,
        [ProtoEnum(Name="DON_MAX_EMULATION", Value=1)]
        DONMAXEMULATION = 1,
        [ProtoEnum(Name="SOL_EMULATION", Value=2)]
        SOLEMULATION = 2
    }
}
