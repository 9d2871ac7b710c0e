/*
 * Defines protobuf-net message contracts for a device agent's replies: a Response envelope whose
 * optional members each carry one kind of reply, a device-info request with no fields of its own,
 * the device-info reply, and a Result holding an error flag with its text. protobuf-net maps each
 * property to a wire field through the number in its ProtoMember attribute. Because every member
 * sets IsRequired = false and has a DefaultValue, protobuf-net skips writing any member whose
 * value equals that default. Each class stores unknown fields in a private extension object
 * exposed through IExtensible. Those fields are read in with the known ones and written back out
 * on the next serialization.
 */
using System;

namespace Com.Fenvivia.Danube.Systemcenteragent.Protobuf
{
  /// <summary>
  /// Envelope for a reply in which every property is an optional submessage under its own field
  /// number, and all of them start null. Nothing in this class limits how many are set at once.
  /// protobuf-net writes every non-null one, and after a read the caller can tell which replies
  /// arrived by checking which properties are non-null. The field numbers, not the order of the
  /// declarations, identify each member on the wire, so they must match the peer's schema exactly.
  /// If one is renumbered, each side reads the other's data for that member as an unknown field.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Response")]
  [global::System.Serializable]
  internal class Response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each backing field starts null, matching the DefaultValue(null) on its property, so a
    /// freshly built Response serializes to zero bytes unless its extension store holds data.
    /// </summary>
    private GetDeviceInfoResponse _getDeviceInfoResponse = null;
    
    private InstallFirmwareResponse _installFirmwareResponse = null;
    
    private SendFileResponse _sendFileResponse = null;
    
    private SetEmulationMenuCardResponse _setEmulationMenuCardResponse = null;

    private SetEmulationBeltprinterImageResponse _setEmulationBeltprinterImageResponse = null;

    private SetDeviceNameResponse _setDeviceNameResponse = null;

    private StageAppResponse _stageAppResponse = null;

    private InstallAppResponse _installAppResponse = null;

    private UninstallAppResponse _uninstallAppResponse = null;

    private GetInstalledAppsListResponse _getInstalledAppsListResponse = null;

    private GetLoggingStatusResponse _getLoggingStatusResponse = null;

    private SetLoggingStatusResponse _setLoggingStatusResponse = null;

    private UploadLogFilesResponse _uploadLogFilesResponse = null;

    private SetHostConfigurationResponse _setHostConfigurationResponse = null;

    private GetSystemLoadResponse _getSystemLoadResponse = null;

    private StartAppResponse _startAppResponse = null;

    private GetFrequencyListResponse _getFrequencyListResponse = null;

    private SetFrequencyListResponse _setFrequencyListResponse = null;

    private GetLauncherPackagenameResponse _getLauncherPackagenameResponse = null;

    private SetLauncherPackagenameResponse _setLauncherPackagenameResponse = null;

    private SetCredentialsResponse _setCredentialsResponse = null;

    private TakeScreenshotResponse _takeScreenshotResponse = null;

    private UploadScreenshotsResponse _uploadScreenshotsResponse = null;

    private GetInstalledKeysResponse _getInstalledKeysResponse = null;

    private UpdateRadioResponse _updateRadioResponse = null;

    private ShowScreenResponse _showScreenResponse = null;

    private GetInstallStatusResponse _getInstallStatusResponse = null;

    private GetCradleInfoResponse _getCradleInfoResponse = null;

    private SetCradleInfoResponse _setCradleInfoResponse = null;

    private SendGenericResponse _sendGenericResponse = null;

    private GetMacAddressesResponse _getMacAddressesResponse = null;

    private FactoryResetResponse _factoryResetResponse = null;

    private GetCurrentRadioModeResponse _getCurrentRadioModeResponse = null;

    private SetDateTimeResponse _setDateTimeResponse = null;

    private GetClassicDeviceInformationResponse _getClassicDeviceInformationResponse = null;

    private StopAppResponse _stopAppResponse = null;

    private GetPairedBtDevicesResponse _getPairedBtDevicesResponse = null;

    private ConnectBtSppResponse _connectBtSppResponse = null;

