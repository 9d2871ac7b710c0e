namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Reply holding one settings group per app.
    /// </summary>
    [Serializable, ProtoContract(Name="GetAppSettingsResponse")]
    internal class GetAppSettingsResponse : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Pre-created, read-only list filled by the deserializer; empty when no groups arrive.
        /// </summary>
        private readonly List<AppSettings> _settings = new List<AppSettings>();

        [ProtoMember(1, Name="settings", DataFormat=DataFormat.Default)]
        public List<AppSettings> Settings
        {
            get
            {
                return this._settings;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
