namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Asks for the file at the given path on the terminal.
    /// </summary>
    [Serializable, ProtoContract(Name="RetrieveFileRequest")]
    internal class RetrieveFileRequest : IExtensible
    {
        private IExtension extensionObject;
        private string _filePath = "";

        /// <summary>
        /// An empty path is the default and is omitted from the wire.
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
