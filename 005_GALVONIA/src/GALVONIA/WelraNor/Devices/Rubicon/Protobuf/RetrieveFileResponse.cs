namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Returned file plus its outcome; every field is optional on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name="RetrieveFileResponse")]
    internal class RetrieveFileResponse : IExtensible
    {
        private IExtension extensionObject;
        private GALVONIA.WelraNor.Devices.Rubicon.Protobuf.Result _result = null;
        private long _fileSize = 0L;
        /// <summary>
        /// Stays null when the reply has no field 3, e.g. when Result reports a failure.
        /// </summary>
        private byte[] _fileContent = null;

        [ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default), DefaultValue(null)]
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

        /// <summary>
        /// Size is sent on its own, so it need not equal FileContent.Length; 0 is omitted and reads
        /// back as 0.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="file_size", DataFormat=DataFormat.TwosComplement)]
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
        /// The whole file arrives as one byte array held in memory.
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
