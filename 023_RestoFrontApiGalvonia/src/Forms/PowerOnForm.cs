/*
 * Brings a handheld device into sync with the plugin after power-on, then hands it over to the
 * login form. OnLoaded compares the checksums the device reports with those saved for its serial
 * number. It starts a record-set download when data is stale and a resource download when
 * resources are stale. Each download ends by asking the device for a fresh checksum. The checksum
 * callbacks save the new values and open the login form once nothing is left to sync. resInSync
 * and dataInSync are shared by OnLoaded and the callbacks, so a data-only resync still reaches
 * login from DataChecksumReceived.
 */
using System;
using System.Linq;
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.FileIO;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes.Resources;
using Resto.Front.Api.Galvonia.BeltPrinter;
using Resto.Front.Api.Galvonia.Config;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Helpers.Nomenclature;
using Resto.Front.Api.Galvonia.Resources;

namespace Resto.Front.Api.Galvonia.Forms
{
    internal sealed class PowerOnForm : BaseForm
    {
        private bool resInSync;
        private bool dataInSync;
        private int menuCheckSum;
        /// <summary>
        /// Set once from the constructor; IP devices may always sync, and radio devices skip the
        /// slow-link warning only when this is true.
        /// </summary>
        private readonly bool connectedViaIP;

        private Label lblProgress;
        private ProgressBar progress;

        public PowerOnForm(IHermesDevice device, bool isConnectedViaIP)
            : base(device)
        {
            connectedViaIP = isConnectedViaIP;
        }

        protected override void OnLoad()
        {
            base.OnLoad();

            lblProgress = new Label(this) { Visible = false, Left = 5, Top = 213, Height = 20, TextAlignment = HorizontalAlignment.Center };
            // Centres the label inside the 272-pixel screen width: 272 - 5 * 2 = 262 pixels wide.
            lblProgress.Width = 272 - lblProgress.Left * 2;
            progress = new ProgressBar(this) { Visible = false, Left = 5, Top = 235, Height = 20 };
            progress.Width = 272 - progress.Left * 2;
        }

        protected override void OnLoaded()
        {
            // Non-ISol devices get no sync and never leave this form.
            var hermesSol = Device as ISol;
            if (hermesSol == null)
            {
                return;
            }
            hermesSol.Transmit();

            // The nomenclature must finish initialising before its checksum and record sets are
            // read, otherwise an incomplete menu would be pushed and saved as current.
            GalvoniaPlugin.Instance.Nomenclature?.Inited.Wait();
            menuCheckSum = GalvoniaPlugin.Instance.Nomenclature.NomenclatureSets.CheckSum;
            hermesSol.SetRecordSets(GalvoniaPlugin.Instance.Nomenclature.NomenclatureSets);
            var loadedInfo = GalvoniaPlugin.Instance.DevicesInfo.GetOrAddDevice(Device.SerialNumber);

            // Saved checksums count only if they were written by the current plugin version and
            // are non-zero; otherwise both flags stay false and everything is re-downloaded.
            if (loadedInfo.PluginVersion == GalvoniaConfig.InternalVersion && loadedInfo.ResChecksum != 0 && loadedInfo.DataChecksum != 0)
            {
                if (hermesSol.ResourceChecksum == loadedInfo.ResChecksum) { resInSync = true; }
                if (hermesSol.DataChecksum == loadedInfo.DataChecksum)
                {
                    dataInSync = true;
                }
            }
            // A changed menu makes the device's record sets outdated even when its data checksum
            // still matches the saved one.
            if (loadedInfo.MenuChecksum != menuCheckSum)
            {
                dataInSync = false;
            }

            // Over radio, when radio sync is disabled, a device that needs any sync only gets a
            // message and stays on this form.
            if (!GalvoniaPlugin.Instance.Config.CanUseRadioConnection && !connectedViaIP)
            {
                if (!dataInSync || !resInSync)
                {
                    hermesSol.ShowOkMessage(GalvoniaResources.UseRadioConnectionWarning);
                    return;
                }
            }

            var initMessage = new Label(this) { Width = 272, Text = GalvoniaResources.InitMenu };
            if (!connectedViaIP)
            {
                // Each non-empty line of the warning text becomes its own label, stacked 20 pixels
                // apart from y = 265 down.
                var warnings = GalvoniaResources.SlowRadioConnectionWarning.Replace("\r", string.Empty).Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                var top = 265;
                foreach (var warning in warnings)
                {
                    var warningLabel = new Label(this) { Width = 272, Top = top, Text = warning };
                    top += 20;
                }
            }

            if (!dataInSync || !resInSync)
            {
                lblProgress.Visible = true;
                progress.Visible = true;
            }

            if (!dataInSync)
            {
                initMessage.Text = GalvoniaResources.SyncLists;
                lblProgress.Text = ToPercentString(0);
                progress.Value = 0;

                // Data and resource downloads can both start here; when both run, only the
                // resource checksum callback opens login.
                var recordSets = Device.GetRecordSets();
                var recordSetCount = recordSets.Count;
                var curPos = 0;

                foreach (var recordSet in recordSets.Values)
                {
                    hermesSol.Data.Download(recordSet);
                    curPos++;
                    // Progress is whole percent of record sets sent: with 3 sets it shows 33, 66,
                    // then 100.
                    Device.Invoke(() => SetProgress(curPos * 100 / recordSetCount));
                    Device.Transmit();
                }
                // The device's new data checksum is saved by DataChecksumReceived so the next
                // power-on can skip this download.
                hermesSol.Data.GetChecksum(DataChecksumReceived);
            }

            if (!resInSync)
            {
                initMessage.Text = GalvoniaResources.SyncResources;
                lblProgress.Text = ToPercentString(0);
                progress.Value = 0;
                PluginContext.Log.WarnFormat("{0} is NOT IN SYNC --> downloading resources.", hermesSol);
                hermesSol.Resources.Download(ResDownloadProgress);
            }

            if (dataInSync && resInSync)
            {
                PluginContext.Log.WarnFormat("{0} is in SYNC --> goto LOGIN.", hermesSol);
                ShowLogin();
            }
        }

