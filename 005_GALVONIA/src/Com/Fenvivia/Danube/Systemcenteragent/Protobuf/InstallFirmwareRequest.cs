namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Asks the terminal to install firmware from a package location.
    /// </summary>
    [Serializable, ProtoContract(Name="InstallFirmwareRequest")]
    internal class InstallFirmwareRequest : IExtensible
    {
        private IExtension extensionObject;
        private string _packageUrl = "";

        /// <summary>
        /// An empty location equals the default, so it is not sent.
        /// </summary>
        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="package_url", DataFormat=DataFormat.Default)]
        public string PackageUrl
        {
            get
            {
                return this._packageUrl;
            }
            set
            {
                this._packageUrl = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
