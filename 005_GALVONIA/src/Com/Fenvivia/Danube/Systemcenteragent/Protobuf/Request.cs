/*
 * Defines a protobuf-net message that wraps many device-management operations, each held as an
 * optional embedded sub-message under its own field number. Serializing a Request writes only the
 * sub-messages that are non-null, each as a length-prefixed field tagged with its number.
 * Deserializing fills only the properties whose numbers appear in the input and leaves the others
 * null. Nothing in the class stops more than one property from being set at once, so a caller that
 * wants a single operation per message must ensure that itself, and readers must test for
 * non-null. Field numbers the class does not declare are kept in a lazily created extension
 * object, so they survive a read-then-write round trip.
 */
namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf {
  
  /// <summary>
  /// The contract name feeds schema and type naming in protobuf-net, while the wire format carries
  /// only field numbers. Renaming the class or any property therefore leaves encoded bytes
  /// compatible, but changing a ProtoMember number does not. The Serializable flag is separate and
  /// only concerns .NET's own serialization, which would also capture the extension field at the
  /// bottom of the class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  internal class Request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each backing field starts null, which marks the operation as absent and matches the
    /// DefaultValue of null on the property. An untouched instance therefore encodes to zero bytes
    /// of its own, apart from any retained extension data.
    /// </summary>
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetDeviceInfoRequest _get_device_info_request = null;
    /// <summary>
    /// Field 1 uses wire type 2 (length-delimited), because DataFormat.Default on a class type
    /// means an embedded message. Its key byte is (1 &lt;&lt; 3) | 2 = 10, or 0x0A, so a set but
    /// empty sub-message encodes as 0A 00. IsRequired = false means a message without this field
    /// still deserializes without error.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"get_device_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetDeviceInfoRequest GetDeviceInfoRequest
    {
      // Returns whatever the last deserialization or setter stored. If field 1 occurs more than
      // once in the input, protobuf merge rules fold the later occurrences into the same instance
      // rather than replacing it.
      get { return _get_device_info_request; }
      // Assigning null removes the field from the next encoding. Assigning an instance, even one
      // with no fields set, makes the field appear on the wire with a length prefix of zero or
      // more.
      set { _get_device_info_request = value; }
    }
    /// <summary>
    /// Numbers 2 through 9 are not declared here. If an incoming message carries any of them,
    /// protobuf-net has no member to put it in and stores it in extensionObject instead.
    /// </summary>
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.InstallFirmwareRequest _install_firmware_request = null;
    /// <summary>
    /// The key for field 10 is (10 &lt;&lt; 3) | 2 = 82, or 0x52. Any number up to 15 keeps a
    /// one-byte key, since (15 &lt;&lt; 3) | 2 = 122 stays below 128.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"install_firmware_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.InstallFirmwareRequest InstallFirmwareRequest
    {
      get { return _install_firmware_request; }
      set { _install_firmware_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SendFileRequest _send_file_request = null;
    /// <summary>
    /// Field 11 is the last field in this class with a one-byte key, 0x5A, from (11 &lt;&lt; 3) | 2
    /// = 90. Every later field here uses a two-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"send_file_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SendFileRequest SendFileRequest
    {
      get { return _send_file_request; }
      set { _send_file_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetEmulationMenuCardRequest _set_emulation_menu_card_request = null;
    /// <summary>
    /// From field 16 upward the key needs two varint bytes. For field 19, (19 &lt;&lt; 3) | 2 = 154
    /// exceeds 127, so it is written as 0x9A (low seven bits 26 with the continuation bit set)
    /// followed by 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"set_emulation_menu_card_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetEmulationMenuCardRequest SetEmulationMenuCardRequest
    {
      get { return _set_emulation_menu_card_request; }
      set { _set_emulation_menu_card_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetEmulationBeltprinterImageRequest _set_emulation_beltprinter_image_request = null;
    /// <summary>
    /// Field 20 follows 19 directly, but 21 and 22 are skipped before 23. As with every gap, data
    /// under those numbers goes to the extension object rather than failing the read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"set_emulation_beltprinter_image_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetEmulationBeltprinterImageRequest SetEmulationBeltprinterImageRequest
    {
      get { return _set_emulation_beltprinter_image_request; }
      set { _set_emulation_beltprinter_image_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetDeviceNameRequest _set_device_name_request = null;
    /// <summary>
    /// protobuf-net writes members in ascending field number, so this field lands after 20 and
    /// before 50 in the encoded bytes regardless of where it sits in the class. Readers accept
    /// fields in any order, so nothing depends on that placement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"set_device_name_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetDeviceNameRequest SetDeviceNameRequest
    {
      get { return _set_device_name_request; }
      set { _set_device_name_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StageAppRequest _stage_app_request = null;
    /// <summary>
    /// Numbers jump from 23 to 50 here, and from 50 the fields run without gaps up to 83. Adding a
    /// new member in a gap stays readable by older readers, which keep the unknown field as
    /// extension data. Reusing a number already taken would make the two sides decode the same
    /// bytes as different types.
    /// </summary>
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"stage_app_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StageAppRequest StageAppRequest
    {
      get { return _stage_app_request; }
      set { _stage_app_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.InstallAppRequest _install_app_request = null;
    /// <summary>
    /// The key for field 51 is (51 &lt;&lt; 3) | 2 = 410. Since 410 = 3 × 128 + 26, it is written
    /// as 0x9A then 0x03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"install_app_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.InstallAppRequest InstallAppRequest
    {
      // Each accessor pair is a plain get and set with no validation or change tracking. A caller
      // can swap or clear any operation after construction and before serialization without side
      // effects.
      get { return _install_app_request; }
      set { _install_app_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.UninstallAppRequest _uninstall_app_request = null;
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"uninstall_app_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.UninstallAppRequest UninstallAppRequest
    {
      get { return _uninstall_app_request; }
      set { _uninstall_app_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetInstalledAppsListRequest _get_installed_apps_list_request = null;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"get_installed_apps_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetInstalledAppsListRequest GetInstalledAppsListRequest
    {
      get { return _get_installed_apps_list_request; }
      set { _get_installed_apps_list_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetLoggingStatusRequest _get_logging_status_request = null;
    /// <summary>
    /// DefaultValue only affects whether the member is written. For a reference type the default is
    /// null, which is also the state the serializer already skips, so the attribute and the null
    /// initializer agree.
    /// </summary>
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"get_logging_status_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetLoggingStatusRequest GetLoggingStatusRequest
    {
      get { return _get_logging_status_request; }
      set { _get_logging_status_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetLoggingStatusRequest _set_logging_status_request = null;
    /// <summary>
    /// Because each property is independent, a message can carry both field 54 and field 55. The
    /// serializer writes both, and the class offers no check for which one is meant.
    /// </summary>
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"set_logging_status_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetLoggingStatusRequest SetLoggingStatusRequest
    {
      get { return _set_logging_status_request; }
      set { _set_logging_status_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.UploadLogFilesRequest _upload_log_files_request = null;
    /// <summary>
    /// The property type is itself a protobuf contract, so its fields are encoded inside the
    /// length-delimited bytes of field 56. The outer length counts only those inner bytes. For
    /// example, with 5 inner bytes the key (56 &lt;&lt; 3) | 2 = 450 becomes C2 03, followed by 05
    /// and the 5 bytes, for 8 bytes in total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"upload_log_files_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.UploadLogFilesRequest UploadLogFilesRequest
    {
      get { return _upload_log_files_request; }
      set { _upload_log_files_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetHostConfigurationRequest _set_host_configuration_request = null;
    /// <summary>
    /// When reading, null here means field 57 was absent from the input, not that it was present
    /// and empty. A zero-length field 57 yields a new, non-null instance with default contents.
    /// </summary>
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"set_host_configuration_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetHostConfigurationRequest SetHostConfigurationRequest
    {
      get { return _set_host_configuration_request; }
      set { _set_host_configuration_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetSystemLoadRequest _get_system_load_request = null;
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"get_system_load_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetSystemLoadRequest GetSystemLoadRequest
    {
      get { return _get_system_load_request; }
      set { _get_system_load_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartAppRequest _start_app_request = null;
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"start_app_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartAppRequest StartAppRequest
    {
      get { return _start_app_request; }
      set { _start_app_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetFrequencyListRequest _get_frequency_list_request = null;
    /// <summary>
    /// Fields 60 and 61 are independent slots, and reading one does not clear the other. Merging
    /// input into an existing Request instance, rather than deserializing a fresh one, keeps any
    /// value already set unless the input carries that same field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"get_frequency_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetFrequencyListRequest GetFrequencyListRequest
    {
      get { return _get_frequency_list_request; }
      set { _get_frequency_list_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetFrequencyListRequest _set_frequency_list_request = null;
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"set_frequency_list_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetFrequencyListRequest SetFrequencyListRequest
    {
      get { return _set_frequency_list_request; }
      set { _set_frequency_list_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetLauncherPackagenameRequest _get_launcher_packagename_request = null;
    /// <summary>
    /// Serialized size grows only with the operations actually present. A Request carrying just
    /// field 62 with an empty body costs three bytes: the two-byte key F2 03, from (62 &lt;&lt; 3)
    /// | 2 = 498 = 3 × 128 + 114, plus a zero length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"get_launcher_packagename_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetLauncherPackagenameRequest GetLauncherPackagenameRequest
    {
      get { return _get_launcher_packagename_request; }
      set { _get_launcher_packagename_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetLauncherPackagenameRequest _set_launcher_packagename_request = null;
    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"set_launcher_packagename_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetLauncherPackagenameRequest SetLauncherPackagenameRequest
    {
      get { return _set_launcher_packagename_request; }
      set { _set_launcher_packagename_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetCredentialsRequest _set_credentials_request = null;
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"set_credentials_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetCredentialsRequest SetCredentialsRequest
    {
      get { return _set_credentials_request; }
      set { _set_credentials_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.TakeScreenshotRequest _take_screenshot_request = null;
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"take_screenshot_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.TakeScreenshotRequest TakeScreenshotRequest
    {
      get { return _take_screenshot_request; }
      set { _take_screenshot_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.UploadScreenshotsRequest _upload_screenshots_request = null;
    [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"upload_screenshots_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.UploadScreenshotsRequest UploadScreenshotsRequest
    {
      get { return _upload_screenshots_request; }
      set { _upload_screenshots_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetInstalledKeysRequest _get_installed_keys_request = null;
    [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"get_installed_keys_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetInstalledKeysRequest GetInstalledKeysRequest
    {
      get { return _get_installed_keys_request; }
      set { _get_installed_keys_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.UpdateRadioRequest _update_radio_request = null;
    [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"update_radio_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.UpdateRadioRequest UpdateRadioRequest
    {
      get { return _update_radio_request; }
      set { _update_radio_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ShowScreenRequest _show_screen_request = null;
    [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"show_screen_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ShowScreenRequest ShowScreenRequest
    {
      get { return _show_screen_request; }
      set { _show_screen_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetInstallStatusRequest _get_install_status_request = null;
    [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"get_install_status_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetInstallStatusRequest GetInstallStatusRequest
    {
      get { return _get_install_status_request; }
      set { _get_install_status_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetCradleInfoRequest _get_cradle_info_request = null;
    [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"get_cradle_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetCradleInfoRequest GetCradleInfoRequest
    {
      get { return _get_cradle_info_request; }
      set { _get_cradle_info_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetCradleInfoRequest _set_cradle_info_request = null;
    [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"set_cradle_info_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetCradleInfoRequest SetCradleInfoRequest
    {
      get { return _set_cradle_info_request; }
      set { _set_cradle_info_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SendGenericRequest _send_generic_request = null;
    /// <summary>
    /// The key for field 73 is (73 &lt;&lt; 3) | 2 = 586, written as 0xCA 0x04. This is because 586
    /// = 4 × 128 + 74, and 74 with the continuation bit set is 0xCA.
    /// </summary>
    [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name=@"send_generic_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SendGenericRequest SendGenericRequest
    {
      get { return _send_generic_request; }
      set { _send_generic_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetMacAddressesRequest _get_mac_addresses_request = null;
    [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name=@"get_mac_addresses_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetMacAddressesRequest GetMacAddressesRequest
    {
      get { return _get_mac_addresses_request; }
      set { _get_mac_addresses_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FactoryResetRequest _factory_reset_request = null;
    [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name=@"factory_reset_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.FactoryResetRequest FactoryResetRequest
    {
      get { return _factory_reset_request; }
      set { _factory_reset_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetCurrentRadioModeRequest _get_current_radio_mode_request = null;
    [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name=@"get_current_radio_mode_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetCurrentRadioModeRequest GetCurrentRadioModeRequest
    {
      get { return _get_current_radio_mode_request; }
      set { _get_current_radio_mode_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetDateTimeRequest _set_date_time_request = null;
    [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"set_date_time_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetDateTimeRequest SetDateTimeRequest
    {
      get { return _set_date_time_request; }
      set { _set_date_time_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetClassicDeviceInformationRequest _get_classic_device_information_request = null;
    [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name=@"get_classic_device_information_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetClassicDeviceInformationRequest GetClassicDeviceInformationRequest
    {
      get { return _get_classic_device_information_request; }
      set { _get_classic_device_information_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StopAppRequest _stop_app_request = null;
    [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name=@"stop_app_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StopAppRequest StopAppRequest
    {
      get { return _stop_app_request; }
      set { _stop_app_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetPairedBtDevicesRequest _get_paired_bt_devices_request = null;
    /// <summary>
    /// Sub-message instances are stored by reference. A caller that keeps its own reference and
    /// mutates that object after assignment changes what this Request will encode next.
    /// </summary>
    [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"get_paired_bt_devices_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetPairedBtDevicesRequest GetPairedBtDevicesRequest
    {
      get { return _get_paired_bt_devices_request; }
      set { _get_paired_bt_devices_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ConnectBtSppRequest _connect_bt_spp_request = null;
    [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name=@"connect_bt_spp_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ConnectBtSppRequest ConnectBtSppRequest
    {
      get { return _connect_bt_spp_request; }
      set { _connect_bt_spp_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SendBtSppDataRequest _send_bt_spp_data_request = null;
    [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name=@"send_bt_spp_data_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SendBtSppDataRequest SendBtSppDataRequest
    {
      get { return _send_bt_spp_data_request; }
      set { _send_bt_spp_data_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DisconnectBtSppRequest _disconnect_bt_spp_request = null;
    [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name=@"disconnect_bt_spp_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.DisconnectBtSppRequest DisconnectBtSppRequest
    {
      get { return _disconnect_bt_spp_request; }
      set { _disconnect_bt_spp_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RebootHandheldRequest _reboot_handheld_request = null;
    /// <summary>
    /// Numbers 84 to 89 are undeclared, so the run resumes at 90 and continues without gaps through
    /// 106.
    /// </summary>
    [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"reboot_handheld_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RebootHandheldRequest RebootHandheldRequest
    {
      get { return _reboot_handheld_request; }
      set { _reboot_handheld_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetApiLevelRequest _get_api_level_request = null;
    [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"get_api_level_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetApiLevelRequest GetApiLevelRequest
    {
      get { return _get_api_level_request; }
      set { _get_api_level_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetCommModeRequest _set_comm_mode_request = null;
    [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name=@"set_comm_mode_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetCommModeRequest SetCommModeRequest
    {
      get { return _set_comm_mode_request; }
      set { _set_comm_mode_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetMaxEmulationCodepageRequest _set_max_emulation_codepage_request = null;
    [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"set_max_emulation_codepage_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetMaxEmulationCodepageRequest SetMaxEmulationCodepageRequest
    {
      get { return _set_max_emulation_codepage_request; }
      set { _set_max_emulation_codepage_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartMsrSessionRequest _start_msr_session_request = null;
    [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name=@"start_msr_session_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartMsrSessionRequest StartMsrSessionRequest
    {
      get { return _start_msr_session_request; }
      set { _start_msr_session_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartMsrAuthRequest _start_msr_auth_request = null;
    [global::ProtoBuf.ProtoMember(95, IsRequired = false, Name=@"start_msr_auth_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartMsrAuthRequest StartMsrAuthRequest
    {
      get { return _start_msr_auth_request; }
      set { _start_msr_auth_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartHostAuthRequest _start_host_auth_request = null;
    [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name=@"start_host_auth_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartHostAuthRequest StartHostAuthRequest
    {
      get { return _start_host_auth_request; }
      set { _start_host_auth_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartMsrReadRequest _start_msr_read_request = null;
    [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"start_msr_read_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.StartMsrReadRequest StartMsrReadRequest
    {
      get { return _start_msr_read_request; }
      set { _start_msr_read_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.CancelMsrSessionRequest _cancel_msr_session_request = null;
    [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name=@"cancel_msr_session_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.CancelMsrSessionRequest CancelMsrSessionRequest
    {
      get { return _cancel_msr_session_request; }
      set { _cancel_msr_session_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetNetworkConfigRequest _get_network_config_request = null;
    [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name=@"get_network_config_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetNetworkConfigRequest GetNetworkConfigRequest
    {
      get { return _get_network_config_request; }
      set { _get_network_config_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetLightSensorRequest _get_light_sensor_request = null;
    /// <summary>
    /// Field 100 encodes its key as A2 06, because (100 &lt;&lt; 3) | 2 = 802 = 6 × 128 + 34, and
    /// 34 with the continuation bit set is 0xA2. Keys stay at two bytes up to field 2047, so every
    /// field in this class fits in at most two key bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"get_light_sensor_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetLightSensorRequest GetLightSensorRequest
    {
      get { return _get_light_sensor_request; }
      set { _get_light_sensor_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetRadioBandRequest _set_radio_band_request = null;
    [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"set_radio_band_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.SetRadioBandRequest SetRadioBandRequest
    {
      get { return _set_radio_band_request; }
      set { _set_radio_band_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.CreateDirectoryRequest _create_directory_request = null;
    [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"create_directory_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.CreateDirectoryRequest CreateDirectoryRequest
    {
      get { return _create_directory_request; }
      set { _create_directory_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RemoveDirectoryRequest _remove_directory_request = null;
    [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"remove_directory_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.RemoveDirectoryRequest RemoveDirectoryRequest
    {
      get { return _remove_directory_request; }
      set { _remove_directory_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ListDirectoryRequest _list_directory_request = null;
    /// <summary>
    /// Sub-messages are encoded with no type marker, so only the field number tells the reader that
    /// field 104 holds a ListDirectoryRequest. Changing a property's type while keeping its number
    /// would break decoding of existing data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name=@"list_directory_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ListDirectoryRequest ListDirectoryRequest
    {
      get { return _list_directory_request; }
      set { _list_directory_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetRadioBandRequest _get_radio_band_request = null;
    [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"get_radio_band_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.GetRadioBandRequest GetRadioBandRequest
    {
      get { return _get_radio_band_request; }
      set { _get_radio_band_request = value; }
    }
    private Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ZipRequest _zip_request = null;
    /// <summary>
    /// Field 106 is the highest declared number. Its key is D2 06, from (106 &lt;&lt; 3) | 2 = 850
    /// = 6 × 128 + 82.
    /// </summary>
    [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name=@"zip_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Com.Fenvivia.Danube.Systemcenteragent.Protobuf.ZipRequest ZipRequest
    {
      get { return _zip_request; }
      set { _zip_request = value; }
    }
    /// <summary>
    /// Holds unknown fields captured during deserialization. It stays null until protobuf-net or a
    /// caller asks for it with createIfMissing set, so messages with no unknown data carry no extra
    /// allocation.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. protobuf-net asks with createIfMissing true when it meets an unrecognized field
    /// number while reading. When writing it asks without creating, and a null result means there
    /// is nothing extra to append. The Extensible helper creates the object and stores it back
    /// through the ref parameter on first demand.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
