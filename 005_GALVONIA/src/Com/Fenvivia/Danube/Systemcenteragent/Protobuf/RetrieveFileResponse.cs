/*
 * Defines one chunk of a retrieve-file reply. It carries the Result (tag 1), the total file size
 * (tag 2), this chunk's raw bytes (tag 3) and a ChunkType marker (tag 4). Optional members that
 * still hold their defaults are left off the wire, so a receiver reads back those same defaults.
 * Unknown fields are kept in the extension object.
 */
#pragma warning disable CS1591, CS0612, NS1004, NS1005, NS1006
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetrieveFileResponse")]
  internal class RetrieveFileResponse : global::ProtoBuf.IExtensible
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
    /// Varint-encoded long. A size of 0 matches the default and is not written, so an absent field
    /// reads back as 0.
    /// </summary>
    private long _file_size = 0L;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"file_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long FileSize
    {
      get { return _file_size; }
      set { _file_size = value; }
    }

    /// <summary>
    /// Bytes are written length-delimited as-is. A null array is not written, so a reply without
    /// tag 3 leaves FileContent null rather than an empty array.
    /// </summary>
    private byte[] _file_content = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"file_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] FileContent
    {
      get { return _file_content; }
      set { _file_content = value; }
    }
    /// <summary>
    /// Defaults to CHUNKOTHER. A chunk marked CHUNKOTHER therefore sends no tag 4, and the reader
    /// falls back to the same value.
    /// </summary>
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ChunkType _chunk_type = Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ChunkType.CHUNKOTHER;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chunk_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ChunkType.CHUNKOTHER)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ChunkType ChunkType
    {
      get { return _chunk_type; }
      set { _chunk_type = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612, NS1004, NS1005, NS1006
