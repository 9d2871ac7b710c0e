namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Asks the terminal to install an app from a package location.
    /// </summary>
    [Serializable, ProtoContract(Name="InstallAppRequest")]
    internal class InstallAppRequest : IExtensible
    {
        private IExtension extensionObject;
        private string _packageUrl = "";

        /// <summary>
        /// An empty string equals the default and is omitted from the wire, so the peer sees no
        /// location at all.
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
