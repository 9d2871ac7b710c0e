/*
 * Takes each terminal that powers on: loads its resources, gives it its device data and form manager,
 * and shows the power-on screen, which syncs the menu and leads to the login. Also owns the notifier
 * that tells the terminals about cooked items, and reports terminals switched off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.DeviceService;
using GALVONIA.WelraNor.HermesManager;
using Resto.Front.Api.Galvonia.Forms;
using Resto.Front.Api.Galvonia.Helpers;

namespace Resto.Front.Api.Galvonia
{
	internal sealed class DevicePowerOnHandler : IDisposable
	{
		/// <summary>The terminals' resources (form layouts, record definitions, keyboards, images) beside the plug-in.</summary>
		public static readonly string ResourcesPath = Path.Combine(Path.GetDirectoryName(typeof(DevicePowerOnHandler).Assembly.Location), "Resources");

		private OrderItemReadyChangeNotifier orderItemReadyChangeNotifier;
		private readonly List<ISol> powerStateSubscriptions = new List<ISol>();

		public DevicePowerOnHandler()
		{
			orderItemReadyChangeNotifier = new OrderItemReadyChangeNotifier(GalvoniaPlugin.Instance.ObservableOrderChanged);
		}

		public void HandleHermesDevicePowerOn(IHermesDevice device, ConnectionType connectionType)
		{
			var devices = GalvoniaPlugin.Instance.Devices;
			DeviceFormManager formManager;
			lock (devices)
			{
				if (devices.TryGetValue(device, out formManager))
				{
					// powered on again: its screens start over
					formManager.Dispose();
				}

				device.Resources.Init(ResourcesPath);
				if (device.Tag == null)
				{
					device.Tag = new Dictionary<string, object>();
				}

				devices[device] = new DeviceFormManager(device);
			}

			var sol = device as ISol;
			if (sol != null)
			{
				lock (powerStateSubscriptions)
				{
					if (!powerStateSubscriptions.Contains(sol))
					{
						sol.DeviceService.PowerStateChanged += Sol_PowerStateChanged;
						powerStateSubscriptions.Add(sol);
					}
				}
			}

			new PowerOnForm(device, connectionType == ConnectionType.ETHERNET).Show();
		}

		private void Sol_PowerStateChanged(object sender, PowerStateChangedEventArgs e)
		{
			if (e.State != (byte)PowerState.POWEROFF)
			{
				return;
			}

			ISol sol;
			lock (powerStateSubscriptions)
			{
				sol = powerStateSubscriptions.Find(s => s.DeviceService == sender);
			}
			if (sol != null)
			{
				EventsHelper.OnDevicePowerOff(this, sol);
			}
		}

		public void Dispose()
		{
			lock (powerStateSubscriptions)
			{
				foreach (var sol in powerStateSubscriptions)
				{
					sol.DeviceService.PowerStateChanged -= Sol_PowerStateChanged;
				}
				powerStateSubscriptions.Clear();
			}

			if (orderItemReadyChangeNotifier != null)
			{
				orderItemReadyChangeNotifier.Dispose();
				orderItemReadyChangeNotifier = null;
			}
		}
	}
}
