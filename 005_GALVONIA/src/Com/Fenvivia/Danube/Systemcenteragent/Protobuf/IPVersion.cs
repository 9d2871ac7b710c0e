/*
 * Protobuf enum for the IP address family: IPv4 is wire value 0 and IPv6 is 1. The wire names
 * match the C# names.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name = @"IPVersion")]
  internal enum IPVersion
  {
    
    [global::ProtoBuf.ProtoEnum(Name = @"IPv4", Value = 0)]
    IPv4 = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = @"IPv6", Value = 1)]
    IPv6 = 1
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
