namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Outcome of a reboot request; Result is null when field 1 is absent.
    /// </summary>
    [Serializable, ProtoContract(Name="RebootResponse")]
    internal class RebootResponse : IExtensible
    {
        private IExtension extensionObject;
        private GALVONIA.WelraNor.Devices.Rubicon.Protobuf.Result _result = null;

        /// <summary>
        /// Check for null, since the default for Result is null.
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
