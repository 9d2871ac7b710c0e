/*
 * Declares plain data classes that protobuf-net maps to and from protocol buffer messages through
 * the tag numbers in their ProtoMember attributes; the classes hold fields with getters and
 * setters and contain no logic of their own. Most come as Request and Response pairs, and every
 * response except GetPairedBtDevicesResponse carries a nested Result in tag 1. Some field names
 * recur across messages: conn_id appears in the connect response and in the send and disconnect
 * messages, session_id appears in the session response and both auth requests, and random_a and
 * random_b appear on both sides of the auth messages. Each class also implements IExtensible, so
 * fields with tags it does not declare can be kept when a message is read and written again.
 */
#region Using Directives

using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

#endregion

#pragma warning disable

namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
    #region Messages
    
    #region GetCurrentRadioModeResponse
    /// <summary>
    /// Tag 1 holds a nested Result message and tag 2 the current mode as a varint. A reader that
    /// finds neither tag leaves Result null and CurrentMode at Mode.OSR, so after decoding an
    /// absent mode and an explicit OSR look the same.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetCurrentRadioModeResponse")]
    [global::System.Serializable]
    internal class GetCurrentRadioModeResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until a Result is assigned or read from the wire; while it is null, protobuf-net
        /// writes nothing for tag 1, so callers reading any response should expect null here.
        /// </summary>
        private Result _result = null;
        /// <summary>
        /// DataFormat.Default on a class-typed member makes protobuf-net write it as a
        /// length-delimited sub-message, with key byte (1&lt;&lt;3)|2 = 0x0A, then the encoded
        /// length, then the Result bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// The initializer and the DefaultValue attribute below must name the same value.
        /// protobuf-net skips writing a value equal to DefaultValue, and the reader then keeps
        /// whatever this initializer set; if the two disagreed, an omitted field would decode to a
        /// different mode than was sent.
        /// </summary>
        private Mode _currentMode = Mode.OSR;
        /// <summary>
        /// TwosComplement writes the enum's underlying integer as a plain varint. The key for tag 2
        /// as a varint is (2&lt;&lt;3)|0 = 0x10, so an enum whose numeric value is 1 goes out as
        /// the two bytes 0x10 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Mode.OSR)]
        public Mode CurrentMode
        {
            get { return _currentMode; }
            set { _currentMode = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare. It stays null
        /// until protobuf-net asks for it with createIfMissing set, so a message without unknown
        /// fields allocates nothing here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it can only be reached through an IExtensible reference, not
        /// through the class's own members. Extensible.GetExtensionObject receives the field by
        /// ref, creates and stores the object when it is missing and requested, and otherwise hands
        /// back what is already stored.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region SetDateTimeRequest
    /// <summary>
    /// Two optional fields, a 64-bit Unix timestamp in tag 1 and a timezone string in tag 2. When a
    /// tag is absent on read, the field keeps its initializer: 0 for the timestamp and the empty
    /// string for the code.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SetDateTimeRequest")]
    [global::System.Serializable]
    internal class SetDateTimeRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A timestamp of 0 equals the DefaultValue, so it is not written, and the receiver reads
        /// the same 0 from its own initializer.
        /// </summary>
        private long _unixTimestamp = default(long);
        /// <summary>
        /// TwosComplement on a long gives an ordinary 64-bit varint: 1000 is written after key 0x08
        /// as 0xE8 0x07. Any negative value takes the full ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unix_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long UnixTimestamp
        {
            get { return _unixTimestamp; }
            set { _unixTimestamp = value; }
        }
        /// <summary>
        /// Starts as the empty string, so a reader never sees null when tag 2 is missing. An empty
        /// code matches DefaultValue("") and is omitted on write, so empty and unset cannot be told
        /// apart on the receiving side.
        /// </summary>
        private string _timezoneCode = "";
        /// <summary>
        /// Strings are length-delimited UTF-8: key 0x12 for tag 2, then the byte count, then the
        /// bytes. A three-character ASCII code therefore takes 5 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"timezone_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string TimezoneCode
        {
            get { return _timezoneCode; }
            set { _timezoneCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region SetDateTimeResponse
    
    /// <summary>
    /// Set date and time
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SetDateTimeResponse")]
    [global::System.Serializable]
    internal class SetDateTimeResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The response declares no field besides Result. An empty encoded message is therefore
        /// valid and decodes to an instance whose Result is null.
        /// </summary>
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region GetClassicDeviceInformationRequest
    /// <summary>
    /// Declares no fields, so it encodes to zero bytes unless unknown fields were captured into its
    /// extension object when it was read.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetClassicDeviceInformationRequest")]
    [global::System.Serializable]
    internal class GetClassicDeviceInformationRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region GetClassicDeviceInformationResponse
    /// <summary>
    /// Three optional fields: a nested Result in tag 1, a serial number string in tag 2 and a flag
    /// in tag 3. Each falls back to null, the empty string or false when its tag is missing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetClassicDeviceInformationResponse")]
    [global::System.Serializable]
    internal class GetClassicDeviceInformationResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// An empty serial number is not written, and the reader restores the empty string from
        /// this initializer, so callers can compare the value without a null check unless they set
        /// null themselves.
        /// </summary>
        private string _serialNumber = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        /// <summary>
        /// False matches the default and is omitted on write. True is written as key 0x18 (tag 3 as
        /// a varint) followed by 0x01.
        /// </summary>
        private bool _donEmulated = false;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"don_emulated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool DonEmulated
        {
            get { return _donEmulated; }
            set { _donEmulated = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region GetPairedBtDevicesRequest
    /// <summary>
    /// Like the other empty requests here, it carries no data of its own. Its encoding is zero
    /// bytes apart from any captured unknown fields.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetPairedBtDevicesRequest")]
    [global::System.Serializable]
    internal class GetPairedBtDevicesRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region PairedBtDevice
    /// <summary>
    /// One entry of the list in GetPairedBtDevicesResponse. Both fields are plain strings that are
    /// stored as given, with no format check, and each is left out of the encoding when it is
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PairedBtDevice")]
    [global::System.Serializable]
    internal class PairedBtDevice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 of the entry. Its name matches bt_addr in ConnectBtSppRequest and
        /// DisconnectBtSppRequest, which also use tag 1 in their own messages.
        /// </summary>
        private string _btAddr = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bt_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BtAddr
        {
            get { return _btAddr; }
            set { _btAddr = value; }
        }
        private string _friendlyName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friendly_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string FriendlyName
        {
            get { return _friendlyName; }
            set { _friendlyName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region GetPairedBtDevicesResponse
    /// <summary>
    /// This is the only response in the set without a Result field; its sole content is the
    /// repeated tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetPairedBtDevicesResponse")]
    [global::System.Serializable]
    internal class GetPairedBtDevicesResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and created up front, so the getter never returns null and the
        /// property needs no setter. protobuf-net adds decoded entries into this existing list
        /// rather than replacing it, so reading into a reused instance appends to entries already
        /// present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PairedBtDevice> _btDevice = new global::System.Collections.Generic.List<PairedBtDevice>();
        /// <summary>
        /// A repeated field with no IsRequired or DefaultValue. Each PairedBtDevice is written as
        /// its own length-delimited tag 1 record, so three devices produce three entries that each
        /// start with key 0x0A, in list order. An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"bt_device", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PairedBtDevice> BtDevice
        {
            // Callers change the contents through the returned list itself, because the field
            // reference can never be swapped out.
            get { return _btDevice; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region ConnectBtSppRequest
    /// <summary>
    /// A single optional string in tag 1. An empty address is omitted, so the receiver reads the
    /// empty string.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ConnectBtSppRequest")]
    [global::System.Serializable]
    internal class ConnectBtSppRequest : global::ProtoBuf.IExtensible
    {
        private string _btAddr = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bt_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BtAddr
        {
            get { return _btAddr; }
            set { _btAddr = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region ConnectBtSppResponse
    /// <summary>
    /// Returns a Result and an unsigned connection id. The same conn_id name appears in the send
    /// and disconnect messages.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ConnectBtSppResponse")]
    [global::System.Serializable]
    internal class ConnectBtSppResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// A conn id of 0 equals DefaultValue and is omitted, so a returned 0 and a missing field
        /// decode alike.
        /// </summary>
        private uint _connId = default(uint);
        /// <summary>
        /// A uint with TwosComplement is written as a plain varint: 300 goes out after key 0x10 as
        /// 0xAC 0x02, which is 0x2C with its continuation bit set, then 300 &gt;&gt; 7 = 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"conn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ConnId
        {
            get { return _connId; }
            set { _connId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region SendBtSppDataRequest
    /// <summary>
    /// Carries a byte payload in tag 1 and the connection id in tag 2. Neither is checked here, so
    /// an empty request with no payload and conn id 0 is still a valid message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SendBtSppDataRequest")]
    [global::System.Serializable]
    internal class SendBtSppDataRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null by default and not written while null. The setter stores the caller's array
        /// reference without copying it, so changing that array before serializing changes what
        /// gets sent.
        /// </summary>
        private byte[] _cmds = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] Cmds
        {
            get { return _cmds; }
            set { _cmds = value; }
        }
        /// <summary>
        /// Here conn_id is tag 2, as in ConnectBtSppResponse, but the tag numbers are local to each
        /// message.
        /// </summary>
        private uint _connId = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"conn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ConnId
        {
            get { return _connId; }
            set { _connId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region SendBtSppDataResponse
    /// <summary>
    /// Result, a response byte payload and conn_id. conn_id sits at tag 3 in this message but at
    /// tag 2 in the matching request, so code that moves values between messages must do it through
    /// the properties and not by tag number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SendBtSppDataResponse")]
    [global::System.Serializable]
    internal class SendBtSppDataResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Null when the tag is absent, so a reader must test for null before taking Length. A
        /// non-null array is written as key 0x12, its length and then its raw bytes.
        /// </summary>
        private byte[] _response = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] Response
        {
            get { return _response; }
            set { _response = value; }
        }
        /// <summary>
        /// Follows the same varint rule as the other conn_id fields: 0 is omitted and any other
        /// value is written after key 0x18.
        /// </summary>
        private uint _connId = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"conn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ConnId
        {
            get { return _connId; }
            set { _connId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region DisconnectBtSppRequest
    /// <summary>
    /// Carries both the address string in tag 1 and the connection id in tag 2. Both are optional,
    /// so a request may hold either, both or neither.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DisconnectBtSppRequest")]
    [global::System.Serializable]
    internal class DisconnectBtSppRequest : global::ProtoBuf.IExtensible
    {
        private string _btAddr = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bt_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BtAddr
        {
            get { return _btAddr; }
            set { _btAddr = value; }
        }
        /// <summary>
        /// Zero is not written. A request that only sets BtAddr therefore encodes nothing for tag
        /// 2.
        /// </summary>
        private uint _connId = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"conn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ConnId
        {
            get { return _connId; }
            set { _connId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region DisconnectBtSppResponse
    /// <summary>
    /// Echoes a conn_id in tag 2 next to the Result, with the same rule: 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DisconnectBtSppResponse")]
    [global::System.Serializable]
    internal class DisconnectBtSppResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private uint _connId = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"conn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ConnId
        {
            get { return _connId; }
            set { _connId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region StopAppRequest
    /// <summary>
    /// One optional string in tag 1. An empty package name is not written, and the receiver reads
    /// the empty string.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StopAppRequest")]
    [global::System.Serializable]
    internal class StopAppRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The string is stored exactly as assigned, with no trimming or checks.
        /// </summary>
        private string _packageName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"package_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string PackageName
        {
            get { return _packageName; }
            set { _packageName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region StopAppResponse
    /// <summary>
    /// Carries only the Result, which may be null after decoding.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StopAppResponse")]
    [global::System.Serializable]
    internal class StopAppResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region RebootHandheldRequest
    /// <summary>
    /// Has no fields. A serialized instance is zero bytes long unless unknown fields were kept in
    /// its extension object.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RebootHandheldRequest")]
    [global::System.Serializable]
    internal class RebootHandheldRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region RebootHandheldResponse
    /// <summary>
    /// A Result is the only content. An empty message decodes with Result null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RebootHandheldResponse")]
    [global::System.Serializable]
    internal class RebootHandheldResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region GetApiLevelRequest
    /// <summary>
    /// An empty request, encoded like the other field-less messages.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetApiLevelRequest")]
    [global::System.Serializable]
    internal class GetApiLevelRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region GetApiLevelResponse
    /// <summary>
    /// Result in tag 1 and a signed 32-bit level in tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetApiLevelResponse")]
    [global::System.Serializable]
    internal class GetApiLevelResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// protobuf-net writes a signed int with TwosComplement as a varint sign-extended to 64
        /// bits, so a negative level costs ten bytes while 33 takes one byte, 0x21, after key 0x10.
        /// A level of 0 is omitted.
        /// </summary>
        private int _apiLevel = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"api_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ApiLevel
        {
            get { return _apiLevel; }
            set { _apiLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region SetCommModeResponse
    /// <summary>
    /// Declared ahead of its request. The order of classes in the file has no effect on how either
    /// one is encoded.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SetCommModeResponse")]
    [global::System.Serializable]
    internal class SetCommModeResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region SetCommModeRequest
    /// <summary>
    /// A single enum field in tag 1 that selects a CommMode.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SetCommModeRequest")]
    [global::System.Serializable]
    internal class SetCommModeRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Defaults to CommMode.NONE, matching DefaultValue, so a request built with NONE encodes
        /// to an empty message and the receiver gets NONE back from its own initializer.
        /// </summary>
        private CommMode _mode = CommMode.NONE;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CommMode.NONE)]
        public CommMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region SetMaxEmulationCodepageRequest
    /// <summary>
    /// One optional string in tag 1. An empty string is omitted, just like an unset one.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SetMaxEmulationCodepageRequest")]
    [global::System.Serializable]
    internal class SetMaxEmulationCodepageRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The text is passed as given; nothing here checks it against a list of allowed values.
        /// </summary>
        private string _codepage = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"codepage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Codepage
        {
            get { return _codepage; }
            set { _codepage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region SetMaxEmulationCodepageResponse
    /// <summary>
    /// Only a Result, which may be null when the sender left it out.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SetMaxEmulationCodepageResponse")]
    [global::System.Serializable]
    internal class SetMaxEmulationCodepageResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region StartMsrSessionRequest
    /// <summary>
    /// Three optional fields: two signed ints in tags 1 and 3 and a flag in tag 2. Each zero or
    /// false value is left out of the encoding and restored by the initializers on read.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StartMsrSessionRequest")]
    [global::System.Serializable]
    internal class StartMsrSessionRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A signed int written as a varint. A value of 0 is omitted, and a negative value takes
        /// ten bytes because of sign extension to 64 bits.
        /// </summary>
        private int _sessionStartTime = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SessionStartTime
        {
            get { return _sessionStartTime; }
            set { _sessionStartTime = value; }
        }
        /// <summary>
        /// True is written as key 0x10 followed by 0x01, and false is not written at all.
        /// </summary>
        private bool _encrypted = false;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"encrypted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool Encrypted
        {
            get { return _encrypted; }
            set { _encrypted = value; }
        }
        /// <summary>
        /// Tag 3 as a varint has key 0x18, so a value of 30 encodes as 0x18 0x1E, and 0 encodes as
        /// nothing.
        /// </summary>
        private int _timeout = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region StartMsrSessionResponse
    /// <summary>
    /// Returns a Result and a signed session id. The same session_id name, at tag 1, appears in
    /// StartMsrAuthRequest and StartHostAuthRequest.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StartMsrSessionResponse")]
    [global::System.Serializable]
    internal class StartMsrSessionResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// A session id of 0 equals the default, so it is not written and reads back as 0 from the
        /// initializer.
        /// </summary>
        private int _sessionId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region StartMsrAuthRequest
    /// <summary>
    /// A session id in tag 1 and a byte array in tag 2. The array reference is stored as given, and
    /// it is not written while it is null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StartMsrAuthRequest")]
    [global::System.Serializable]
    internal class StartMsrAuthRequest : global::ProtoBuf.IExtensible
    {
        private int _sessionId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        /// <summary>
        /// random_a is tag 2 here but tag 3 in StartMsrAuthResponse, so copying it between the two
        /// messages must go through the properties.
        /// </summary>
        private byte[] _randomA = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"random_a", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] RandomA
        {
            get { return _randomA; }
            set { _randomA = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region StartMsrAuthResponse
    /// <summary>
    /// The largest response: a Result plus four optional byte arrays in tags 2 to 5. Each one stays
    /// null when its tag is missing, so a reader should check each for null on its own.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StartMsrAuthResponse")]
    [global::System.Serializable]
    internal class StartMsrAuthResponse : global::ProtoBuf.IExtensible
    {
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Length-delimited with key 0x12 and written only when non-null. The bytes are kept
        /// exactly as received.
        /// </summary>
        private byte[] _snrHht = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"snr_hht", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] SnrHht
        {
            get { return _snrHht; }
            set { _snrHht = value; }
        }
        /// <summary>
        /// Key 0x1A for tag 3. Its name matches tag 2 of StartMsrAuthRequest.
        /// </summary>
        private byte[] _randomA = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"random_a", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] RandomA
        {
            get { return _randomA; }
            set { _randomA = value; }
        }
        /// <summary>
        /// Key 0x22 for tag 4. random_b appears again at tag 2 of StartHostAuthRequest.
        /// </summary>
        private byte[] _randomB = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"random_b", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] RandomB
        {
            get { return _randomB; }
            set { _randomB = value; }
        }
        /// <summary>
        /// Key 0x2A for tag 5. Like the other arrays here, it stays null when absent and is neither
        /// copied nor checked.
        /// </summary>
        private byte[] _hashHht = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hash_hht", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] HashHht
        {
            get { return _hashHht; }
            set { _hashHht = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region StartHostAuthRequest
    /// <summary>
    /// A session id in tag 1 and two byte arrays in tags 2 and 3. Any of the three may be missing
    /// on the wire, leaving 0 or null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StartHostAuthRequest")]
    [global::System.Serializable]
    internal class StartHostAuthRequest : global::ProtoBuf.IExtensible
    {
        private int _sessionId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        /// <summary>
        /// Null until set and omitted while null. Written after key 0x12 with a length prefix, so a
        /// 16-byte array takes 18 bytes in total.
        /// </summary>
        private byte[] _randomB = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"random_b", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] RandomB
        {
            get { return _randomB; }
            set { _randomB = value; }
        }
        /// <summary>
        /// Key 0x1A for tag 3. The setter keeps the caller's array reference, so the array should
        /// not be changed until serialization has finished.
        /// </summary>
        private byte[] _hashHost = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hash_host", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] HashHost
        {
            get { return _hashHost; }
            set { _hashHost = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #region StartHostAuthResponse
    /// <summary>
    /// Only a Result comes back, in tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StartHostAuthResponse")]
    [global::System.Serializable]
    internal class StartHostAuthResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null when the sender wrote no Result, as in every other response here that has this
        /// field.
        /// </summary>
        private Result _result = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
    #endregion
    
    
    #region Services
    
    #endregion
    
}
#pragma warning restore
