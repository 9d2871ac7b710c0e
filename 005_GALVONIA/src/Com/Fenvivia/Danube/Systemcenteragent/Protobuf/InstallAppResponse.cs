namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Outcome of an install; Result stays null when the peer sends no field 1.
    /// </summary>
    [Serializable, ProtoContract(Name="InstallAppResponse")]
    internal class InstallAppResponse : IExtensible
    {
        private IExtension extensionObject;
        private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result _result = null;

        /// <summary>
        /// Null is the default, so callers must check Result for null before reading it.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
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
