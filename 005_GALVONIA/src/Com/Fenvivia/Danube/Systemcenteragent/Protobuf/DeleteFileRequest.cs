/*
 * Defines the delete-file request message. It carries the path to remove as string field 1, named
 * file_path on the wire, and keeps unknown incoming fields in its extension object.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeleteFileRequest")]
  internal class DeleteFileRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private string _filePath = "";
    /// <summary>
    /// The field is optional with an empty default, so protobuf-net skips writing it when FilePath
    /// is empty, and the receiver then sees the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"file_path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string FilePath
    {
      get { return _filePath; }
      set { _filePath = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
