/*
 * Lists the device modes as a protobuf enum. ProtoEnum maps underscored wire names such as
 * DON_MAX_EMULATION to the C# members and fixes the values 0 to 2.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name = @"DeviceMode")]
  internal enum DeviceMode
  {
    
    [global::ProtoBuf.ProtoEnum(Name = @"DANUBE", Value = 0)]
    DANUBE = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = @"DON_MAX_EMULATION", Value = 1)]
    DONMAXEMULATION = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = @"SOL_EMULATION", Value = 2)]
    SOLEMULATION = 2
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