        protected override void OnDestroying()
        {
            base.OnDestroying();
            PluginContext.Log.InfoFormat("{0} disposed", this);
        }

        /// <summary>
        /// Callback of the resource download. At 100 percent it asks for the resource checksum,
        /// which continues the flow in ResChecksumReceived.
        /// </summary>
        private void ResDownloadProgress(int percent)
        {
            Device.Invoke(() => SetProgress(percent));
            Device.Transmit();

            if (percent == 100)
            {
                Device.Resources.GetChecksum(ResChecksumReceived);
            }
        }

        private void SetProgress(int percent)
        {
            lblProgress.Text = ToPercentString(percent);
            progress.Value = percent;
        }

        /// <summary>
        /// Saving the plugin version here is what lets the version check in OnLoaded accept the
        /// stored checksums next time.
        /// </summary>
        private void ResChecksumReceived(int checksum)
        {
            var loadedInfo = GalvoniaPlugin.Instance.DevicesInfo.GetOrAddDevice(Device.SerialNumber);
            loadedInfo.ResChecksum = checksum;
            loadedInfo.PluginVersion = GalvoniaConfig.InternalVersion;
            GalvoniaPlugin.Instance.DevicesInfo.Save();

            ShowLogin();
        }

        private void DataChecksumReceived(int checksum)
        {
            var loadedInfo = GalvoniaPlugin.Instance.DevicesInfo.GetOrAddDevice(Device.SerialNumber);
            loadedInfo.DataChecksum = checksum;
            // Storing the menu checksum together with the data checksum lets a later menu change
            // force a data resync.
            loadedInfo.MenuChecksum = menuCheckSum;
            GalvoniaPlugin.Instance.DevicesInfo.Save();

            // When resources are also downloading, login waits for ResChecksumReceived instead.
            if (resInSync)
            {
                ShowLogin();
            }
        }

        /// <summary>
        /// Repeats the OnLoaded test that decides whether the saved checksums may be compared at
        /// all.
        /// </summary>
        private bool ReadChecksum()
        {
            var checksums = GalvoniaPlugin.Instance.DevicesInfo.GetOrAddDevice(Device.SerialNumber);
            return checksums.PluginVersion == GalvoniaConfig.InternalVersion && checksums.ResChecksum != 0 && checksums.DataChecksum != 0;
        }

        /// <summary>
        /// The Bluetooth service query runs asynchronously; navigation to login does not wait for
        /// its result.
        /// </summary>
        private void ShowLogin()
        {
            (Device as ISol)?.Bluetooth?.GetBTServices(BTServicesReceived);
            NavigateTo<LoginForm>();
        }

        private void BTServicesReceived()
        {
            var hermesSol = (ISol)Device;
            // Registers a belt-printer helper in the device data under "DEVICE_SPOOLER" once the
            // Bluetooth services are known.
            Device.GetDeviceData()["DEVICE_SPOOLER"] = new BeltPrinterHelper(Device);
            PluginContext.Log.InfoFormat("BTServicesReceived count {0}", hermesSol.Bluetooth.BTServices.Count);
        }

        private static string ToPercentString(int persent) =>
            string.Format(GalvoniaResources.PercentFormat, persent);

        public override void Localize()
        {
        }
    }
}
