namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Outcome of a firmware install; Result is null unless the reply has field 1.
    /// </summary>
    [Serializable, ProtoContract(Name="InstallFirmwareResponse")]
    internal class InstallFirmwareResponse : IExtensible
    {
        private IExtension extensionObject;
        private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result _result = null;

        /// <summary>
        /// Check for null before use, since an absent field leaves the default null.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default), DefaultValue(null)]
        public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result Result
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
