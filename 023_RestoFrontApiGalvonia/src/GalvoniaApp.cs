/*
 * Connects the front office to the Galvonia terminal network and routes its events to logging and
 * a power-on handler. Start creates the handler and facade, hooks error and connection events,
 * opens the link, then subscribes to power-on events on the facade's Hermes object.
 */
using System;

using GALVONIA.WelraNor;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.HermesManager;

using Resto.Front.Api.Galvonia.Helpers;

namespace Resto.Front.Api.Galvonia
{
	public class GalvoniaApp : IDisposable
	{
		private DevicePowerOnHandler devicePowerOnHandler;
		private WelraNorFacade galvoniaFacade;

		~GalvoniaApp()
		{
			Dispose();
		}

		public void Start()
		{
			PluginContext.Log.Info("Start service");

			this.devicePowerOnHandler = new DevicePowerOnHandler();

			try
			{
				galvoniaFacade = new WelraNorFacade();
				galvoniaFacade.ErrorProvider += Galvonia_ErrorProvider;
				galvoniaFacade.Connected += Galvonia_Connected;

				var config = new OMConfig(GalvoniaPlugin.Instance.Config.ComPort, Environment.MachineName)
				{
					EnableEthernet = true
				};

				// With a COM port configured, the first open tries radio and Ethernet together.
				if (!String.IsNullOrEmpty(GalvoniaPlugin.Instance.Config.ComPort))
				{
					config.EnableRadio = true;
					PluginContext.Log.InfoFormat("Creating a connection to {0} serial port", GalvoniaPlugin.Instance.Config.ComPort);
					galvoniaFacade.Open(config);
				}

				// Hermes is still null when no port is set or the radio open produced none, so the
				// link is reopened with Ethernet only.
				if (galvoniaFacade.Hermes == null)
				{
					config.EnableRadio = false;
					galvoniaFacade.Open(config);
				}

				this.galvoniaFacade.Hermes.DevicePowerOn += Galvonia_DevicePowerOn;
			}
			catch (Exception ex)
			{
				PluginContext.Log.Error("Init exception", ex);
				// Any failure during setup releases whatever was already created.
				Dispose();
			}
		}

		void Galvonia_DevicePowerOn(object sender, PowerOnEventArgs e)
		{
			PluginContext.Log.InfoFormat("Galvonia Power On from {0}", e.Device.SerialNumber);
			// The null check covers events arriving after Dispose has cleared the handler.
			devicePowerOnHandler?.HandleHermesDevicePowerOn(e.Device, e.ConnectionType);
		}

		void Galvonia_Connected(object sender, EventArgs e)
		{
			PluginContext.Log.Info("Connection to the Galvonia Network was established");
		}

		void Galvonia_ErrorProvider(object sender, ErrorProviderEventArgs e)
		{
			PluginContext.Log.ErrorFormat("Error received: {0}", e.ErrorMessage);
			PluginContext.Log.Error(e.Exception.ToString());
		}

		public void Dispose()
		{
			// Null checks and clearing the fields let Dispose run again, as it can from both the
			// finalizer and a failed Start.
			if (galvoniaFacade != null)
			{
				galvoniaFacade.Dispose();
				galvoniaFacade = null;
			}
			if (devicePowerOnHandler != null)
			{
				devicePowerOnHandler.Dispose();
				devicePowerOnHandler = null;
			}
			PluginContext.Log.Info("Galvonia App disposed");
			GC.SuppressFinalize(this);
		}
	}
}
