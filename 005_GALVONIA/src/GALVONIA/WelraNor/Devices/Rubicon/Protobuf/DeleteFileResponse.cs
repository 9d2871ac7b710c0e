namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Outcome of a delete; Result is null when the reply lacks field 1.
    /// </summary>
    [Serializable, ProtoContract(Name="DeleteFileResponse")]
    internal class DeleteFileResponse : IExtensible
    {
        private IExtension extensionObject;
        private GALVONIA.WelraNor.Devices.Rubicon.Protobuf.Result _result = null;

        /// <summary>
        /// Callers must handle a null Result.
        /// </summary>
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