    private SendBtSppDataResponse _sendBtSppDataResponse = null;

    private DisconnectBtSppResponse _disconnectBtSppResponse = null;

    private RebootHandheldResponse _rebootHandheldResponse = null;

    private GetApiLevelResponse _getApiLevelResponse = null;

    private SetCommModeResponse _setCommModeResponse = null;

    private SetMaxEmulationCodepageResponse _setMaxEmulationCodepageResponse = null;

    private StartMsrSessionResponse _startMsrSessionResponse = null;

    private StartMsrAuthResponse _startMsrAuthResponse = null;

    private StartHostAuthResponse _startHostAuthResponse = null;

    private StartMsrReadResponse _startMsrReadResponse = null;

    private CancelMsrSessionResponse _cancelMsrSessionResponse = null;

    private GetNetworkConfigResponse _getNetworkConfigResponse = null;

    private GetLightSensorResponse _getLightSensorResponse = null;

    private SetRadioBandResponse _setRadioBandResponse = null;

    private GetRadioBandResponse _getRadioBandResponse = null;

    private CreateDirectoryResponse _createDirectoryResponse = null;

    private RemoveDirectoryResponse _removeDirectoryResponse = null;

    private ListDirectoryResponse _listDirectoryResponse = null;

    /// <summary>
    /// Unknown-field storage for this message. protobuf-net fills it during deserialization with
    /// any field number this class does not declare, such as a reply type added by a newer peer,
    /// and writes those bytes out again on serialization. It stays null until GetExtensionObject is
    /// asked to create it or data for an undeclared field arrives.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The position of this field among the others has no effect on the wire. Only the tag 106 on
    /// the ZipResponse property decides where the submessage goes.
    /// </summary>
    private ZipResponse _zipResponse = null;

      /// <summary>
      /// IsRequired = false means a missing field is not an error on read and a null value is
      /// simply not written. DataFormat.Default for a submessage means it is written
      /// length-prefixed (wire type 2). Tag 1 gives a one-byte key, (1 &lt;&lt; 3) | 2 = 0x0A,
      /// while any tag of 16 or more needs two key bytes.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"get_device_info_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetDeviceInfoResponse GetDeviceInfoResponse
      {
        get { return _getDeviceInfoResponse; }
        // The setter stores whatever it is given. Assigning null clears the member, so it is left
        // out of the next serialization.
        set { _getDeviceInfoResponse = value; }
      }

      /// <summary>
      /// The tags jump from 1 to 10. A peer that sends anything on the undeclared numbers 2 to 9
      /// has that data kept in extensionObject rather than rejected. Tags 10 and 11 still fit a
      /// single key byte: (10 &lt;&lt; 3) | 2 = 0x52.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"install_firmware_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public InstallFirmwareResponse InstallFirmwareResponse
      {
        get { return _installFirmwareResponse; }
        set { _installFirmwareResponse = value; }
      }

      /// <summary>
      /// Tag 11 is the last tag in this class whose key fits in one byte, since a key stays under
      /// 128 only while the tag is at most 15.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"send_file_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SendFileResponse SendFileResponse
      {
        get { return _sendFileResponse; }
        set { _sendFileResponse = value; }
      }

