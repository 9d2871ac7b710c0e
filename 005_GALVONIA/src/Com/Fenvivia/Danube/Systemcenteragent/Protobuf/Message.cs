/*
 * Defines the protobuf-net contracts for request and response messages, mostly paired as a request
 * class and a matching response class, which protobuf-net converts to and from the protobuf wire
 * format. Each class maps properties to numbered fields through ProtoMember tags; those numbers,
 * not the C# names, are what travel on the wire, so both ends must keep them stable. Every
 * response class carries a Result at tag 1 and puts any payload at higher tags. Every class
 * implements IExtensible with a private extension field, so fields this side does not know are
 * kept on read and written back on serialize. DefaultValue attributes match the field
 * initializers, so a member left at its default is not written and reads back as that initializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
  /// <summary>
  /// Response with a Result at tag 1 and the package name at tag 2; ProtoContract Name sets the
  /// message name protobuf-net uses for this type, independently of the C# class name.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetLauncherPackagenameResponse")]
  internal class GetLauncherPackagenameResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null until assigned; a null Result is not written, so a reader that gets no tag 1 sees null
    /// here and must check before using it.
    /// </summary>
    private Result _result = null;
    /// <summary>
    /// Holds wire fields that match no ProtoMember in this class; it stays null until protobuf-net
    /// asks for it through GetExtensionObject with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue must agree: protobuf-net skips a value equal to
    /// DefaultValue on write, and an absent field leaves the initializer in place on read, so ""
    /// round-trips as "". Were they to differ, say initializer "x" with DefaultValue "", a sent ""
    /// would arrive as "x".
    /// </summary>
    private string _package_name = "";
    [ProtoMember(2, IsRequired = false, Name=@"package_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string PackageName
    {
      get { return _package_name; }
      set { _package_name = value; }
    }
      /// <summary>
      /// Explicit IExtensible member called by protobuf-net; Extensible.GetExtensionObject returns
      /// the stored extension and, only when createIfMissing is true, creates it and stores it back
      /// into extensionObject through the ref, so a message with no unknown fields allocates
      /// nothing extra.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries the package name at tag 1, while the response above carries it at tag 2; each message
  /// numbers its own fields, so the two must not be mixed by tag.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SetLauncherPackagenameRequest")]
  internal class SetLauncherPackagenameRequest : global::ProtoBuf.IExtensible
  {
    private string _package_name = "";
    [ProtoMember(1, IsRequired = false, Name=@"package_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string PackageName
    {
      get { return _package_name; }
      set { _package_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
      /// <summary>
      /// Same lazy extension lookup as in every class here, keyed to this instance's own
      /// extensionObject.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result-only response; an instance with a null Result and no extension data serializes to zero
  /// bytes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SetLauncherPackagenameResponse")]
  internal class SetLauncherPackagenameResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    private global::ProtoBuf.IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three independent string fields at tags 1 to 3; any left empty is not sent, so a receiver
  /// cannot tell an empty value from one that was never set.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SetCredentialsRequest")]
  internal class SetCredentialsRequest : global::ProtoBuf.IExtensible
  {
    private string _username = "";
    [ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Username
    {
      get { return _username; }
      set { _username = value; }
    }
    private string _password = "";
    [ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Password
    {
      get { return _password; }
      set { _password = value; }
    }
    private string _old_password_hash = "";
    [ProtoMember(3, IsRequired = false, Name=@"old_password_hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string OldPasswordHash
    {
      get { return _old_password_hash; }
      set { _old_password_hash = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result-only response, laid out like the other bare responses with Result at tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SetCredentialsResponse")]
  internal class SetCredentialsResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    private global::ProtoBuf.IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields of its own, so an instance writes nothing unless extension data was read into it
  /// earlier.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TakeScreenshotRequest")]
  internal class TakeScreenshotRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result-only response; any payload beyond Result would need a new tag starting at 2.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TakeScreenshotResponse")]
  internal class TakeScreenshotResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    private global::ProtoBuf.IExtension extensionObject;

    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single string at tag 1, omitted when empty.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UploadScreenshotsRequest")]
  internal class UploadScreenshotsRequest : global::ProtoBuf.IExtensible
  {
    private string _address = "";
    [ProtoMember(1, IsRequired = false, Name=@"address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Address
    {
      get { return _address; }
      set { _address = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"UploadScreenshotsResponse")]
  internal class UploadScreenshotsResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    /// <summary>
    /// Raw bytes sent as one length-delimited field at tag 2; null is the default, so an unset
    /// array is not written. The property stores and returns the array reference itself, so
    /// changing the array after assigning it changes what will be serialized.
    /// </summary>
    private byte[] _screenshots = null;
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"screenshots", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public byte[] Screenshots
    {
      get { return _screenshots; }
      set { _screenshots = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less request: only the extension slot, so it serializes to zero bytes by itself.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetInstalledKeysRequest")]
  internal class GetInstalledKeysRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"GetInstalledKeysResponse")]
  internal class GetInstalledKeysResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
      /// <summary>
      /// Repeated string field at tag 2. The list is created once and only exposed through a
      /// getter, so protobuf-net fills this same instance on read by adding items, and callers add
      /// to KeyNames instead of replacing it. An empty list writes nothing.
      /// </summary>
      private readonly List<string> _key_names = new List<string>();
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      /// <summary>
      /// No IsRequired or DefaultValue applies to a repeated member; items are written in list
      /// order and come back in wire order.
      /// </summary>
      [ProtoMember(2, Name=@"key_names", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public List<string> KeyNames
      {
          get { return _key_names; }
      }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"UpdateRadioRequest")]
  internal class UpdateRadioRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts at Mode.OSR to match DefaultValue, so a request for OSR sends no mode field at all
    /// and the receiver still ends up with OSR from this initializer.
    /// </summary>
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Mode _mode = Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Mode.OSR;
      /// <summary>
      /// The enum travels as a plain varint of its underlying integer; a negative value would take
      /// ten bytes.
      /// </summary>
      [ProtoMember(1, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Mode.OSR)]
      public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.Mode Mode
      {
          get { return _mode; }
          set { _mode = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result-only response to the mode update.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UpdateRadioResponse")]
  internal class UpdateRadioResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    private global::ProtoBuf.IExtension extensionObject;

    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two strings at tags 1 and 2 and two bools at tags 3 and 4, each omitted when at its default.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ShowScreenRequest")]
  internal class ShowScreenRequest : global::ProtoBuf.IExtensible
  {
    private string _text = "";
    [ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Text
    {
      get { return _text; }
      set { _text = value; }
    }
    private string _header = "";
    [ProtoMember(2, IsRequired = false, Name = @"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Header
    {
      get { return _header; }
      set { _header = value; }
    }
    /// <summary>
    /// false equals DefaultValue and is not written; only true goes on the wire, and a missing
    /// field reads back as false.
    /// </summary>
    private bool _disable_spinner = false;
    [ProtoMember(3, IsRequired = false, Name=@"disable_spinner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(false)]
    public bool DisableSpinner
    {
      get { return _disable_spinner; }
      set { _disable_spinner = value; }
    }
    /// <summary>
    /// Same rule as DisableSpinner: only a true value is sent.
    /// </summary>
    private bool _close_screen = false;
    [ProtoMember(4, IsRequired = false, Name=@"close_screen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(false)]
    public bool CloseScreen
    {
      get { return _close_screen; }
      set { _close_screen = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result-only response.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ShowScreenResponse")]
  internal class ShowScreenResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    private global::ProtoBuf.IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single string at tag 1, omitted when empty, as in UploadScreenshotsRequest.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetInstallStatusRequest")]
  internal class GetInstallStatusRequest : global::ProtoBuf.IExtensible
  {
    private string _address = "";
    [ProtoMember(1, IsRequired = false, Name=@"address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Address
    {
      get { return _address; }
      set { _address = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result-only response.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetInstallStatusResponse")]
  internal class GetInstallStatusResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    private global::ProtoBuf.IExtension extensionObject;

    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less request; serializes to zero bytes without extension data.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetCradleInfoRequest")]
  internal class GetCradleInfoRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds the same five values as SetCradleInfoRequest but each one tag higher (ipv4address at 2
  /// through lan2 at 6) because Result takes tag 1, so copying between the two must go by property,
  /// not by field number.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetCradleInfoResponse")]
  internal class GetCradleInfoResponse : global::ProtoBuf.IExtensible
  {
      private Result _result = null;
      private string _ipv4address = "";
      private string _ipv6address = "";
      /// <summary>
      /// Zero is the default and is not written; TwosComplement encodes the int as a plain varint,
      /// so 3 takes one byte while -1 takes ten.
      /// </summary>
      private int _slot = 0;
      private string _lan1 = "";
      private string _lan2 = "";
      private global::ProtoBuf.IExtension extensionObject;
      [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      [DefaultValue("")]
      [ProtoMember(2, IsRequired = false, Name = @"ipv4address", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Ipv4address
    {
      get { return _ipv4address; }
      set { _ipv4address = value; }
    }
      [DefaultValue("")]
      [ProtoMember(3, IsRequired = false, Name = @"ipv6address", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Ipv6address
    {
      get { return _ipv6address; }
      set { _ipv6address = value; }
    }
      [DefaultValue(0)]
      [ProtoMember(4, IsRequired = false, Name = @"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int Slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
      [DefaultValue("")]
      [ProtoMember(5, IsRequired = false, Name = @"lan1", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Lan1
      {
          get { return _lan1; }
          set { _lan1 = value; }
      }
      [DefaultValue("")]
      [ProtoMember(6, IsRequired = false, Name = @"lan2", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Lan2
      {
          get { return _lan2; }
          set { _lan2 = value; }
      }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same values as GetCradleInfoResponse, numbered from tag 1 since there is no Result here.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SetCradleInfoRequest")]
  internal class SetCradleInfoRequest : global::ProtoBuf.IExtensible
  {
    private string _ipv4address = "";
    [ProtoMember(1, IsRequired = false, Name=@"ipv4address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Ipv4address
    {
      get { return _ipv4address; }
      set { _ipv4address = value; }
    }
    private string _ipv6address = "";
    [ProtoMember(2, IsRequired = false, Name=@"ipv6address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Ipv6address
    {
      get { return _ipv6address; }
      set { _ipv6address = value; }
    }
    /// <summary>
    /// Encoded like Slot in GetCradleInfoResponse: 0 is skipped and a negative number costs ten
    /// bytes.
    /// </summary>
    private int _slot = 0;
    [ProtoMember(3, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int Slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    private string _lan1 = "";
    [ProtoMember(4, IsRequired = false, Name=@"lan1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Lan1
    {
      get { return _lan1; }
      set { _lan1 = value; }
    }
    private string _lan2 = "";
    [ProtoMember(5, IsRequired = false, Name = @"lan2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Lan2
    {
      get { return _lan2; }
      set { _lan2 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result-only response.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SetCradleInfoResponse")]
  internal class SetCradleInfoResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
      private global::ProtoBuf.IExtension extensionObject;
      [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Non-generic message class used as the element type of the kvp lists below; inside this
  /// namespace the name resolves to this class, distinct from the generic
  /// KeyValuePair&lt;TKey,TValue&gt; in System.Collections.Generic, which takes type arguments. Key
  /// and value are plain strings, each omitted when empty.
  /// </summary>
  [Serializable, ProtoContract(Name = @"KeyValuePair")]
  internal class KeyValuePair : global::ProtoBuf.IExtensible
  {
    private string _key = "";
      private string _value = "";
      private global::ProtoBuf.IExtension extensionObject;
      [ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Key
    {
      get { return _key; }
      set { _key = value; }
    }
      [DefaultValue("")]
      [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Value
      {
          get { return _value; }
          set { _value = value; }
      }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"SendGenericRequest")]
  internal class SendGenericRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// String at tag 1, omitted when empty.
    /// </summary>
    private string _activity = "";
    [ProtoMember(1, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string Activity
    {
      get { return _activity; }
      set { _activity = value; }
    }
    /// <summary>
    /// Int at tag 2 as a plain varint; 0 is not written.
    /// </summary>
    private int _what = 0;
    [ProtoMember(2, IsRequired = false, Name=@"what", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int What
    {
      get { return _what; }
      set { _what = value; }
    }
      /// <summary>
      /// Repeated embedded KeyValuePair messages at tag 3, each written as its own length-delimited
      /// entry. Being a list, not a dictionary, it keeps duplicate keys and their order.
      /// </summary>
      private readonly List<KeyValuePair> _kvp = new List<KeyValuePair>();
      [ProtoMember(3, Name=@"kvp", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public List<KeyValuePair> Kvp
      {
          get { return _kvp; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Keeps What at tag 2 and Kvp at tag 3 as in the request, with Result taking tag 1 in place of
  /// activity.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SendGenericResponse")]
  internal class SendGenericResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    /// <summary>
    /// Zero is not written, so a response with What 0 carries only Result and any kvp entries.
    /// </summary>
    private int _what = 0;
      /// <summary>
      /// Read-only list filled in place on deserialize, like the request's Kvp.
      /// </summary>
      private readonly List<KeyValuePair> _kvp = new List<KeyValuePair>();
      private global::ProtoBuf.IExtension extensionObject;
      [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [DefaultValue(null)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      [ProtoMember(2, IsRequired = false, Name = @"what", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(0)]
      public int What
    {
      get { return _what; }
      set { _what = value; }
    }
      [ProtoMember(3, Name=@"kvp", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public List<KeyValuePair> Kvp
      {
          get { return _kvp; }
      }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less request.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetMacAddressesRequest")]
  internal class GetMacAddressesRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Four strings at tags 2 to 5 after Result; each one left empty is not written.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetMacAddressesResponse")]
  internal class GetMacAddressesResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    private string _mac_usbnet = "";
      private string _mac_osr = "";
      private string _mac_wifi = "";
      private string _mac_bluetooth = "";
      private global::ProtoBuf.IExtension extensionObject;
      [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      [DefaultValue("")]
      [ProtoMember(2, IsRequired = false, Name = @"mac_usbnet", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string MacUsbnet
    {
      get { return _mac_usbnet; }
      set { _mac_usbnet = value; }
    }
      [DefaultValue("")]
      [ProtoMember(3, IsRequired = false, Name = @"mac_osr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string MacOsr
    {
      get { return _mac_osr; }
      set { _mac_osr = value; }
    }
      [DefaultValue("")]
      [ProtoMember(4, IsRequired = false, Name = @"mac_wifi", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string MacWifi
    {
      get { return _mac_wifi; }
      set { _mac_wifi = value; }
    }
      [DefaultValue("")]
      [ProtoMember(5, IsRequired = false, Name = @"mac_bluetooth", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string MacBluetooth
      {
          get { return _mac_bluetooth; }
          set { _mac_bluetooth = value; }
      }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less request; an instance writes nothing unless extension data was read into it.
  /// </summary>
  [Serializable, ProtoContract(Name = @"FactoryResetRequest")]
  internal class FactoryResetRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result-only response.
  /// </summary>
  [Serializable, ProtoContract(Name = @"FactoryResetResponse")]
  internal class FactoryResetResponse : global::ProtoBuf.IExtensible
  {
    private Result _result = null;
    private global::ProtoBuf.IExtension extensionObject;

    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result Result
    {
      get { return _result; }
      set { _result = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less request with only the extension slot.
  /// </summary>
  [Serializable, ProtoContract(Name = @"GetCurrentRadioModeRequest")]
  internal class GetCurrentRadioModeRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
