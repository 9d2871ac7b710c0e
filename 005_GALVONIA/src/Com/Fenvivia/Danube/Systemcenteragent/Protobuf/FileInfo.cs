namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// One file or directory entry.
    /// </summary>
    [Serializable, ProtoContract(Name="FileInfo")]
    internal class FileInfo : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// FILE is value 0, so an entry with no type field reads as a file.
        /// </summary>
        private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FileInfoType _type = Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FileInfoType.FILE;
        private string _name = "";
        private long _fileSize = 0L;
        private int _md5hash = 0;

        /// <summary>
        /// The enum goes on the wire as a varint of its numeric value.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FileInfoType.FILE)]
        public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FileInfoType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Field 3 is not used in this message; numbers 4 and 5 must stay as they are to match the
        /// peer.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(4, IsRequired=false, Name="file_size", DataFormat=DataFormat.TwosComplement)]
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
        /// Held as a 32-bit int, not a full digest; 0 is the default and is not written.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="md5hash", DataFormat=DataFormat.TwosComplement)]
        public int Md5hash
        {
            get
            {
                return this._md5hash;
            }
            set
            {
                this._md5hash = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
