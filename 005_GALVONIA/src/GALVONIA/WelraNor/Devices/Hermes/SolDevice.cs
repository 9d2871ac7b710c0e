/*
 * Represents a SOL device whose optional services are rebuilt each time a power-on event arrives.
 * ReceivedPowerOnOverride derives a feature set from the reported version and stores the power-on
 * data. It then creates, resets or disposes the Bluetooth, messaging, scripting, logging,
 * ordercard and cryptography services according to those features and the hardware flag bits.
 * Finally it refills the command list with a start-session command and, from version 1.8, a
 * set-config command. Most properties read flags straight from the stored power-on data, so they
 * work only after the first power-on; incoming command blocks are offered to the base class and to
 * each service decoder.
 */
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes;
using NLog;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Messaging;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.WelraNor.Hermes.Ordercard;
using GALVONIA.WelraNor.Hermes.Cryptography;
using GALVONIA.WelraNor.Hermes.Perform;
using GALVONIA.WelraNor.Hermes.Logging;
using GALVONIA.WelraNor.Hermes.Android;
using GALVONIA.WelraNor.Hermes.FileIO;
using GALVONIA.WelraNor.Hermes.DeviceService;

namespace GALVONIA.WelraNor.Devices.Hermes
{
	internal class SolDevice : HermesDevice, ISol
	{
        private static NLog.Logger _logger = LogManager.GetLogger( "GALVONIA.WelraNor.Devices.Hermes.SolDevice" );
		/// <summary>
		/// Bits sent in the CMD_SET_CONFIG payload that BuildSetConfigCommand builds.
		/// </summary>
		[Flags]
		internal enum DeviceConfig : short
		{
            FaxCCITT4CompressionSupported = 1,
		}

		/// <summary>
		/// Bit flags tested against HardwareOptions of the power-on data; each availability
		/// property checks one bit with a bitwise AND.
		/// </summary>
		[Flags]
		internal enum HardwareOptions : uint
		{
			BluetoothAvailable = 1,
			OrdercardAvailable = 2,
			SolT = 4,
            MSRAvailable = 8,
            NFCAvailable = 16,
            HitagAvailable = 32,
			BarcodeScannerAvailable = 64,
		}

		/// <summary>
		/// Flags read from Reserved0Options, covering scripting running, emulation mode and the
		/// encrypted MSR capability.
		/// </summary>
		[Flags]
		internal enum Reserved0 : uint
        {
            SupportScripting = 1,
            Emulation = 2,
            RubiconEncryptedMSR = 4,
		}

        /// <summary>
        /// The last power-on data received, which is null until the first power-on, so properties
        /// that read it throw before then.
        /// </summary>
        DeviceEVENTSolPowerOn _pwOnData;
		SolFeatures           _features;
		bool                  _enableOm7SecureMSR;

		IBluetooth				_bluetooth;
        IOrdercard				_ordercard;
        IScripting              _scripting;
        ICryptography			_cryptography;
		LoggingService			_logging;

        bool					_scriptingIsRunning = false;
        SolDisplayType          _displayType;

		MessagingImpl           _messaging;
		/// <summary>
		/// Set from mask 0x0100 of Reserved0 on every power-on, so it reflects only the most recent
		/// report.
		/// </summary>
		bool					_firmwareUpgradeFailed;

		internal SolDevice( int serialNumber, GALVONIA.WelraNor.Utils.Hermes.IHermesComm comm )
			: base( GALVONIADeviceType.SOL, serialNumber, comm )
		{
		}

		private SolFeatures Features { get { return _features; } }

		#region ISol Members

		public IBluetooth Bluetooth
		{
			get { return _bluetooth; }
		}

		public IOrdercard OrderCard
		{
			get { return _ordercard; }
		}

        public int SessionID
        {
            get { return _pwOnData.SessionID; }
        }

        public uint SessionTime
        {
            get { return _pwOnData.SessionTime; }
        }

        /// <summary>
        /// Returns null rather than throwing when the version lacks scripting, even if an instance
        /// remains from an earlier power-on.
        /// </summary>
        internal IScripting ScriptingService
        {
            get 
			{
				if ( Features.SupportsScripting )
					return _scripting;

				return null; 
			}
		}

