namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Asks the terminal to reboot after the given delay.
    /// </summary>
    [Serializable, ProtoContract(Name="RebootRequest")]
    internal class RebootRequest : IExtensible
    {
        private IExtension extensionObject;
        private int _rebootDelayInMs = 0;

        /// <summary>
        /// Delay is in milliseconds as a plain varint; 0 is the default and is not sent.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="reboot_delay_in_ms", DataFormat=DataFormat.TwosComplement)]
        public int RebootDelayInMs
        {
            get
            {
                return this._rebootDelayInMs;
            }
            set
            {
                this._rebootDelayInMs = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
