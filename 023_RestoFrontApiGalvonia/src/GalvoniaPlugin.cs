/*
 * Serves as the plugin entry point. The constructor records the host culture, currency settings,
 * config and device-load info. It then subscribes to culture changes, adds a plugins-menu button,
 * and starts GalvoniaApp and the nomenclature builder. The static Instance points at the most
 * recently constructed plugin, so other code can reach its config, nomenclature, device info and
 * sum formatting. Dispose first returns every registered device to the login form, then tears down
 * the app, subscriptions and nomenclature, nulling each one so a repeated call skips it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Galvonia.Config;
using Resto.Front.Api.Galvonia.Config.UI;
using Resto.Front.Api.Galvonia.Forms;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Helpers.Nomenclature;
using Resto.Front.Api.Galvonia.Resources;
using GALVONIA.WelraNor.Hermes;

namespace Resto.Front.Api.Galvonia
{
	[PluginLicenseModuleId(ModuleId)]
	public sealed class GalvoniaPlugin : IFrontPlugin
	{
		private const int ModuleId = 21005818;

		private GalvoniaApp galvoniaApp;
		private CompositeDisposable subscriptions;

		public CultureInfo HostTerminalCulture { get; private set; }
		/// <summary>
		/// Each device maps to the form manager that drives its screens; NotifyOnDispose walks this
		/// map to reset every device on shutdown.
		/// </summary>
		internal readonly IDictionary<IHermesDevice, DeviceFormManager> Devices = new Dictionary<IHermesDevice, DeviceFormManager>();
		private readonly ICurrencySettings currencySettings;
		private readonly GalvoniaConfig config;
		private readonly DevicesLoadedInfo devicesInfo;

		public IObservable<IOrder> ObservableOrderChanged { get; private set; }

		private static GalvoniaPlugin instance;

		private NomenclatureSetsBuilder nomenclature;

		public GalvoniaPlugin()
		{
			// Set before anything else, so Instance already refers to this plugin while the
			// remaining constructor steps run.
			instance = this;

			galvoniaApp = new GalvoniaApp();
			if (galvoniaApp == null)
			{
				PluginContext.Log.Warn("Galvonia will not start: galvoniaApp is empty.");
				return;
			}
			HostTerminalCulture = PluginContext.Operations.GetHostTerminalSettings().Culture;
			currencySettings = PluginContext.Operations.GetHostRestaurant().Currency;
			config = GalvoniaConfig.Load(PluginContext.Integration.GetConfigsDirectoryPath());
			devicesInfo = DevicesLoadedInfo.Load(PluginContext.Integration.GetDataStorageDirectoryPath());
			ObservableOrderChanged = PluginContext.Notifications.OrderChanged;

			// Both disposables are held together, so a single Dispose releases the culture handler
			// and the menu button.
			subscriptions = new CompositeDisposable
			{
				PluginContext.Notifications.CurrentCultureChanged
					.Subscribe(xc => ReinitializeCultureSubscribe(xc.Item1, xc.Item2)),
				PluginContext.Operations
					.AddButtonToPluginsMenu(GalvoniaResources.ConfigButton, x => ShowConfigEditor())
			};

			nomenclature = new NomenclatureSetsBuilder();
			// Reads Config, so it depends on config having been loaded above.
			nomenclature.Init(Config.MenuUpdateInterval);

			galvoniaApp.Start();
		}

		public void Dispose()
		{
			// Runs while galvoniaApp is still alive, before anything below is disposed.
			NotifyOnDispose();

			if (galvoniaApp != null)
			{
				galvoniaApp.Dispose();
				galvoniaApp = null;
			}

			if (subscriptions is not null)
			{
				subscriptions.Dispose();
				subscriptions = null;
			}

			if (nomenclature is not null)
			{
				nomenclature.Dispose();
				nomenclature = null;
			}

			PluginContext.Log.Info("Galvonia plugin stopped");
		}

		private void NotifyOnDispose()
		{
			foreach (var device in Devices)
			{
				// The work is handed to the device's own Invoke: the manager navigates to
				// LoginForm, given the TablesForm, and ISol devices are then restarted.
				device.Key.Invoke(() =>
				{
					device.Value.NavigateTo<LoginForm>(device.Value.GetForm<TablesForm>());
					if (device.Key is ISol sol)
						sol.RestartSol();
				});
			}
		}

		public static GalvoniaPlugin Instance => instance;
		public bool IsFastFood => false;
		public GalvoniaConfig Config => config;
		public NomenclatureSetsBuilder Nomenclature => nomenclature;
		public DevicesLoadedInfo DevicesInfo => devicesInfo;

		/// <summary>
		/// With ShowFractionalPart off, the format is "c0" and no decimals are printed; otherwise
		/// "c" prints CurrencyDecimalDigits places, e.g. 12.5 with 2 digits becomes 12.50 plus the
		/// currency symbol. The sum is first rounded with the same digit count and the minimum
		/// denomination.
		/// </summary>
		public string FormatSum(decimal sum)
		{
			var numberInfo = GetNumberFormatInfo();
			var format = currencySettings.ShowFractionalPart ? "c" : "c0";
			sum = CollectionsHelper.MoneyRound(Convert.ToDecimal(sum), numberInfo.CurrencyDecimalDigits, currencySettings.MinimumDenomination, false);
			return sum.ToString(format, numberInfo);
		}

		public NumberFormatInfo GetNumberFormatInfo()
		{
			var formatInfo = currencySettings.FormatInfo;

			// An empty symbol is replaced with the current UI culture's symbol, written into the
			// object FormatInfo returned.
			if (string.IsNullOrEmpty(formatInfo.CurrencySymbol))
			{
				formatInfo.CurrencySymbol = CultureInfo.CurrentUICulture.NumberFormat.CurrencySymbol;
			}

			return formatInfo;
		}

		private void ShowConfigEditor()
		{
			var needToRestart = false;
			// The dialog gets its own STA thread; Join blocks the caller until it closes, and then
			// needToRestart holds its result.
			var thread = new Thread(() =>
			{
				var form = new ConfigForm();
				form.Init(Config);
				needToRestart = form.ShowDialog() ?? false;
			});

			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			// A true dialog result rebuilds the app and the nomenclature builder, so the new
			// interval and settings take effect.
			if (needToRestart)
			{
				galvoniaApp?.Dispose();
				galvoniaApp = new GalvoniaApp();
				galvoniaApp.Start();

				nomenclature?.Dispose();
				nomenclature = new NomenclatureSetsBuilder();
				nomenclature.Init(Config.MenuUpdateInterval);
			}
		}

		private void ReinitializeCultureSubscribe(CultureInfo culture = null, CultureInfo uiCulture = null)
		{
			// Only when both are null does it fall back to the host terminal's cultures.
			if (culture == null && uiCulture == null)
			{
				var hostSettings = PluginContext.Operations.GetHostTerminalSettings();
				culture = hostSettings.Culture;
				uiCulture = hostSettings.UICulture;
			}
			CultureInfo.CurrentCulture = culture;
			CultureInfo.CurrentUICulture = uiCulture;
			// The defaults apply to threads created later, while the two lines above change only
			// the current thread.
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
			HostTerminalCulture = culture;
		}
	}
}
