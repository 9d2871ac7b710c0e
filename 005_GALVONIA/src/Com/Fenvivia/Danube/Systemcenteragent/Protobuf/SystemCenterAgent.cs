/*
 * Defines the protobuf-net message types exchanged with a system center agent. They cover reading
 * and writing network settings and device settings, listing apps, fetching per-app key/value
 * settings, and requesting a file by path. Requests and responses wrap nested settings messages,
 * so GetDeviceSettingsResponse and SetDeviceSettingsRequest carry the same DeviceSettings tree,
 * and the two network messages share one layout. Every type stores wire fields it does not declare
 * in a lazily created extension object, so those fields survive being read and written back. A
 * scalar field whose value equals its DefaultValue is skipped on write, and the field initializer
 * supplies that same value on read, so the two must stay equal.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf.Meta;

namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
  /// <summary>
  /// An empty request with no declared fields. A fresh instance serializes to zero bytes; it writes
  /// more only if unknown fields were captured into its extension object by an earlier read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetNetworkSettingsRequest")]
  internal class GetNetworkSettingsRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds wire fields whose numbers this class does not declare. It stays null until
    /// protobuf-net reads such a field or asks for it with createIfMissing true. Anything stored
    /// here is written back out the next time the object is serialized, which is what lets unknown
    /// data pass through unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public GetNetworkSettingsRequest() {}
    /// <summary>
    /// protobuf-net calls this explicit interface member while reading and writing.
    /// Extensible.GetExtensionObject takes the field by ref so it can create and store the buffer
    /// on first need. When createIfMissing is false and nothing was captured, it returns null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries the cradle NetworkSettings under field 1 and a service IP string under field 2.
  /// SetNetworkSettingsRequest declares the same numbers and types, so bytes written from one of
  /// these classes parse as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetNetworkSettingsResponse")]
  internal class GetNetworkSettingsResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public GetNetworkSettingsResponse() {}
    
    /// <summary>
    /// Starts null, and null is not written. After a read it is still null if the sender left out
    /// field 1, so callers must check it before touching its members.
    /// </summary>
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.NetworkSettings _cradleNetworkSettings = null;
    /// <summary>
    /// With DataFormat.Default, a message-typed member goes on the wire as a length-delimited
    /// nested message under field number 1. The DefaultValue of null matches the initializer, so an
    /// unset value adds no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cradle_network_settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.NetworkSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.NetworkSettings CradleNetworkSettings
    {
      get { return _cradleNetworkSettings; }
      set { _cradleNetworkSettings = value; }
    }
    /// <summary>
    /// Initialized to the empty string to match DefaultValue. An empty value is not written, and a
    /// reader that sees no field 2 keeps the empty string rather than null. A null assigned here is
    /// also skipped on write, so it comes back as the empty string after a round trip.
    /// </summary>
    private string _systemCenterServiceIp = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"system_center_service_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SystemCenterServiceIp
    {
      get { return _systemCenterServiceIp; }
      set { _systemCenterServiceIp = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Settings for one interface: an IP version selector followed by three address strings held as
  /// plain text. Nothing here parses or checks the address format, so any string, including an
  /// empty one, is stored and sent as given.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NetworkSettings")]
  internal class NetworkSettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public NetworkSettings() {}
    
    /// <summary>
    /// Defaults to IPv6 both here and in DefaultValue, so IPv6 never appears on the wire. A sender
    /// that sets IPv6 explicitly and one that leaves the field alone produce the same bytes, and
    /// the reader sees IPv6 either way.
    /// </summary>
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.IPVersion _ipVersion = global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.IPVersion.IPv6;
    /// <summary>
    /// TwosComplement writes the enum's numeric value as an ordinary varint rather than a
    /// zigzag-encoded one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ip_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.IPVersion.IPv6)]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.IPVersion IpVersion
    {
      get { return _ipVersion; }
      set { _ipVersion = value; }
    }
    /// <summary>
    /// The three address strings share the empty-string default. For example, an instance with only
    /// Ipv4Address set writes field 2 alone, plus field 1 only if IpVersion differs from IPv6.
    /// </summary>
    private string _ipv4Address = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ipv4_address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Ipv4Address
    {
      get { return _ipv4Address; }
      set { _ipv4Address = value; }
    }
    private string _subnetMask = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"subnet_mask", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SubnetMask
    {
      get { return _subnetMask; }
      set { _subnetMask = value; }
    }
    private string _defaultGateway = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"default_gateway", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DefaultGateway
    {
      get { return _defaultGateway; }
      set { _defaultGateway = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same field layout as GetNetworkSettingsResponse. A caller can read the current settings,
  /// change members of CradleNetworkSettings and send them back here. If the same NetworkSettings
  /// instance is reused, any unknown nested fields travel with it in its extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetNetworkSettingsRequest")]
  internal class SetNetworkSettingsRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public SetNetworkSettingsRequest() {}
    
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.NetworkSettings _cradleNetworkSettings = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cradle_network_settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.NetworkSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.NetworkSettings CradleNetworkSettings
    {
      get { return _cradleNetworkSettings; }
      set { _cradleNetworkSettings = value; }
    }
    private string _systemCenterServiceIp = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"system_center_service_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SystemCenterServiceIp
    {
      get { return _systemCenterServiceIp; }
      set { _systemCenterServiceIp = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The reply's only field is a Result message. Result defaults to null and null is not written,
  /// so a reply with no result serializes to an empty message and reads back with Result null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetNetworkSettingsResponse")]
  internal class SetNetworkSettingsResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public SetNetworkSettingsResponse() {}
    
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result _result = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries no declared fields, like GetNetworkSettingsRequest, and serializes to zero bytes when
  /// freshly constructed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetDeviceSettingsRequest")]
  internal class GetDeviceSettingsRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public GetDeviceSettingsRequest() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a single DeviceSettings under field 1. SetDeviceSettingsRequest uses the identical
  /// layout, so one DeviceSettings tree can be read from here, edited and sent through that
  /// request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetDeviceSettingsResponse")]
  internal class GetDeviceSettingsResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public GetDeviceSettingsResponse() {}
    
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceSettings _settings = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceSettings Settings
    {
      get { return _settings; }
      set { _settings = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetDeviceSettingsRequest")]
  internal class SetDeviceSettingsRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public SetDeviceSettingsRequest() {}
    
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceSettings _settings = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceSettings Settings
    {
      get { return _settings; }
      set { _settings = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its field layout matches SetNetworkSettingsResponse, so the two replies cannot be told apart
  /// from their bytes alone. The receiver has to know which request it sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetDeviceSettingsResponse")]
  internal class SetDeviceSettingsResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public SetDeviceSettingsResponse() {}
    
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result _result = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Groups device configuration: an enum mode at field 1, five nested settings messages at fields
  /// 2 through 6, and a flag at field 7. Each nested message starts null, so a partly filled
  /// instance writes only the groups that were assigned. A reader must null-check every group
  /// before use.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeviceSettings")]
  internal class DeviceSettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public DeviceSettings() {}
    
    /// <summary>
    /// The default member here is the same one named in DefaultValue, so that mode is never
    /// written. An absent field 1 reads back as the same member.
    /// </summary>
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceMode _mode = global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceMode.DANUBE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceMode.DANUBE)]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DeviceMode Mode
    {
      get { return _mode; }
      set { _mode = value; }
    }
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.LoggingSettings _logging = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"logging", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.LoggingSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.LoggingSettings Logging
    {
      get { return _logging; }
      set { _logging = value; }
    }
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RadioSettings _radio = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"radio", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RadioSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RadioSettings Radio
    {
      get { return _radio; }
      set { _radio = value; }
    }
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AcceleratorSettings _accelerator = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"accelerator", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AcceleratorSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AcceleratorSettings Accelerator
    {
      get { return _accelerator; }
      set { _accelerator = value; }
    }
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DisplaySettings _display = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"display", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DisplaySettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DisplaySettings Display
    {
      get { return _display; }
      set { _display = value; }
    }
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.VolumeVibrationSettings _volumeVibration = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"volume_vibration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.VolumeVibrationSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.VolumeVibrationSettings VolumeVibration
    {
      get { return _volumeVibration; }
      set { _volumeVibration = value; }
    }
    /// <summary>
    /// Defaults to false and is written only when true. DataFormat.Default puts a bool on the wire
    /// as a varint 0 or 1, so true costs two bytes: the tag byte 56 for field 7 plus the value 1.
    /// </summary>
    private bool _sideButtonsSwitched = false;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"side_buttons_switched", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool SideButtonsSwitched
    {
      get { return _sideButtonsSwitched; }
      set { _sideButtonsSwitched = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a minimum level and a list of levels, both plain ints. The code attaches no range or
  /// meaning to these numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoggingSettings")]
  internal class LoggingSettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public LoggingSettings() {}
    
    /// <summary>
    /// Zero is the default and is not written. A negative level is still accepted; with
    /// TwosComplement encoding it takes ten varint bytes, so -1 costs eleven bytes with its tag.
    /// </summary>
    private int _minimumLogLevel = (int)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"minimum_log_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int MinimumLogLevel
    {
      get { return _minimumLogLevel; }
      set { _minimumLogLevel = value; }
    }
    /// <summary>
    /// The list is readonly and exposed through a getter only. protobuf-net fills it by reading the
    /// property and adding each element, and callers fill it the same way with Add. Deserializing
    /// into a fresh instance starts from an empty list; merging into an existing instance appends
    /// to whatever is already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _logLevels = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// IsPacked is not set, so each element is written under its own field-2 tag. The list 3, 5
    /// becomes four bytes: 16, 3, 16, 5. An empty list writes nothing, which is why no DefaultValue
    /// is needed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"log_levels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> LogLevels
    {
      get { return _logLevels; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a repeated channel list, a wifi on/off flag, a nested WifiSettings message and a region
  /// enum. The flag and the nested message are independent fields; nothing here ties WifiEnabled to
  /// whether Wifi is null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RadioSettings")]
  internal class RadioSettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public RadioSettings() {}
    
    /// <summary>
    /// Order and duplicates are kept exactly as written. For example, reading the channels 1, 1, 6
    /// yields a list of three entries. Like LogLevels, a merge appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _radioChannel = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"radio_channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> RadioChannel
    {
      get { return _radioChannel; }
    }
  
    private bool _wifiEnabled = false;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wifi_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool WifiEnabled
    {
      get { return _wifiEnabled; }
      set { _wifiEnabled = value; }
    }
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.WifiSettings _wifi = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wifi", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.WifiSettings))]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.WifiSettings Wifi
    {
      get { return _wifi; }
      set { _wifi = value; }
    }
    /// <summary>
    /// The default member matches DefaultValue, so that region is never written, and a message
    /// without field 4 reads back as that same member.
    /// </summary>
    private global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RadioRegion _radioRegion = global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RadioRegion.REGIONUS;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"radio_region", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RadioRegion.REGIONUS)]
    public global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RadioRegion RadioRegion
    {
      get { return _radioRegion; }
      set { _radioRegion = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so every field a sender puts inside it lands in the extension object. A
  /// WifiSettings instance read from one message and assigned into another carries those bytes
  /// along unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WifiSettings")]
  internal class WifiSettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public WifiSettings() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Binds field numbers 1 and 3 only. A value arriving under number 2 is not mapped to a property
  /// and is kept in the extension object instead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AcceleratorSettings")]
  internal class AcceleratorSettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public AcceleratorSettings() {}
    
    /// <summary>
    /// Defaults to true, so only false is written. Setting true produces no bytes for field 1, and
    /// the reader's initializer restores true.
    /// </summary>
    private bool _standbyEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"standby_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool StandbyEnabled
    {
      get { return _standbyEnabled; }
      set { _standbyEnabled = value; }
    }
    private bool _landscapeEnabled = (bool)false;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"landscape_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)false)]
    public bool LandscapeEnabled
    {
      get { return _landscapeEnabled; }
      set { _landscapeEnabled = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds two volume ints at fields 1 and 2 and seven flags at fields 3 to 9, every flag
  /// defaulting to true. A freshly constructed instance therefore serializes to zero bytes, and
  /// only values that differ from these defaults take space.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VolumeVibrationSettings")]
  internal class VolumeVibrationSettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public VolumeVibrationSettings() {}
    
    /// <summary>
    /// The initializer and DefaultValue must agree, because a value equal to DefaultValue is
    /// skipped on write and the reader falls back to the initializer. With both at 50, setting 50
    /// round-trips as 50. If only the initializer were changed to 60, a sender's 50 would be
    /// skipped and arrive as 60. No range check is done, so 150 or -5 is stored and sent as given.
    /// </summary>
    private int _mediaVolume = (int)50;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"media_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)50)]
    public int MediaVolume
    {
      get { return _mediaVolume; }
      set { _mediaVolume = value; }
    }
    private int _notificationVolume = (int)50;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notification_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)50)]
    public int NotificationVolume
    {
      get { return _notificationVolume; }
      set { _notificationVolume = value; }
    }
    /// <summary>
    /// Like the other six flags, it is written only when set to false. Turning every flag off adds
    /// seven two-byte entries, tags 24 through 72, each followed by the value 0.
    /// </summary>
    private bool _cradleSoundEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cradle_sound_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool CradleSoundEnabled
    {
      get { return _cradleSoundEnabled; }
      set { _cradleSoundEnabled = value; }
    }
    private bool _touchVibrationEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"touch_vibration_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool TouchVibrationEnabled
    {
      get { return _touchVibrationEnabled; }
      set { _touchVibrationEnabled = value; }
    }
    private bool _touchSoundEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"touch_sound_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool TouchSoundEnabled
    {
      get { return _touchSoundEnabled; }
      set { _touchSoundEnabled = value; }
    }
    private bool _notificationVibrationEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"notification_vibration_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool NotificationVibrationEnabled
    {
      get { return _notificationVibrationEnabled; }
      set { _notificationVibrationEnabled = value; }
    }
    private bool _notificationSoundEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"notification_sound_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool NotificationSoundEnabled
    {
      get { return _notificationSoundEnabled; }
      set { _notificationSoundEnabled = value; }
    }
    private bool _errorVibrationEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"error_vibration_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool ErrorVibrationEnabled
    {
      get { return _errorVibrationEnabled; }
      set { _errorVibrationEnabled = value; }
    }
    private bool _errorSoundEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"error_sound_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool ErrorSoundEnabled
    {
      get { return _errorSoundEnabled; }
      set { _errorSoundEnabled = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a brightness-control flag, two manual brightness levels and two timer values. All are
  /// plain ints or bools, with no units or bounds enforced here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DisplaySettings")]
  internal class DisplaySettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public DisplaySettings() {}
    
    private bool _automaticBrightnessControlEnabled = (bool)true;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"automatic_brightness_control_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool AutomaticBrightnessControlEnabled
    {
      get { return _automaticBrightnessControlEnabled; }
      set { _automaticBrightnessControlEnabled = value; }
    }
    /// <summary>
    /// Each int default (40, 95, 30 and 120) appears both as the initializer and as DefaultValue.
    /// Setting ManualBrightnessIndoor to 40 writes nothing, while 41 writes the field-2 tag 16 and
    /// one varint byte.
    /// </summary>
    private int _manualBrightnessIndoor = (int)40;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"manual_brightness_indoor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)40)]
    public int ManualBrightnessIndoor
    {
      get { return _manualBrightnessIndoor; }
      set { _manualBrightnessIndoor = value; }
    }
    private int _manualBrightnessOutdoor = (int)95;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"manual_brightness_outdoor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)95)]
    public int ManualBrightnessOutdoor
    {
      get { return _manualBrightnessOutdoor; }
      set { _manualBrightnessOutdoor = value; }
    }
    /// <summary>
    /// Varints carry seven bits per byte, so values up to 127 take one byte and larger ones more.
    /// For example, 200 is encoded as 0xC8 0x01.
    /// </summary>
    private int _screenTimer = (int)30;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"screen_timer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)30)]
    public int ScreenTimer
    {
      get { return _screenTimer; }
      set { _screenTimer = value; }
    }
    /// <summary>
    /// No ordering between ScreenTimer and SleepTimer is checked, so either value may be the larger
    /// one.
    /// </summary>
    private int _sleepTimer = (int)120;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sleep_timer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)120)]
    public int SleepTimer
    {
      get { return _sleepTimer; }
      set { _sleepTimer = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries no declared fields and serializes to zero bytes when freshly constructed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAppsRequest")]
  internal class GetAppsRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public GetAppsRequest() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAppsResponse")]
  internal class GetAppsResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public GetAppsResponse() {}
    
    /// <summary>
    /// Each AppInfo is written as its own length-delimited entry under field 1, in list order. An
    /// empty list writes nothing, and a reader gets an empty list rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppInfo> _appInfo = new global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"app_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppInfo> AppInfo
    {
      get { return _appInfo; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a name, a version string and a running flag. The version is free text that nothing here
  /// parses or compares.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppInfo")]
  internal class AppInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public AppInfo() {}
    
    private string _appName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"app_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppName
    {
      get { return _appName; }
      set { _appName = value; }
    }
    private string _appVersion = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"app_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppVersion
    {
      get { return _appVersion; }
      set { _appVersion = value; }
    }
    private bool _running = false;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"running", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool Running
    {
      get { return _running; }
      set { _running = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAppSettingsRequest")]
  internal class GetAppSettingsRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public GetAppSettingsRequest() {}
    
    /// <summary>
    /// The initializer and DefaultValue are both the string all, so a request left unchanged and
    /// one set explicitly to all produce the same empty bytes. Setting the empty string writes
    /// field 1 with length 0, and the reader then sees the empty string rather than all.
    /// </summary>
    private string _name = "all";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("all")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAppSettingsResponse")]
  internal class GetAppSettingsResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public GetAppSettingsResponse() {}
    
    /// <summary>
    /// Holds one AppSettings entry per returned name, in the order received; merging into an
    /// existing response appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppSettings> _settings = new global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppSettings>();
    [global::ProtoBuf.ProtoMember(1, Name=@"settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppSettings> Settings
    {
      get { return _settings; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Groups one app's name with its list of key/value pairs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppSettings")]
  internal class AppSettings : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public AppSettings() {}
    
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Pairs stay in sender order, and duplicate keys are kept as separate entries. Nothing here
    /// deduplicates them, so code that builds a lookup from this list must decide which duplicate
    /// wins.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppSetting> _setting = new global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppSetting>();
    [global::ProtoBuf.ProtoMember(2, Name=@"setting", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Com.Fenvivia.Danube.Systemcenteragent.Protobuf.AppSetting> Setting
    {
      get { return _setting; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Key and value are both strings, so any typed value travels as text and must be converted by
  /// whoever reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppSetting")]
  internal class AppSetting : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public AppSetting() {}
    
    private string _key = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Key
    {
      get { return _key; }
      set { _key = value; }
    }
    private string _value = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Value
    {
      get { return _value; }
      set { _value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetrieveFileRequest")]
  internal class RetrieveFileRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public RetrieveFileRequest() {}
    
    /// <summary>
    /// The path is sent as given, with no normalization or checking here. An empty path is not
    /// written at all, so the receiver finds field 1 absent and reads the empty string.
    /// </summary>
    private string _filePath = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"file_path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string FilePath
    {
      get { return _filePath; }
      set { _filePath = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
