/*
 * Defines the set-date-time request. It carries two optional strings, datetime as field 1 and
 * timezone as field 2, and keeps unknown incoming fields in the extension object. Both values are
 * plain text, so this message does no parsing or checking.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SetDatetimeRequest")]
  internal class SetDatetimeRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Starts empty. An empty value equals DefaultValue and is not serialized, so the receiver sees
    /// the same empty default.
    /// </summary>
    private string _datetime = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"datetime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Datetime
    {
      get { return _datetime; }
      set { _datetime = value; }
    }

    /// <summary>
    /// Independent of Datetime. Either field may be sent alone, since each one is written only when
    /// it differs from its empty default.
    /// </summary>
    private string _timezone = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timezone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Timezone
    {
      get { return _timezone; }
      set { _timezone = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
