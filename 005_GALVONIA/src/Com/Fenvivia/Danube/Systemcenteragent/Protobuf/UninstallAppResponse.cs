namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Outcome of an uninstall; a missing field 1 leaves Result null.
    /// </summary>
    [Serializable, ProtoContract(Name="UninstallAppResponse")]
    internal class UninstallAppResponse : IExtensible
    {
        private IExtension extensionObject;
        private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result _result = null;

        /// <summary>
        /// Callers must check for null, because Result is null unless the reply carried field 1.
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
