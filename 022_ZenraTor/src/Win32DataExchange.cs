/*
 * Bridges a COM host and the Hermes communication layer: host telegrams go into an
 * OCXCommXMLandConnection object, and its SendDataToHost output returns to the host through
 * OnReceivedData. Incoming Hermes command blocks are either handled as power-on, optionally
 * answered with a start-session command, or forwarded as Base64 through OnReceivedCMDBlock.
 * Outgoing Hermes blocks are queued per device in HermesDeviceDataManager and flushed when the
 * queue reaches a size limit or when TransmitHermesData is called. Event subscription and
 * forwarding to the host serialize on the instance lock. DisconnectAll disposes and releases the
 * connection object that most other members use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using NLog;
using GALVONIA.WelraNor.Utils.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using System.Globalization;
using GALVONIA.WelraNor.Special.Interop.CommonObjects;
using GALVONIA.WelraNor.Devices.Hermes;

namespace ZenraTor
{
	/// <summary>
	/// These delegates are hidden from COM; the host sees the callbacks through the IReceivedData
	/// source interface instead.
	/// </summary>
	[ComVisible(false)]
	public delegate void ReceivedDataDelegate(string strData);
	[ComVisible(false)]
	public delegate void RS232ReceivedDataDelegate(string strData);
	[ComVisible(false)]
	public delegate void HermesPowerOnDelegate(int serialNo, string strTele);
	[ComVisible(false)]
	public delegate void OnReceivedCMDBlockDelegate(int serialNo, int service, int id, string data);
	[ComVisible(false)]
	public delegate void OnValueChangedDelegat(string type, string elementID, string value);

	/// <summary>
	/// With ClassInterfaceType.None only IWin32DataExchange is exposed as the class's COM
	/// interface, and ComSourceInterfaces raises each event to COM sinks through the IReceivedData
	/// method of the same name, so event and method names must stay in step.
	/// </summary>
	[Guid("326ED295-EE3A-4680-ABBA-F4EE72408614"), ClassInterface(ClassInterfaceType.None), ProgIdAttribute("ZenraTor.Win32DataExchange"), ComSourceInterfaces(typeof(ZenraTor.IReceivedData))]
	public class Win32DataExchange : IWin32DataExchange
	{
		/// <summary>
		/// Cleared by DisconnectAll; while false, output from the connection object is no longer
		/// forwarded to the host.
		/// </summary>
		private bool _isConnected = true;
		/// <summary>
		/// Set by HermesEnableAutomaticStartSessionResponse; when true, a power-on from a solar
		/// device triggers a start-session exchange before the host is told.
		/// </summary>
		private bool _enableAutoStartSession = true;
		private OCXCommXMLandConnection _ocxComm;

		static private NLog.Logger _logger = NLog.LogManager.GetLogger("Win32DataExchange");

		/// <summary>
		/// Event called when data has been received
		/// </summary>
		private ReceivedDataDelegate OnReceivedDataCallback;
		/// <summary>
		/// Backing fields for the public events; their accessors lock on this instance, the same
		/// lock the forwarding code takes.
		/// </summary>
		private HermesPowerOnDelegate OnHermesPowerOnCallback;
		private OnReceivedCMDBlockDelegate OnReceivedCMDBlockCallback;
		private OnValueChangedDelegat OnValueChangedCallback;

		/// <summary>
		/// Clears the device data in HermesDeviceDataManager, which is reached through its type and
		/// so shared by every instance, before wiring the connection object's outgoing data and
		/// received command blocks to this instance.
		/// </summary>
		public Win32DataExchange()
		{
			HermesDeviceDataManager.Clear();

			_ocxComm = new OCXCommXMLandConnection();
			_ocxComm.SendDataToHost += CCWServer_SendDataToHost;
			_ocxComm.Received += HermesComm_Received;
		}

		///Connection
		public void DisconnectAll()
		{
			_logger.Info("Win32DataExchange.DisconnectAll()");

			// Taking the same lock as CCWServer_SendDataToHost means no forward is in progress
			// while the connection object is unhooked and disposed.
			Monitor.Enter(this);
			_isConnected = false;
			_ocxComm.SendDataToHost -= CCWServer_SendDataToHost;
			_ocxComm.Dispose();
			_ocxComm = null;
			Monitor.Exit(this);
		}

		/// <summary>
		/// Forwards data from the connection object to host subscribers while holding the instance
		/// lock; a subscriber exception is logged as fatal and shown in a message box rather than
		/// passed back to the connection object.
		/// </summary>
		private void CCWServer_SendDataToHost(string strData)
		{
			Monitor.Enter(this);
			try
			{
				if (_isConnected && OnReceivedDataCallback != null)
				{
					OnReceivedDataCallback(strData);
				}
			}
			catch (Exception ex)
			{
				string msg = "_isConnected==" + _isConnected.ToString() + "; Exception: " + ex.Message;
				_logger.FatalException(msg, ex);
				MessageBox.Show(msg);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public bool Send(string strTelegram)
		{
			// An empty telegram is ignored, and the method returns true whether or not anything
			// was passed on.
			if (strTelegram.Length > 0)
			{
				_ocxComm.ProcessReceivedData(strTelegram);
			}

			return true;
		}

		public event ReceivedDataDelegate OnReceivedData
		{
			// Synchronized on an instance accessor locks this object, matching the Monitor calls
			// used when forwarding and disconnecting.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { OnReceivedDataCallback += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { OnReceivedDataCallback -= value; }
		}

		public void SetLogging(LogType logType)
		{
			_ocxComm.SetLogging(logType);
		}

		/// <summary>
		/// Handles each reported batch block by block, in order; each block is either consumed as a
		/// power-on or forwarded to the host.
		/// </summary>
		private void HermesComm_Received(object sender, CommandBlocksReceivedEventArgs e)
		{
			foreach (RawCommandBlock block in e.CommandBlocks)
			{
				byte[] data = new byte[block.Data.Count];
				block.Data.CopyTo(data, 0);

				bool handled = false;

				// Service 0 at address 0 with first byte 0x01 is taken as an automatic power-on;
				// any other block, including other service-0 blocks, falls through to the generic
				// forward.
				if (block.ServiceId == 0 && block.Address == 0)
				{
					//Power On Automatic
					if (block.Data[0] == 0x01)
					{
						// Drops commands queued for the device before the power-on; the returned
						// list is not sent.
						HermesDeviceDataManager.ClearOutCmds(e.SourceId);

						bool onPower = true;
						if (_enableAutoStartSession)
						{
							var device = DeviceEVENTPowerOnFactory.BuildPWOnData(new CommandBlock(block));
							if (device.DeviceType == HermesDeviceType.SolDevice)
							{
								//Start Session!
								var solarDevice = (DeviceEVENTSolPowerOn)device;
								var devData = HermesDeviceDataManager.GetDeviceData(e.SourceId);
								// If StartSession rejects the session ID, the host gets no
								// power-on callback, yet the block still counts as handled and is
								// not forwarded as a command block.
								if (devData.StartSession(solarDevice.SessionID))
								{
									// The start-session command goes through the normal queue, so
									// it only leaves when the queue reaches the flush size or
									// TransmitHermesData is called.
									this.SendHermesData(e.SourceId, 0, 0, solarDevice.BuildStartSessionCommand());
								}
								else
								{
									//do not send power on
									onPower = false;
								}
							}
						}

						if (onPower && OnHermesPowerOnCallback != null)
						{
							OnHermesPowerOnCallback(e.SourceId, Convert.ToBase64String(data, 0, data.Length));
						}
						handled = true;
					}
				}

				// Blocks not consumed as power-on are forwarded with service, address and Base64
				// data; with no subscriber they are dropped.
				if (!handled && OnReceivedCMDBlockCallback != null)
					OnReceivedCMDBlockCallback(e.SourceId, block.ServiceId, block.Address, Convert.ToBase64String(data));
			}
		}

		public void TransmitHermesData(int serialNo)
		{
			// Takes the device's queued blocks through ClearOutCmds; a null result skips the send.
			IEnumerable<RawCommandBlock> cmds = HermesDeviceDataManager.ClearOutCmds(serialNo);
			if (cmds != null)
				_ocxComm.Send(serialNo, cmds);
		}

		public void HermesEnableAutomaticStartSessionResponse(int enable)
		{
			// Only 0 and 1 are accepted; any other value throws and leaves the setting unchanged.
			if (enable == 0)
				_enableAutoStartSession = false;
			else if (enable == 1)
				_enableAutoStartSession = true;
			else
				throw new ArgumentOutOfRangeException("enable", "0=disable; 1=enable");
		}

		public void SendHermesServiceData(int serialNo, int service, string data)
		{
			// Service data always uses control ID 0.
			this.SendHermesData(serialNo, service, 0, data);
		}

		public void SendHermesData(int serialNo, int service, int ctrlID, string data)
		{
			this.SendHermesData(serialNo, service, ctrlID, BuildDataFromAsciiHexData(data));
		}

		/// <summary>
		/// Parses pairs of hex digits after removing spaces, e.g. "01 A2 ff" becomes "01A2ff" and
		/// yields bytes 0x01, 0xA2, 0xFF; an odd digit count makes Substring throw, and a non-hex
		/// pair makes byte.Parse throw.
		/// </summary>
		private static IList<byte> BuildDataFromAsciiHexData(string data)
		{
			// Capacity is estimated before spaces are removed, so it can exceed the final byte
			// count.
			List<byte> block = new List<byte>(data.Length / 2);
			data = data.Replace(" ", "");
			for (int i = 0; i < data.Length; i += 2)
			{
				string strHexByte = data.Substring(i, 2);
				block.Add(byte.Parse(strHexByte, NumberStyles.AllowHexSpecifier));
			}

			return block;
		}

		public void SendHermesData(int serialNo, int service, int ctrlID, IList<byte> data)
		{
			HermesDeviceData devData = HermesDeviceDataManager.GetDeviceData(serialNo);
			// Service 0x03 blocks are marked as events in the queued RawCommandBlock.
			bool isEvent = service == 0x03;
			devData.AddOutBlock(new RawCommandBlock(service, ctrlID, isEvent, data));

			// Once this device's queued size reaches 236 the queue is sent at once, e.g. a queue
			// at 230 plus a block that brings it to 240 triggers a send; smaller queues wait for
			// TransmitHermesData.
			if (devData.GetOutBufferSize() >= 236)
				TransmitHermesData(serialNo);
		}

		public event HermesPowerOnDelegate OnHermesPowerOn
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { OnHermesPowerOnCallback += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { OnHermesPowerOnCallback -= value; }
		}

		public event OnReceivedCMDBlockDelegate OnReceivedCMDBlock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { OnReceivedCMDBlockCallback += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { OnReceivedCMDBlockCallback -= value; }
		}

		public event OnValueChangedDelegat OnValueChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { OnValueChangedCallback += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { OnValueChangedCallback -= value; }
		}

		public void DownloadResources(int serialNo, string resourcePath)
		{
		}

		/// <summary>
		/// Like Log and SetLogging, this passes straight to the connection object that
		/// DisconnectAll releases.
		/// </summary>
		public string LogDirectory
		{
			get
			{
				return _ocxComm.LogDirectory;
			}
			set
			{
				_ocxComm.LogDirectory = value;
			}
		}

		public void Log(string message)
		{
			_ocxComm.Log(message);
		}
	}

	public delegate void SendDataToHostEventHandler(string strData);
}
