namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// Empty request; any unknown fields go to the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name="ScreenshotRequest")]
    internal class ScreenshotRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
