namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Requests settings for one app by name, or for all apps by default.
    /// </summary>
    [Serializable, ProtoContract(Name="GetAppSettingsRequest")]
    internal class GetAppSettingsRequest : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Field and DefaultValue must both stay "all": a name equal to the default is never
        /// written, so the peer sees field 1 absent.
        /// </summary>
        private string _name = "all";

        [DefaultValue("all"), ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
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
