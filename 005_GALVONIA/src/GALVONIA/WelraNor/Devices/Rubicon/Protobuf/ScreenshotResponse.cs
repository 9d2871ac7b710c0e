namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Reply naming where the screenshot was stored, not the image bytes.
    /// </summary>
    [Serializable, ProtoContract(Name="ScreenshotResponse")]
    internal class ScreenshotResponse : IExtensible
    {
        private IExtension extensionObject;
        private string _screenshotPath = "";

        /// <summary>
        /// An empty path equals the default and reads back as empty, not null.
        /// </summary>
        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="screenshot_path", DataFormat=DataFormat.Default)]
        public string ScreenshotPath
        {
            get
            {
                return this._screenshotPath;
            }
            set
            {
                this._screenshotPath = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
