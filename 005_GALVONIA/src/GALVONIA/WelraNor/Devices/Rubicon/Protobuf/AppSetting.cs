namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A single setting as a pair of strings; both default to empty.
    /// </summary>
    [Serializable, ProtoContract(Name="AppSetting")]
    internal class AppSetting : IExtensible
    {
        private IExtension extensionObject;
        private string _key = "";
        private string _value = "";

        /// <summary>
        /// An empty key or value is omitted on the wire, so it reads back as empty, never null.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="key", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="value", DataFormat=DataFormat.Default), DefaultValue("")]
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