      /// <summary>
      /// Tags 19 and 20 follow 11 with a gap. Any number in this class may be reused only if the
      /// peer's schema assigns it the same message type, because protobuf-net parses the bytes as
      /// whatever type the tag names here.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"set_emulation_menu_card_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetEmulationMenuCardResponse SetEmulationMenuCardResponse
      {
          get { return _setEmulationMenuCardResponse; }
          set { _setEmulationMenuCardResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"set_emulation_beltprinter_image_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetEmulationBeltprinterImageResponse SetEmulationBeltprinterImageResponse
      {
          get { return _setEmulationBeltprinterImageResponse; }
          set { _setEmulationBeltprinterImageResponse = value; }
      }

      /// <summary>
      /// Tag 23 stands alone between 20 and the block that starts at 50.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"set_device_name_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetDeviceNameResponse SetDeviceNameResponse
      {
        get { return _setDeviceNameResponse; }
        set { _setDeviceNameResponse = value; }
      }

      /// <summary>
      /// From here the tags run without gaps from 50 to 83, one per reply type, and resume at 90.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"stage_app_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public StageAppResponse StageAppResponse
      {
        get { return _stageAppResponse; }
        set { _stageAppResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"install_app_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public InstallAppResponse InstallAppResponse
      {
        get { return _installAppResponse; }
        set { _installAppResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"uninstall_app_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public UninstallAppResponse UninstallAppResponse
      {
        get { return _uninstallAppResponse; }
        set { _uninstallAppResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"get_installed_apps_list_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetInstalledAppsListResponse GetInstalledAppsListResponse
      {
        get { return _getInstalledAppsListResponse; }
        set { _getInstalledAppsListResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"get_logging_status_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetLoggingStatusResponse GetLoggingStatusResponse
      {
        get { return _getLoggingStatusResponse; }
        set { _getLoggingStatusResponse = value; }
      }

      /// <summary>
      /// Get and set variants of the same setting have adjacent tags (54 and 55 here) but are
      /// separate members. Filling one does not clear the other.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"set_logging_status_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetLoggingStatusResponse SetLoggingStatusResponse
      {
        get { return _setLoggingStatusResponse; }
        set { _setLoggingStatusResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"upload_log_files_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public UploadLogFilesResponse UploadLogFilesResponse
      {
        get { return _uploadLogFilesResponse; }
        set { _uploadLogFilesResponse = value; }
      }

      /// <summary>
      /// Tag 57 follows the same optional pattern as its neighbours: it is absent from the output
      /// while null, and after a read it is null if the peer did not send it.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"set_host_configuration_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetHostConfigurationResponse SetHostConfigurationResponse
      {
        get { return _setHostConfigurationResponse; }
        set { _setHostConfigurationResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"get_system_load_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetSystemLoadResponse GetSystemLoadResponse
      {
        get { return _getSystemLoadResponse; }
        set { _getSystemLoadResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"start_app_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public StartAppResponse StartAppResponse
      {
        get { return _startAppResponse; }
        set { _startAppResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"get_frequency_list_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetFrequencyListResponse GetFrequencyListResponse
      {
        get { return _getFrequencyListResponse; }
        set { _getFrequencyListResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"set_frequency_list_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetFrequencyListResponse SetFrequencyListResponse
      {
        get { return _setFrequencyListResponse; }
        set { _setFrequencyListResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"get_launcher_packagename_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetLauncherPackagenameResponse GetLauncherPackagenameResponse
      {
        get { return _getLauncherPackagenameResponse; }
        set { _getLauncherPackagenameResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"set_launcher_packagename_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetLauncherPackagenameResponse SetLauncherPackagenameResponse
      {
        get { return _setLauncherPackagenameResponse; }
        set { _setLauncherPackagenameResponse = value; }
      }

      /// <summary>
      /// This member is stored and serialized like every other reply. The envelope applies no
      /// special handling to any particular submessage type.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"set_credentials_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetCredentialsResponse SetCredentialsResponse
      {
        get { return _setCredentialsResponse; }
        set { _setCredentialsResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"take_screenshot_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public TakeScreenshotResponse TakeScreenshotResponse
      {
        get { return _takeScreenshotResponse; }
        set { _takeScreenshotResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"upload_screenshots_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public UploadScreenshotsResponse UploadScreenshotsResponse
      {
        get { return _uploadScreenshotsResponse; }
        set { _uploadScreenshotsResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"get_installed_keys_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetInstalledKeysResponse GetInstalledKeysResponse
      {
        get { return _getInstalledKeysResponse; }
        set { _getInstalledKeysResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"update_radio_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public UpdateRadioResponse UpdateRadioResponse
      {
        get { return _updateRadioResponse; }
        set { _updateRadioResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"show_screen_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public ShowScreenResponse ShowScreenResponse
      {
        get { return _showScreenResponse; }
        set { _showScreenResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"get_install_status_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetInstallStatusResponse GetInstallStatusResponse
      {
        get { return _getInstallStatusResponse; }
        set { _getInstallStatusResponse = value; }
      }

      /// <summary>
      /// Tags 71 and 72 pair a get reply with a set reply, like 54/55, 60/61 and 62/63 above. Each
      /// pair is still two independent optional fields.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"get_cradle_info_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetCradleInfoResponse GetCradleInfoResponse
      {
        get { return _getCradleInfoResponse; }
        set { _getCradleInfoResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"set_cradle_info_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetCradleInfoResponse SetCradleInfoResponse
      {
        get { return _setCradleInfoResponse; }
        set { _setCradleInfoResponse = value; }
      }

      /// <summary>
      /// This reply has its own tag, 73, like every other member. A reader must check this property
      /// to see it, the same as for the typed replies.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name=@"send_generic_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SendGenericResponse SendGenericResponse
      {
        get { return _sendGenericResponse; }
        set { _sendGenericResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name=@"get_mac_addresses_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetMacAddressesResponse GetMacAddressesResponse
      {
        get { return _getMacAddressesResponse; }
        set { _getMacAddressesResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name=@"factory_reset_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public FactoryResetResponse FactoryResetResponse
      {
        get { return _factoryResetResponse; }
        set { _factoryResetResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name=@"get_current_radio_mode_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetCurrentRadioModeResponse GetCurrentRadioModeResponse
      {
        get { return _getCurrentRadioModeResponse; }
        set { _getCurrentRadioModeResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"set_date_time_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetDateTimeResponse SetDateTimeResponse
      {
        get { return _setDateTimeResponse; }
        set { _setDateTimeResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name=@"get_classic_device_information_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetClassicDeviceInformationResponse GetClassicDeviceInformationResponse
      {
        get { return _getClassicDeviceInformationResponse; }
        set { _getClassicDeviceInformationResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name=@"stop_app_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public StopAppResponse StopAppResponse
      {
        get { return _stopAppResponse; }
        set { _stopAppResponse = value; }
      }

      /// <summary>
      /// Tags 80 to 83 close the block that began at 50. The numbers 84 to 89 are not declared here
      /// and would go to extensionObject if received.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"get_paired_bt_devices_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetPairedBtDevicesResponse GetPairedBtDevicesResponse
      {
        get { return _getPairedBtDevicesResponse; }
        set { _getPairedBtDevicesResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name=@"connect_bt_spp_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public ConnectBtSppResponse ConnectBtSppResponse
      {
        get { return _connectBtSppResponse; }
        set { _connectBtSppResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name=@"send_bt_spp_data_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SendBtSppDataResponse SendBtSppDataResponse
      {
        get { return _sendBtSppDataResponse; }
        set { _sendBtSppDataResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name=@"disconnect_bt_spp_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public DisconnectBtSppResponse DisconnectBtSppResponse
      {
        get { return _disconnectBtSppResponse; }
        set { _disconnectBtSppResponse = value; }
      }

      /// <summary>
      /// Tag 90 opens the second block, which runs from 90 to 106.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"reboot_handheld_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public RebootHandheldResponse RebootHandheldResponse
      {
        get { return _rebootHandheldResponse; }
        set { _rebootHandheldResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"get_api_level_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetApiLevelResponse GetApiLevelResponse
      {
        get { return _getApiLevelResponse; }
        set { _getApiLevelResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name=@"set_comm_mode_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetCommModeResponse SetCommModeResponse
      {
        get { return _setCommModeResponse; }
        set { _setCommModeResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"set_max_emulation_codepage_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetMaxEmulationCodepageResponse SetMaxEmulationCodepageResponse
      {
        get { return _setMaxEmulationCodepageResponse; }
        set { _setMaxEmulationCodepageResponse = value; }
      }

      /// <summary>
      /// Tags 94 to 98 are five independent members. Nothing here checks that a start, an auth or a
      /// cancel reply arrives in any particular order, or that only one of them is set.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name=@"start_msr_session_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public StartMsrSessionResponse StartMsrSessionResponse
      {
        get { return _startMsrSessionResponse; }
        set { _startMsrSessionResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(95, IsRequired = false, Name=@"start_msr_auth_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public StartMsrAuthResponse StartMsrAuthResponse
      {
        get { return _startMsrAuthResponse; }
        set { _startMsrAuthResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name=@"start_host_auth_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public StartHostAuthResponse StartHostAuthResponse
      {
        get { return _startHostAuthResponse; }
        set { _startHostAuthResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"start_msr_read_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public StartMsrReadResponse StartMsrReadResponse
      {
        get { return _startMsrReadResponse; }
        set { _startMsrReadResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name=@"cancel_msr_session_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public CancelMsrSessionResponse CancelMsrSessionResponse
      {
        get { return _cancelMsrSessionResponse; }
        set { _cancelMsrSessionResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name=@"get_network_config_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetNetworkConfigResponse GetNetworkConfigResponse
      {
        get { return _getNetworkConfigResponse; }
        set { _getNetworkConfigResponse = value; }
      }

      /// <summary>
      /// Tag 100 sits in the middle of the second block. Its key is (100 &lt;&lt; 3) | 2 = 802,
      /// which is written as the two varint bytes 0xA2 0x06.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"get_light_sensor_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetLightSensorResponse GetLightSensorResponse
      {
        get { return _getLightSensorResponse; }
        set { _getLightSensorResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"set_radio_band_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SetRadioBandResponse SetRadioBandResponse
      {
          get { return _setRadioBandResponse; }
          set { _setRadioBandResponse = value; }
      }

      /// <summary>
      /// This member is declared before CreateDirectoryResponse but carries tag 105, after tags 102
      /// to 104. protobuf-net keys on the tag, so reordering these declarations changes nothing on
      /// the wire, while changing a number does.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"get_radio_band_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public GetRadioBandResponse GetRadioBandResponse
      {
          get { return _getRadioBandResponse; }
          set { _getRadioBandResponse = value; }
      }

      /// <summary>
      /// Tags 102 to 104 cover directory create, remove and list replies. They skip over 105, which
      /// GetRadioBandResponse above already uses.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"create_directory_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public CreateDirectoryResponse CreateDirectoryResponse
      {
          get { return _createDirectoryResponse; }
          set { _createDirectoryResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"remove_directory_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public RemoveDirectoryResponse RemoveDirectoryResponse
      {
          get { return _removeDirectoryResponse; }
          set { _removeDirectoryResponse = value; }
      }

      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name=@"list_directory_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public ListDirectoryResponse ListDirectoryResponse
      {
          get { return _listDirectoryResponse; }
          set { _listDirectoryResponse = value; }
      }

      /// <summary>
      /// Tag 106 is the highest in this class. Its key is (106 &lt;&lt; 3) | 2 = 850, and 850 = 6 ×
      /// 128 + 82, so it is written as 0xD2 (82 with the continuation bit set) followed by 0x06.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(null)]
      [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name=@"zip_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public ZipResponse ZipResponse
      {
          get { return _zipResponse; }
          set { _zipResponse = value; }
      }

      /// <summary>
      /// Explicit IExtensible implementation that protobuf-net calls to reach the unknown-field
      /// store. With createIfMissing true it allocates the store into extensionObject through the
      /// ref argument when it is still null. With false it returns the current store, which may be
      /// null.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
  }

  /// <summary>
  /// A request that declares no fields. An instance serializes to zero bytes unless its extension
  /// store kept unknown fields from an earlier read.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GetDeviceInfoRequest")]
  [global::System.Serializable]
  internal class GetDeviceInfoRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no declared members, every field a peer sends for this message is unknown and ends up
    /// in this store.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
      /// <summary>
      /// Same lazy-creation hook as in Response. This store belongs to this instance alone and is
      /// separate from that of any message that contains it.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Device description reply. Each backing field starts at the same value its property's
    /// DefaultValue names, so a default instance writes nothing, and a reader that finds a field
    /// absent sees that default. For the strings that default is an empty string, not null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetDeviceInfoResponse")]
  [global::System.Serializable]
  internal class GetDeviceInfoResponse : global::ProtoBuf.IExtensible
  {
    // default val = ""
    private string _deviceName = "";
    
    // default val = ""
    private string _fenviviaReleaseVersion = "";

    // default val = ""
    private string _fingerprint = "";

    // default val = ""
    private string _systemCenterAgentVersion = "";

    // default val = DeviceType.STANDARD
    private DeviceType _deviceType = DeviceType.STANDARD;

    // default val = ""
    private string _serialNumber = "";

    // default val = 0
    private int _settingsCounter = default(int);

    /// <summary>
    /// Holds any field numbers above 7, or in the gaps, that a peer sends for this message, and
    /// writes them back when the instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// String members use DataFormat.Default, which means length-prefixed UTF-8 under wire type 2,
    /// so field 1 is keyed 0x0A. protobuf-net does not write a value equal to the DefaultValue, so
    /// a reader cannot tell a DeviceName set to the empty string from one left unset.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"device_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DeviceName
    {
      get { return _deviceName; }
      // The setter also accepts null, and protobuf-net skips a null string on write. After a round
      // trip the reader's field keeps its initializer value instead of null.
      set { _deviceName = value; }
    }

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fenvivia_release_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FenviviaReleaseVersion
    {
        get { return _fenviviaReleaseVersion; }
        set { _fenviviaReleaseVersion = value; }
    }

    /// <summary>
    /// Field 3 is written under key (3 &lt;&lt; 3) | 2 = 0x1A whenever the value is not the empty
    /// string.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fingerprint", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Fingerprint
    {
        get { return _fingerprint; }
        set { _fingerprint = value; }
    }

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"system_center_agent_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SystemCenterAgentVersion
    {
        get { return _systemCenterAgentVersion; }
        set { _systemCenterAgentVersion = value; }
    }

    /// <summary>
    /// The enum is written as a varint of its underlying number (TwosComplement). The STANDARD
    /// default is omitted, so a reader that gets no field 5 reports STANDARD. Changing which number
    /// an enum member has would change how existing data is read.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(DeviceType.STANDARD)]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DeviceType DeviceType
    {
        get { return _deviceType; }
        set { _deviceType = value; }
    }

    /// <summary>
    /// Field 6 follows the same string rules as DeviceName: it is skipped when equal to the
    /// empty-string default and length-prefixed otherwise.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SerialNumber
    {
        get { return _serialNumber; }
        set { _serialNumber = value; }
    }

    /// <summary>
    /// A plain int32 varint. The default 0 is skipped, while 5 writes key (7 &lt;&lt; 3) | 0 = 0x38
    /// followed by 0x05. A negative value is sign-extended to 64 bits on the wire and takes ten
    /// bytes.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"settings_counter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SettingsCounter
    {
        get { return _settingsCounter; }
        set { _settingsCounter = value; }
    }

    /// <summary>
    /// Each nested message keeps its own store, so unknown fields inside this reply stay with this
    /// object rather than with the Response that carries it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Error flag plus message text. Both default (false and the empty string), so a success with no
  /// text serializes to zero bytes. The class does not tie the two together: ErrorText may be
  /// filled while Error is false, and the reverse, so readers check each member on its own.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Result")]
  [global::System.Serializable]
  internal class Result : global::ProtoBuf.IExtensible
  {
    //  default = false
    private bool _error = default(bool);

    // default = ""
    private string _errorText = "";
    
    /// <summary>
    /// Keeps any fields a peer sends beyond tags 1 and 2 so they survive a read and a later write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The bool is a one-byte varint under DataFormat.Default. True writes key 0x08 then 0x01, and
    /// false equals the default, so it is omitted and reads back as false when absent.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool Error
    {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// ErrorText is length-prefixed under key (2 &lt;&lt; 3) | 2 = 0x12. It is written only when it
    /// differs from the empty-string default, so clearing the text removes field 2 from the output.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ErrorText
    {
      get { return _errorText; }
      set { _errorText = value; }
    }

      /// <summary>
      /// Same lazy unknown-field hook as the other contracts. Passing false never allocates, so
      /// callers that only inspect the store must handle a null return.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
  }
}
