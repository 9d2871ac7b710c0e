/*
 * Defines the delete-file reply as a protobuf-net message whose only field, tag 1, holds a Result.
 * Fields not mapped here are kept in the extension object.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeleteFileResponse")]
  internal class DeleteFileResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result _result = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result Result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// Extensible.GetExtensionObject creates the store only when createIfMissing is true, so
    /// extensionObject stays null until an unknown field must be kept.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
