/*
 * Defines the screenshot reply message. It carries one optional string, field 1 (screenshot_path),
 * and keeps unknown incoming fields in its extension object.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ScreenshotResponse")]
  internal class ScreenshotResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Empty by default and omitted from the wire when empty, so a reply without tag 1 reads back
    /// as an empty path.
    /// </summary>
    private string _screenshot_path = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"screenshot_path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ScreenshotPath
    {
      get { return _screenshot_path; }
      set { _screenshot_path = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
