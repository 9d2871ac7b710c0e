/*
 * Defines the protobuf-net message contracts used to talk to the device. There is a Request
 * envelope and a Response envelope, each with fifteen optional sub-message slots tagged 1 to 15,
 * plus the device-info, network, result and settings messages some of those slots carry. A caller
 * fills the Request slot for one operation, and protobuf-net writes only the non-null slots.
 * Response numbers its slots in the same order, so tag 3 means set network settings on both sides.
 * DeviceSettings nests LoggingSettings, RadioSettings and AcceleratorSettings, while both network
 * messages share NetworkSettings. Each class holds an extension object so unknown fields survive a
 * read-then-write cycle.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GALVONIA.WelraNor.Devices.Rubicon.Protobuf
{
    #region Messages
    /// <summary>
    /// Envelope for one outgoing call. Each slot is an optional length-delimited sub-message, and
    /// protobuf-net writes only the non-null ones, so the operation is shown by which member is
    /// set. The class itself does not limit how many slots are non-null. Tags 1 to 15 each encode
    /// their key in a single byte; slot 15, for example, is (15 &lt;&lt; 3) | 2 = 122.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Request")]
    internal class Request : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every slot starts null, so a freshly built Request serializes to zero bytes. These
        /// initializers must agree with the DefaultValue(null) attributes below. If one differed, a
        /// value equal to the attribute default would be skipped on write and then read back as the
        /// initializer.
        /// </summary>
        private GetDeviceInfoRequest _getDeviceInfoRequest = null;
        private GetNetworkSettingsRequest _getNetworkSettingsRequest = null;
        private SetNetworkSettingsRequest _setNetworkSettingsRequest = null;
        private GetDeviceSettingsRequest _getDeviceSettingsRequest = null;
        private GetAppsRequest _getAppsRequest = null;
        private InstallAppRequest _installAppRequest = null;
        private UninstallAppRequest _uninstallAppRequest = null;
        private GetAppSettingsRequest _getAppSettingsRequest = null;
        private InstallFirmwareRequest _installFirmwareRequest = null;
        private SendFileRequest _sendFileRequest = null;
        private RetrieveFileRequest _retrieveFileRequest = null;
        private DeleteFileRequest _deleteFileRequest = null;
        private FileInfoRequest _fileInfoRequest = null;
        private ScreenshotRequest _screenshotRequest = null;
        private RebootRequest _rebootRequest = null;
            /// <summary>
            /// Slot 1. Setting even an empty GetDeviceInfoRequest here writes key byte 0x0A
            /// followed by length 0, two bytes in all, and that is enough to mark the slot as
            /// present. Leaving it null writes nothing for tag 1.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"get_device_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetDeviceInfoRequest GetDeviceInfoRequest
            {
                get { return _getDeviceInfoRequest; }
                set { _getDeviceInfoRequest = value; }
            }
            /// <summary>
            /// Slot 2 takes an empty GetNetworkSettingsRequest as a marker. The data it pairs with
            /// comes back in Response slot 2 as GetNetworkSettingsResponse.Settings.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"get_network_settings_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetNetworkSettingsRequest GetNetworkSettingsRequest
            {
                get { return _getNetworkSettingsRequest; }
                set { _getNetworkSettingsRequest = value; }
            }
            /// <summary>
            /// Slot 3 is the only slot here whose defined request type carries data: a
            /// NetworkSettings wrapped in SetNetworkSettingsRequest. The outcome pairs with
            /// SetNetworkSettingsResponse.Result in Response slot 3.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"set_network_settings_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public SetNetworkSettingsRequest SetNetworkSettingsRequest
            {
                get { return _setNetworkSettingsRequest; }
                set { _setNetworkSettingsRequest = value; }
            }
            /// <summary>
            /// Slot 4 marker, paired with GetDeviceSettingsResponse in Response slot 4. Its key
            /// byte is (4 &lt;&lt; 3) | 2 = 0x22.
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"get_device_settings_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetDeviceSettingsRequest GetDeviceSettingsRequest
            {
                get { return _getDeviceSettingsRequest; }
                set { _getDeviceSettingsRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"get_apps_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetAppsRequest GetAppsRequest
            {
                get { return _getAppsRequest; }
                set { _getAppsRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"install_app_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public InstallAppRequest InstallAppRequest
            {
                get { return _installAppRequest; }
                set { _installAppRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"uninstall_app_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public UninstallAppRequest UninstallAppRequest
            {
                get { return _uninstallAppRequest; }
                set { _uninstallAppRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"get_app_settings_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetAppSettingsRequest GetAppSettingsRequest
            {
                get { return _getAppSettingsRequest; }
                set { _getAppSettingsRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"install_firmware_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public InstallFirmwareRequest InstallFirmwareRequest
            {
                get { return _installFirmwareRequest; }
                set { _installFirmwareRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"send_file_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public SendFileRequest SendFileRequest
            {
                get { return _sendFileRequest; }
                set { _sendFileRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"retrieve_file_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public RetrieveFileRequest RetrieveFileRequest
            {
                get { return _retrieveFileRequest; }
                set { _retrieveFileRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"delete_file_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public DeleteFileRequest DeleteFileRequest
            {
                get { return _deleteFileRequest; }
                set { _deleteFileRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"file_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public FileInfoRequest FileInfoRequest
            {
                get { return _fileInfoRequest; }
                set { _fileInfoRequest = value; }
            }
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"screenshot_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public ScreenshotRequest ScreenshotRequest
            {
                get { return _screenshotRequest; }
                set { _screenshotRequest = value; }
            }
            /// <summary>
            /// Slot 15 is the highest tag whose key still fits in one byte (0x7A). A slot numbered
            /// 16 or above would need a two-byte varint key, because (16 &lt;&lt; 3) | 2 = 130
            /// exceeds 127.
            /// </summary>
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"reboot_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public RebootRequest RebootRequest
            {
                get { return _rebootRequest; }
                set { _rebootRequest = value; }
            }
        /// <summary>
        /// Stores fields read from the wire whose tags this class does not declare, so they are
        /// written back out on the next serialize instead of being dropped. It stays null until
        /// protobuf-net requests it with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. With createIfMissing false it returns null when no unknown fields were ever
        /// read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply envelope laid out like Request: slot N here pairs with slot N there. For instance, tag
    /// 9 is install firmware in both, so renumbering one side alone breaks the pairing by tag.
    /// After a read, only the slots present in the input are non-null, and every other getter
    /// returns null. A caller therefore needs a null check on the slot it expects.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Response")]
    internal class Response : global::ProtoBuf.IExtensible
    {
        private GetDeviceInfoResponse _getDeviceInfoResponse = null;
        private GetNetworkSettingsResponse _getNetworkSettingsResponse = null;
        private SetNetworkSettingsResponse _setNetworkSettingsResponse = null;
        private GetDeviceSettingsResponse _getDeviceSettingsResponse = null;
        private GetAppsResponse _getAppsResponse = null;
        private InstallAppResponse _installAppResponse = null;
        private UninstallAppResponse _uninstallAppResponse = null;
        private GetAppSettingsResponse _getAppSettingsResponse = null;
        private InstallFirmwareResponse _installFirmwareResponse = null;
        private SendFileResponse _sendFileResponse = null;
        private RetrieveFileResponse _retrieveFileResponse = null;
        private DeleteFileResponse _deleteFileResponse = null;
        private FileInfoResponse _fileInfoResponse = null;
        private ScreenshotResponse _screenshotResponse = null;
        private RebootResponse _rebootResponse = null;
            /// <summary>
            /// Slot 1 holds a GetDeviceInfoResponse after a read only if key byte 0x0A appeared in
            /// the input. Otherwise it stays null.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"get_device_info_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetDeviceInfoResponse GetDeviceInfoResponse
            {
                get { return _getDeviceInfoResponse; }
                set { _getDeviceInfoResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"get_network_settings_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetNetworkSettingsResponse GetNetworkSettingsResponse
            {
                get { return _getNetworkSettingsResponse; }
                set { _getNetworkSettingsResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"set_network_settings_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public SetNetworkSettingsResponse SetNetworkSettingsResponse
            {
                get { return _setNetworkSettingsResponse; }
                set { _setNetworkSettingsResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"get_device_settings_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetDeviceSettingsResponse GetDeviceSettingsResponse
            {
                get { return _getDeviceSettingsResponse; }
                set { _getDeviceSettingsResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"get_apps_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetAppsResponse GetAppsResponse
            {
                get { return _getAppsResponse; }
                set { _getAppsResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"install_app_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public InstallAppResponse InstallAppResponse
            {
                get { return _installAppResponse; }
                set { _installAppResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"uninstall_app_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public UninstallAppResponse UninstallAppResponse
            {
                get { return _uninstallAppResponse; }
                set { _uninstallAppResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"get_app_settings_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GetAppSettingsResponse GetAppSettingsResponse
            {
                get { return _getAppSettingsResponse; }
                set { _getAppSettingsResponse = value; }
            }
            /// <summary>
            /// From tag 9 onward the order still mirrors Request one for one, ending with tag 15
            /// for the reboot reply.
            /// </summary>
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"install_firmware_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public InstallFirmwareResponse InstallFirmwareResponse
            {
                get { return _installFirmwareResponse; }
                set { _installFirmwareResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"send_file_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public SendFileResponse SendFileResponse
            {
                get { return _sendFileResponse; }
                set { _sendFileResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"retrieve_file_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public RetrieveFileResponse RetrieveFileResponse
            {
                get { return _retrieveFileResponse; }
                set { _retrieveFileResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"delete_file_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public DeleteFileResponse DeleteFileResponse
            {
                get { return _deleteFileResponse; }
                set { _deleteFileResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"file_info_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public FileInfoResponse FileInfoResponse
            {
                get { return _fileInfoResponse; }
                set { _fileInfoResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"screenshot_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public ScreenshotResponse ScreenshotResponse
            {
                get { return _screenshotResponse; }
                set { _screenshotResponse = value; }
            }
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"reboot_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public RebootResponse RebootResponse
            {
                get { return _rebootResponse; }
                set { _rebootResponse = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries no fields of its own. Its only effect is to be present in Request slot 1, where it
    /// costs two bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetDeviceInfoRequest")]
    internal class GetDeviceInfoRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Even a message with no declared fields keeps unknown ones here. Data written by a sender
        /// with extra fields therefore passes through a read-write cycle intact.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Answer for the device-info call: four strings and one enum. All strings default to the empty
    /// string, so an empty value is left off the wire and a missing field reads back as empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetDeviceInfoResponse")]
    internal class GetDeviceInfoResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Assigning null to one of these strings is also skipped on write. After a round trip that
        /// null comes back as the empty string from the initializer, not as null.
        /// </summary>
        private string _deviceName = "";
        private string _fenviviaReleaseVersion = "";
        private string _fingerprint = "";
        private string _systemCenterAgentVersion = "";
        /// <summary>
        /// STANDARD is both the initializer and the attribute default. A response whose device type
        /// equals STANDARD omits tag 5, and the reader still gets STANDARD from this initializer.
        /// </summary>
        private DeviceType _deviceType = DeviceType.STANDARD;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"device_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string DeviceName
            {
                get { return _deviceName; }
                set { _deviceName = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fenvivia_release_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string FenviviaReleaseVersion
            {
                get { return _fenviviaReleaseVersion; }
                set { _fenviviaReleaseVersion = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"fingerprint", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string Fingerprint
            {
                get { return _fingerprint; }
                set { _fingerprint = value; }
            }
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"system_center_agent_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string SystemCenterAgentVersion
            {
                get { return _systemCenterAgentVersion; }
                set { _systemCenterAgentVersion = value; }
            }
            /// <summary>
            /// TwosComplement writes the enum's underlying integer as a plain varint under key byte
            /// 0x28, which is (5 &lt;&lt; 3) | 0. The wire name deviceType is camel-case while its
            /// neighbours are snake_case. Binary encoding uses only the tag number, so the name
            /// matters only when matching a text schema.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(DeviceType.STANDARD)]
            public DeviceType DeviceType
            {
                get { return _deviceType; }
                set { _deviceType = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty marker message. It pairs by tag with GetNetworkSettingsResponse in Response slot 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetNetworkSettingsRequest")]
    internal class GetNetworkSettingsRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Settings holds the device's current network settings, under the same tag as in
    /// SetNetworkSettingsRequest; it stays null when the device sends none.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetNetworkSettingsResponse")]
    internal class GetNetworkSettingsResponse : global::ProtoBuf.IExtensible
    {
        private NetworkSettings _settings = null;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public NetworkSettings Settings
            {
                get { return _settings; }
                set { _settings = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Shared by the get response and the set request, so a value read from one can be assigned
    /// straight into the other. The address, mask and gateway are plain strings, and no format
    /// check happens here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NetworkSettings")]
    internal class NetworkSettings : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// IPv6 is the default, so that enum value is never written. Any other IpVersion is encoded
        /// as tag 1, and when tag 1 is absent the reader falls back to IPv6 from this initializer.
        /// </summary>
        private IPVersion _ipVersion = IPVersion.IPv6;
        private string _ipv4Address = "";
        private string _subnetMask = "";
        private string _defaultGateway = "";
            /// <summary>
            /// Key byte 0x08, then the enum's integer as a varint. A negative underlying value
            /// would take ten bytes under TwosComplement.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ip_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(IPVersion.IPv6)]
            public IPVersion IpVersion
            {
                get { return _ipVersion; }
                set { _ipVersion = value; }
            }
            /// <summary>
            /// Empty strings are skipped on write. An address, mask or gateway that was never set
            /// looks the same after a round trip as one set explicitly to empty.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ipv4_address", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string Ipv4Address
            {
                get { return _ipv4Address; }
                set { _ipv4Address = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"subnet_mask", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string SubnetMask
            {
                get { return _subnetMask; }
                set { _subnetMask = value; }
            }
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"default_gateway", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string DefaultGateway
            {
                get { return _defaultGateway; }
                set { _defaultGateway = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps the settings to apply. If Settings is null the body is empty: Request slot 3 is still
    /// marked present, but no NetworkSettings travels with it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SetNetworkSettingsRequest")]
    internal class SetNetworkSettingsRequest : global::ProtoBuf.IExtensible
    {
        private NetworkSettings _settings = null;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public NetworkSettings Settings
            {
                get { return _settings; }
                set { _settings = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SetNetworkSettingsResponse")]
    internal class SetNetworkSettingsResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Result is written as a nested message whenever it is non-null, even if both its fields
        /// hold defaults. In that case the body is key 0x0A plus length 0, and the reader gets a
        /// non-null Result with Error false. Only a null Result leaves tag 1 out, and then the
        /// Result read back is null too.
        /// </summary>
        private Result _result = null;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public Result Result
            {
                get { return _result; }
                set { _result = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a flag with a text. With Error false and empty text neither field is written, so a
    /// Result holding both defaults serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Result")]
    internal class Result : global::ProtoBuf.IExtensible
    {
        private bool _error = false;
        private string _errorText = "";
            /// <summary>
            /// True is written as key 0x08 followed by byte 0x01. False matches the default and is
            /// left out.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(false)]
            public bool Error
            {
                get { return _error; }
                set { _error = value; }
            }
            /// <summary>
            /// Each field is written or skipped by its own default check. Text can therefore arrive
            /// alongside Error false, and Error true can arrive with no text.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"error_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string ErrorText
            {
                get { return _errorText; }
                set { _errorText = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty marker for Request slot 4. Its pair is GetDeviceSettingsResponse in Response slot 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetDeviceSettingsRequest")]
    internal class GetDeviceSettingsRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Settings stays null unless tag 1 is present in the input.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetDeviceSettingsResponse")]
    internal class GetDeviceSettingsResponse : global::ProtoBuf.IExtensible
    {
        private DeviceSettings _settings = null;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public DeviceSettings Settings
            {
                get { return _settings; }
                set { _settings = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Groups one enum, three nested settings messages and three flags. Each nested message is
    /// written only when non-null. Each flag is written only when true, since all three default to
    /// false here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeviceSettings")]
    internal class DeviceSettings : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// DANUBE is the default mode, so it is omitted on write and restored by this initializer
        /// on read.
        /// </summary>
        private DeviceMode _mode = DeviceMode.DANUBE;
        /// <summary>
        /// The nested settings start null rather than as empty instances. A caller that edits them
        /// must create them first, and a read creates them only when their tags appear.
        /// </summary>
        private LoggingSettings _logging = null;
        private RadioSettings _radio = null;
        private AcceleratorSettings _accelerator = null;
        private bool _vibrationEnabled = false;
        private bool _loadbalancingEnabled = false;
        private bool _lightSensorEnabled = false;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(DeviceMode.DANUBE)]
            public DeviceMode Mode
            {
                get { return _mode; }
                set { _mode = value; }
            }
            /// <summary>
            /// Tags 2 to 4 are length-delimited sub-messages with key bytes 0x12, 0x1A and 0x22.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"logging", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public LoggingSettings Logging
            {
                get { return _logging; }
                set { _logging = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"radio", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public RadioSettings Radio
            {
                get { return _radio; }
                set { _radio = value; }
            }
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"accelerator", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public AcceleratorSettings Accelerator
            {
                get { return _accelerator; }
                set { _accelerator = value; }
            }
            /// <summary>
            /// Tags 5 to 7 are bools, and each true value costs two bytes. For example, turning
            /// vibration on writes 0x28 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"vibration_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(false)]
            public bool VibrationEnabled
            {
                get { return _vibrationEnabled; }
                set { _vibrationEnabled = value; }
            }
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"loadbalancing_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(false)]
            public bool LoadbalancingEnabled
            {
                get { return _loadbalancingEnabled; }
                set { _loadbalancingEnabled = value; }
            }
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"light_sensor_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(false)]
            public bool LightSensorEnabled
            {
                get { return _lightSensorEnabled; }
                set { _lightSensorEnabled = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one scalar level and a list of levels. What the integers mean is not defined by this
    /// message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoggingSettings")]
    internal class LoggingSettings : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero is the default, so a minimum level of 0 is omitted. A level of -1 would be written
        /// as a ten-byte varint because of TwosComplement.
        /// </summary>
        private int _minimumLogLevel = (int)0;
        /// <summary>
        /// Readonly with a getter only, so protobuf-net fills this same list on read instead of
        /// replacing it, and callers change it with Add or Clear. Deserializing into an instance
        /// that already has items appends the new ones after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _logLevels = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"minimum_log_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int MinimumLogLevel
            {
                get { return _minimumLogLevel; }
                set { _minimumLogLevel = value; }
            }
            /// <summary>
            /// Not marked packed, so each level is its own entry with key byte 0x10. For example,
            /// [2, 4] writes 0x10 0x02 0x10 0x04. An empty list writes nothing and reads back as
            /// empty, not null.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, Name = @"log_levels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public global::System.Collections.Generic.List<int> LogLevels
            {
                get { return _logLevels; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a list of radio channels and a single Wi-Fi flag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RadioSettings")]
    internal class RadioSettings : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same pattern as LogLevels: one fixed list object that reads add into and callers edit in
        /// place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _radioChannel = new global::System.Collections.Generic.List<int>();
        private bool _wifiEnabled = false;
            /// <summary>
            /// Unpacked repeated int under tag 1. For example, channels [1, 6] encode as 0x08 0x01
            /// 0x08 0x06, and element order is kept on read.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name = @"radio_channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public global::System.Collections.Generic.List<int> RadioChannel
            {
                get { return _radioChannel; }
            }
            /// <summary>
            /// A false value matches the default and is omitted. Only true is written, as 0x10
            /// 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"wifi_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(false)]
            public bool WifiEnabled
            {
                get { return _wifiEnabled; }
                set { _wifiEnabled = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike the other flag groups here, two of these flags default to true.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AcceleratorSettings")]
    internal class AcceleratorSettings : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// These initializers must match the DefaultValue attributes below. StandbyEnabled true is
        /// omitted on write and restored here on read, while false is the value that gets written,
        /// as key 0x08 then 0x00. If this initializer were false while the attribute stayed true, a
        /// true value would be skipped and then read back as false.
        /// </summary>
        private bool _standbyEnabled = true;
        private bool _flipViewEnabled = true;
        private bool _landscapeEnabled = false;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"standby_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(true)]
            public bool StandbyEnabled
            {
                get { return _standbyEnabled; }
                set { _standbyEnabled = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"flip_view_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(true)]
            public bool FlipViewEnabled
            {
                get { return _flipViewEnabled; }
                set { _flipViewEnabled = value; }
            }
            /// <summary>
            /// LandscapeEnabled defaults to false, so only true is written, as 0x18 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"landscape_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(false)]
            public bool LandscapeEnabled
            {
                get { return _landscapeEnabled; }
                set { _landscapeEnabled = value; }
            }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
}
