namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Reply listing the apps on a terminal, one entry per app.
    /// </summary>
    [Serializable, ProtoContract(Name="GetAppsResponse")]
    internal class GetAppsResponse : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Read-only and pre-created so the deserializer appends repeated field 1 into it; it is
        /// never null, and an empty list means no apps were sent.
        /// </summary>
        private readonly List<AppInfo> _appInfo = new List<AppInfo>();

        [ProtoMember(1, Name="app_info", DataFormat=DataFormat.Default)]
        public List<AppInfo> AppInfo
        {
            get
            {
                return this._appInfo;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
