namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Settings of one app: its name plus key/value pairs.
    /// </summary>
    [Serializable, ProtoContract(Name="AppSettings")]
    internal class AppSettings : IExtensible
    {
        private IExtension extensionObject;
        private string _name = "";
        /// <summary>
        /// Repeated field 2 is appended into this list, so the list is never null and keeps wire
        /// order.
        /// </summary>
        private readonly List<AppSetting> _setting = new List<AppSetting>();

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

        /// <summary>
        /// Duplicate keys are kept as sent; nothing here merges or checks them.
        /// </summary>
        [ProtoMember(2, Name="setting", DataFormat=DataFormat.Default)]
        public List<AppSetting> Setting
        {
            get
            {
                return this._setting;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
