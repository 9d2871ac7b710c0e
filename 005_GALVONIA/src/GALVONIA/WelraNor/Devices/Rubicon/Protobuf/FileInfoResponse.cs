namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// Disk usage figures and entry details for a path.
    /// </summary>
    [Serializable, ProtoContract(Name="FileInfoResponse")]
    internal class FileInfoResponse : IExtensible
    {
        private IExtension extensionObject;
        private GALVONIA.WelraNor.Devices.Rubicon.Protobuf.Result _result = null;
        /// <summary>
        /// Space values are plain varints; 0 is the default, so an absent field and a zero both
        /// read as 0.
        /// </summary>
        private long _freeDiskSpace = 0L;
        private long _usedDiskSpace = 0L;
        /// <summary>
        /// Repeated field 4 is appended here; an empty list means no entries were returned.
        /// </summary>
        private readonly List<GALVONIA.WelraNor.Devices.Rubicon.Protobuf.FileInfo> _fileInfo = new List<GALVONIA.WelraNor.Devices.Rubicon.Protobuf.FileInfo>();

        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public GALVONIA.WelraNor.Devices.Rubicon.Protobuf.Result Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="free_disk_space", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long FreeDiskSpace
        {
            get
            {
                return this._freeDiskSpace;
            }
            set
            {
                this._freeDiskSpace = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="used_disk_space", DataFormat=DataFormat.TwosComplement)]
        public long UsedDiskSpace
        {
            get
            {
                return this._usedDiskSpace;
            }
            set
            {
                this._usedDiskSpace = value;
            }
        }

        /// <summary>
        /// Field number 4 follows the three scalar fields; entries keep wire order.
        /// </summary>
        [ProtoMember(4, Name="file_info", DataFormat=DataFormat.Default)]
        public List<GALVONIA.WelraNor.Devices.Rubicon.Protobuf.FileInfo> FileInfo
        {
            get
            {
                return this._fileInfo;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
