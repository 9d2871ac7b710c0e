/*
 * Protobuf enum marking a file-info entry as FILE (0) or DIRECTORY (1). On the wire it is encoded
 * as its numeric value.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name = @"FileInfoType")]
  internal enum FileInfoType
  {
    
    [global::ProtoBuf.ProtoEnum(Name = @"FILE", Value = 0)]
    FILE = 0,
    
    [global::ProtoBuf.ProtoEnum(Name = @"DIRECTORY", Value = 1)]
    DIRECTORY = 1
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
