namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// Empty request message: the wire form carries only unknown fields kept in the extension
    /// object.
    /// </summary>
    [Serializable, ProtoContract(Name="GetAppsRequest")]
    internal class GetAppsRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Lazily creates the store for unknown fields so fields from newer peers survive a
            // round trip.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
