namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Asks about a file or directory at the given path.
    /// </summary>
    [Serializable, ProtoContract(Name="FileInfoRequest")]
    internal class FileInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        private string _filePath = "";

        /// <summary>
        /// An empty path equals the default, so the peer receives no field 1.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="file_path", DataFormat=DataFormat.Default), DefaultValue("")]
        public string FilePath
        {
            get
            {
                return this._filePath;
            }
            set
            {
                this._filePath = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
