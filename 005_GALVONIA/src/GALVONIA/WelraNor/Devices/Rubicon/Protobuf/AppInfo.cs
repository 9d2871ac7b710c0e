namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// One app as reported in a list of apps.
    /// </summary>
    [Serializable, ProtoContract(Name="AppInfo")]
    internal class AppInfo : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Proto3-style defaults: an absent field reads as an empty string or false, never null.
        /// </summary>
        private string _appName = "";
        private string _appVersion = "";
        private bool _running = false;

        /// <summary>
        /// Field numbers 1 to 3 are the wire identity; renaming a property is harmless, renumbering
        /// breaks peers.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="app_name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string AppName
        {
            get
            {
                return this._appName;
            }
            set
            {
                this._appName = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="app_version", DataFormat=DataFormat.Default), DefaultValue("")]
        public string AppVersion
        {
            get
            {
                return this._appVersion;
            }
            set
            {
                this._appVersion = value;
            }
        }

        /// <summary>
        /// With DefaultValue(false) a false value is not written, so a reader cannot tell false
        /// from absent.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="running", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool Running
        {
            get
            {
                return this._running;
            }
            set
            {
                this._running = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
