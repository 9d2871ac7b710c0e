namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Uploads a file to a path on the terminal in a single message.
    /// </summary>
    [Serializable, ProtoContract(Name="SendFileRequest")]
    internal class SendFileRequest : IExtensible
    {
        private IExtension extensionObject;
        private string _destinationPath = "";
        private long _fileSize = 0L;
        /// <summary>
        /// Content is null until set, and null is not serialized.
        /// </summary>
        private byte[] _fileContent = null;
        private ChunkType _chunkType = ChunkType.CHUNKOTHER;

        [ProtoMember(1, IsRequired=false, Name="destination_path", DataFormat=DataFormat.Default), DefaultValue("")]
        public string DestinationPath
        {
            get
            {
                return this._destinationPath;
            }
            set
            {
                this._destinationPath = value;
            }
        }

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative size takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="file_size", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long FileSize
        {
            get
            {
                return this._fileSize;
            }
            set
            {
                this._fileSize = value;
            }
        }

        /// <summary>
        /// Nothing ties FileSize to FileContent.Length; they are separate fields and can disagree.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="file_content", DataFormat=DataFormat.Default), DefaultValue(null)]
        public byte[] FileContent
        {
            get
            {
                return this._fileContent;
            }
            set
            {
                this._fileContent = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="chunk_type", DataFormat=DataFormat.TwosComplement), DefaultValue(ChunkType.CHUNKOTHER)]
        public ChunkType ChunkType
        {
            get
            {
                return this._chunkType;
            }
            set
            {
                this._chunkType = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
