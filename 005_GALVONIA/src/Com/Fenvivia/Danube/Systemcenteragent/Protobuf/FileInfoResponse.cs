/*
 * Defines the file-info reply. It carries a Result, free and used disk space as 64-bit integers,
 * and a repeated list of FileInfo entries. Each member is tied to the wire by its tag number
 * rather than by its order in the class: result is 1, free_disk_space 2, used_disk_space 3 and
 * file_info 4. Unknown fields are kept in the extension object.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FileInfoResponse")]
  internal class FileInfoResponse : global::ProtoBuf.IExtensible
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
    /// Readonly and exposed without a setter. protobuf-net fills a repeated field by adding each
    /// decoded element to this existing list, so entries are appended to whatever the list already
    /// holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FileInfo> _file_info = new global::System.Collections.Generic.List<Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FileInfo>();
    /// <summary>
    /// Repeated tag 4: each FileInfo element is written as its own tag-4 entry. An empty list
    /// writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"file_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FileInfo> FileInfo
    {
      get { return _file_info; }
    }

    private long _free_disk_space = 0L;
    /// <summary>
    /// TwosComplement encodes the long as a plain varint. A value such as 1000 takes two bytes, but
    /// any negative value takes ten. A value of 0 equals the default and is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"free_disk_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long FreeDiskSpace
    {
      get { return _free_disk_space; }
      set { _free_disk_space = value; }
    }

    private long _used_disk_space = 0L;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"used_disk_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long UsedDiskSpace
    {
      get { return _used_disk_space; }
      set { _used_disk_space = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
