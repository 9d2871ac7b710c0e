namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Asks the terminal to delete the file at the given path.
    /// </summary>
    [Serializable, ProtoContract(Name="DeleteFileRequest")]
    internal class DeleteFileRequest : IExtensible
    {
        private IExtension extensionObject;
        private string _filePath = "";

        /// <summary>
        /// An empty path matches the default and is not serialized.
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