		#endregion

		/// <summary>
		/// False whenever the version lacks cryptography support, even if the MSR hardware bit is
		/// set; the bit is consulted only when cryptography is supported.
		/// </summary>
		public bool IsMSRReaderAvailable 
		{
            get
            {
                bool isAvailable = false;
                if ( Features.SupportsCryptography )
                {
                    isAvailable = ( ( _pwOnData.HardwareOptions & HardwareOptions.MSRAvailable ) != 0 );
                }

                return isAvailable;
            }
		}
     
        public bool IsNFCReaderAvailable
        {
            get { return ((_pwOnData.HardwareOptions & HardwareOptions.NFCAvailable) != 0); }
        }

        public bool IsHitagReaderAvailable
        {
            get { return ((_pwOnData.HardwareOptions & HardwareOptions.HitagAvailable) != 0);                        }
        }

        internal bool IsOm7SecureMSREnabled
        {
            get { return _enableOm7SecureMSR;  }
            set { _enableOm7SecureMSR = value; }
        }

        internal bool IsOm7SecureMSRAvailable
        {
            get { return ((_pwOnData.Reserved0Options & Reserved0.RubiconEncryptedMSR) != 0); }
        }

		public bool IsBarcodeScannerAvailable
        {
			get { return ((_pwOnData.HardwareOptions & HardwareOptions.BarcodeScannerAvailable) != 0); }
		}

		/// <summary>
		/// Comparing with the single-bit mask is the same as testing that bit for non-zero.
		/// </summary>
		public override bool IsEmulation
        {
			get { return (_pwOnData.Reserved0Options & SolDevice.Reserved0.Emulation) == SolDevice.Reserved0.Emulation; }
		}

        public ICryptography Cryptography
        {
			get
			{
				if ( Features.SupportsCryptography )
					return _cryptography;

				return null;
			}
		}

		internal LoggingService Logging
		{
			get { return _logging; }
		}

		internal bool IsScriptingAvailable
		{
			get { return Features.SupportsScripting;}
		}

		internal bool IsScriptingRunning
		{
			get { return _scriptingIsRunning; }
		}

        public SolDisplayType DisplayType
        { get { return _displayType; } }

        public void RestartSol()
        { Maintenance.RestartSol(); }

        public void EraseUserData()
        { Maintenance.EraseUserData(); }

	    /// <summary>
	    /// Unlike the scripting and cryptography accessors, which return null, this throws
	    /// NotSupportedException naming the minimum version when messaging is unsupported.
	    /// </summary>
	    public IMessaging Messaging
	    {
	        get
	        {
				if ( Features.SupportsMessaging )
			        return _messaging;

				throw new NotSupportedException( string.Format( "Messaging is not supported by the client. Version {0} or higher is required.",  Features.MessagingMinVersion ) );
	        }
	    }

	    public IFileIO FileIO
	    {
	        get { return base.FileIO; }
	    }

        public IDeviceService DeviceService
        {
            get { return base.DeviceService; }
        }

        /// <summary>
        /// The first power-on always counts as a new session; after that only a changed SessionID
        /// does. The argument is cast to the SOL event type, so any other event type raises
        /// InvalidCastException.
        /// </summary>
        internal override bool IsNewSession(DeviceEVENTPowerOn data)
        {
            if ( _pwOnData == null )
                return true;

            return( _pwOnData.SessionID != ((DeviceEVENTSolPowerOn)data).SessionID );
        }

        internal override bool FirmwareUpgradeFailed
        {
            get { return _firmwareUpgradeFailed; }
        }

        /// <summary>
        /// Creates a set config command byte array.
        /// CMD + 2 byte configuration value
        /// </summary>
        internal IList<byte> BuildSetConfigCommand()
        {
            var command = new List<byte>( 3 );
            Int16 deviceConfig = 0;
            deviceConfig |= ( Int16 )DeviceConfig.FaxCCITT4CompressionSupported;

            command.Add( ( byte )ProtocolCommander.CMD.CMD_SET_CONFIG );
            command.AddRange( GALVONIA.Hermes.Basic.FromToBytes.Int16ToBytes( deviceConfig ) );
            return command;
        }
        

