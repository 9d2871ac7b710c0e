/*
 * Defines the reboot request message. Its single optional int field, tag 1 (reboot_delay_in_ms),
 * holds the delay, and unknown incoming fields are kept in the extension object.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RebootRequest")]
  internal class RebootRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private int _reboot_delay_in_ms = 0;
    /// <summary>
    /// Written as a varint. A delay of 0 equals the default and is omitted, 500 takes two bytes,
    /// and a negative value is sign-extended to ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"reboot_delay_in_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RebootDelayInMs
    {
      get { return _reboot_delay_in_ms; }
      set { _reboot_delay_in_ms = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
