namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Asks the terminal to remove the app with the given name.
    /// </summary>
    [Serializable, ProtoContract(Name="UninstallAppRequest")]
    internal class UninstallAppRequest : IExtensible
    {
        private IExtension extensionObject;
        private string _name = "";

        /// <summary>
        /// An empty name is not serialized, since it matches the default value.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue("")]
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
