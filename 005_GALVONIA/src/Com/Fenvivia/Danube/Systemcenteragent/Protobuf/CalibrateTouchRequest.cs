/*
 * Defines the calibrate-touch request as a protobuf-net message with no fields. Its only state is
 * an extension object that keeps any unknown fields read from the wire.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CalibrateTouchRequest")]
  internal class CalibrateTouchRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
