/*
 * Protobuf enum for radio regions. ProtoEnum maps wire names such as REGION_EUROPE to the C#
 * members REGIONUS, REGIONEUROPE and REGIONOTHER, with values 0 to 2.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name = @"RadioRegion")]
  internal enum RadioRegion
  {
    
    [global::ProtoBuf.ProtoEnum(Name = @"REGION_US", Value = 0)]
    REGIONUS = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = @"REGION_EUROPE", Value = 1)]
    REGIONEUROPE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name = @"REGION_OTHER", Value = 2)]
    REGIONOTHER = 2
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
