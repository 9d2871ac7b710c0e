namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Outcome of a file upload; Result is null if the reply omits it.
    /// </summary>
    [Serializable, ProtoContract(Name="SendFileResponse")]
    internal class SendFileResponse : IExtensible
    {
        private IExtension extensionObject;
        private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result _result = null;

        /// <summary>
        /// Null default means a missing field 1 leaves Result null.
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