		/// <summary>
		/// Throws before changing any state when the data is null or not of the SOL subtype.
		/// Features are rebuilt from the reported version first because every service decision
		/// below tests them.
		/// </summary>
		protected override void ReceivedPowerOnOverride( DeviceEVENTPowerOn powerOnData )
		{
            _logger.Info(string.Concat(new object[]{ "ReceivedPowerOnOverride start callingThread=", System.Threading.Thread.CurrentThread.ManagedThreadId, "/", System.Threading.Thread.CurrentThread.Name }));
			if (powerOnData == null)
                throw new ArgumentNullException("data");
			if (powerOnData.DeviceType != DeviceSubtype.SOL)
                throw new InvalidOperationException("A SOL device can only handle SOL powerOn information.");

			_features = new SolFeatures( powerOnData.Version );
			
            base.ReceivedPowerOnOverride( powerOnData );

			// The previous messaging instance is disposed on every power-on and replaced only when
			// the new version supports messaging.
			if ( _messaging != null )
                _messaging.Dispose();

            _pwOnData = ( DeviceEVENTSolPowerOn )powerOnData; 

			// An existing Bluetooth service is reset rather than recreated. When the hardware bit
			// disappears, the service is disposed and cleared, so ProcessCommandsBlock no longer
			// routes blocks to it.
			if ( (_pwOnData.HardwareOptions & HardwareOptions.BluetoothAvailable) != 0 )
			{
				if ( _bluetooth == null )
					_bluetooth = ServiceFactory.CreateBluetooth( this );
				else
					( ( GALVONIA.WelraNor.Hermes.Bluetooth.BluetoothService )_bluetooth ).Reset();
			}
			else if ( _bluetooth != null )
			{
				( (GALVONIA.WelraNor.Hermes.Bluetooth.BluetoothService )_bluetooth ).Dispose();
				_bluetooth = null;
			}

            if( Features.SupportsMessaging )
                _messaging = new MessagingImpl( this );

			// Scripting is recreated on each supported power-on, and whether it counts as running
			// comes from the SupportScripting bit of Reserved0Options.
			if ( Features.SupportsScripting )
			{
				if ( _scripting != null )
					((GALVONIA.WelraNor.Hermes.Perform.ScriptingService)_scripting).Dispose();
                _scripting = new GALVONIA.WelraNor.Hermes.Perform.ScriptingService( this );
				_scriptingIsRunning = Features.SupportsScripting && 
                    ( ( (Reserved0)_pwOnData.Reserved0Options ) & Reserved0.SupportScripting ) == Reserved0.SupportScripting;
			}

            _logging = new LoggingService( this );

			if ( ( _pwOnData.HardwareOptions & HardwareOptions.OrdercardAvailable ) != 0 )
			{
				if ( _ordercard != null )
					_ordercard.Dispose();
				_ordercard = new GALVONIA.WelraNor.Hermes.Ordercard.OrdercardImpl( this );
			}
			else if ( _ordercard != null )
			{
				_ordercard.Dispose();
                _ordercard = null;
			}

			_firmwareUpgradeFailed = ( _pwOnData.Reserved0 & 0x0100 ) != 0;

			// A new cryptography service is created on each power-on and told whether this
			// version's cryptography is marked broken. Without support the reference is dropped,
			// so block decoding skips it.
			if ( Features.SupportsCryptography )
			{
                _cryptography = new CryptographyService( this, Features.IsCryptoBroken );
			}
            else if ( _cryptography != null )
            {
                _cryptography = null;
            }

            SetVersion( _pwOnData.Version );
            this.Android = GALVONIA.WelraNor.Hermes.ServiceFactory.CreateAndroid(this);
            // Defaults to SolO and switches to SolT only when that hardware bit is set.
            _displayType = SolDisplayType.SolO;

            if ( ( _pwOnData.HardwareOptions & HardwareOptions.SolT ) != 0 )
                _displayType = SolDisplayType.SolT;

            // Commands queued for the previous session are discarded before the new session's
            // commands are added.
            if ( Commands.CommandList != null )    
                 Commands.CommandList.Clear();

		    //Add CMD_START_SESSION
		    Commands.AddCMDBlock( 0, 0, false,
		        ProtocolLayer.ProtocolFactory.CreateCommand( _pwOnData.BuildStartSessionCommand() ) );

            // Set-config is queued only for version 1.8 or later, so a 1.7 device gets only the
            // start-session block.
            if( _pwOnData.Version >= new Version( 1, 8 ) )
            {
                //Add CMD_SET_CONFIG
                Commands.AddCMDBlock( 2, 0, false, ProtocolLayer.ProtocolFactory.CreateCommand( BuildSetConfigCommand() ) );
            }
            _logger.Info(string.Concat(new object[]{ "ReceivedPowerOnOverride end callingThread=", System.Threading.Thread.CurrentThread.ManagedThreadId, "/", System.Threading.Thread.CurrentThread.Name }));
		}

        /// <summary>
        /// Returns the resource checksum received in the poweron info
        /// </summary>
        /// <returns>The checksum value used by the plug and play functionality.</returns>
        public int ResourceChecksum
        {
            get { return _pwOnData.ResourceChecksum; }
        }

        /// <summary>
        /// Returns the data checksum received in the poweron info
        /// </summary>
        /// <returns>The checksum value used by the plug and play functionality.</returns>
        public int DataChecksum
        {
            get { return _pwOnData.DataChecksum; }
        }

        /// <summary>
        /// Gets the checksum of user applications.
        /// </summary>
        /// <returns>User app checksum.</returns>
        public UInt16 UserAppsChecksum
        {
            // Keeps only the low 16 bits of Reserved1; for example, 0x12345678 gives 0x5678.
            get { return ( UInt16 )( _pwOnData.Reserved1 & 0xFFFF ); }
        }

		public override HermesManager.ConnectionType ConnectionType
		{
			get { return _pwOnData.ConnectionType; }
		}

		#region ISol Members

	    GALVONIA.WelraNor.Hermes.Android.IAndroid ISol.Android
	    {
	        get { return Android; }
	    }

	    GALVONIA.WelraNor.Hermes.IMacros ISol.Macros
	    {
	        get { return Macros; }
	    }

	    #endregion

		#region IDisposable Members

		/// <summary>
		/// Disposes the Bluetooth, messaging, ordercard and scripting services before disposing the
		/// base device.
		/// </summary>
		public override void Dispose()
		{
            _logger.Info(string.Concat(new object[]{ "Dispose start callingThread=", System.Threading.Thread.CurrentThread.ManagedThreadId, "/", System.Threading.Thread.CurrentThread.Name }));
			if (_bluetooth != null)
				((GALVONIA.WelraNor.Hermes.Bluetooth.BluetoothService)_bluetooth).Dispose();
            if (_messaging != null)
                _messaging.Dispose();
        	if ( _ordercard != null )
				_ordercard.Dispose();
			if ( _scripting != null )
				((GALVONIA.WelraNor.Hermes.Perform.ScriptingService)_scripting).Dispose();

		    base.Dispose();
            _logger.Info(string.Concat(new object[]{ "Dispose end callingThread=", System.Threading.Thread.CurrentThread.ManagedThreadId, "/", System.Threading.Thread.CurrentThread.Name }));
		}

		#endregion

		/// <summary>
		/// The non-short-circuit |= lets every decoder see each block even after an earlier one has
		/// handled it. The result is true if any of them handled it.
		/// </summary>
		protected override bool ProcessCommandsBlock( GALVONIA.WelraNor.Utils.Hermes.RawCommandBlock block )
		{
			bool result = base.ProcessCommandsBlock( block );

			if ( _bluetooth != null )
				result |= ( ( GALVONIA.WelraNor.Hermes.Bluetooth.BluetoothService )_bluetooth ).DecodeReceivedComandBlock( block );

			if ( _scripting != null )
				result |= ( ( GALVONIA.WelraNor.Hermes.Perform.ScriptingService  )	_scripting ).DecodeReceivedComandBlock( block );

			if ( _logging != null )
				result |= _logging.DecodeReceivedComandBlock( block );

			if ( _cryptography != null )
                result |= ( ( GALVONIA.WelraNor.Hermes.Cryptography.CryptographyService )	_cryptography ).DecodeReceivedComandBlock( block );

			return result;
		}
	}
}
