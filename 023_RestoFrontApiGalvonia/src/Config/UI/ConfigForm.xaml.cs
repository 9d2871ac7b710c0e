using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Resto.Front.Api.Galvonia.Config.UI
{
    public partial class ConfigForm : Window
    {
        private static readonly TimeSpan updateTimeStep = TimeSpan.FromMinutes(15);
        private const int intervalCount = 13;

        public ConfigForm()
        {
            InitializeComponent();
            var step = updateTimeStep;
            var stepCount = (int) step.TotalMinutes;
            // Fills 13 choices in 15-minute steps: i takes the values 0, 15, … 180, giving
            // TimeSpans from 0:00 to 3:00.
            for (var i = 0; i < intervalCount * stepCount; i += stepCount)
            {
                this.cbUpdateInterval.Items.Add(TimeSpan.FromMinutes(i));
            }
            // The empty first entry lets the user choose no COM port.
            cbComPort.Items.Add(string.Empty);
            try
            {
                foreach (var port in SerialPort.GetPortNames())
                {
                    this.cbComPort.Items.Add(port);
                }
            }
            catch (System.ComponentModel.Win32Exception)
            { }
        }

        private void BtnSave_OnClick(object sender, RoutedEventArgs e)
        {
            // GetValueOrDefault turns an unset (null) checkbox state into false.
            GalvoniaPlugin.Instance.Config.EnableActionLog = chbEnableActionLog.IsChecked.GetValueOrDefault();
            GalvoniaPlugin.Instance.Config.PaymentEnabled = chbPaymentEnabled.IsChecked.GetValueOrDefault();
            GalvoniaPlugin.Instance.Config.ShowOrderSum = chbShowOrderSum.IsChecked.GetValueOrDefault();
            GalvoniaPlugin.Instance.Config.ShowKitchenName = chbShowKitchenName.IsChecked.GetValueOrDefault();
            GalvoniaPlugin.Instance.Config.CanUseRadioConnection = chbCanUseRadioConnection.IsChecked.GetValueOrDefault();
            // The port is read from Text, so an empty selection saves an empty string.
            GalvoniaPlugin.Instance.Config.ComPort = this.cbComPort.Text;
            // With no interval selected, the stored MenuUpdateIntervalMs stays as it was.
            if (this.cbUpdateInterval.SelectedItem != null)
            {
                GalvoniaPlugin.Instance.Config.MenuUpdateIntervalMs = (int) ((TimeSpan) this.cbUpdateInterval.SelectedItem).TotalMilliseconds;
            }
            
            GalvoniaPlugin.Instance.Config.Save();
            DialogResult = true;
            Close();
        }

        public void Init(GalvoniaConfig config)
        {
            chbEnableActionLog.IsChecked = config.EnableActionLog;
            chbPaymentEnabled.IsChecked = config.PaymentEnabled;
            chbShowOrderSum.IsChecked = config.ShowOrderSum;
            chbShowKitchenName.IsChecked = config.ShowKitchenName;
            chbCanUseRadioConnection.IsChecked = config.CanUseRadioConnection;
            if (!string.IsNullOrEmpty(config.ComPort))
            {
                // The port is matched without regard to case; if it is not listed, the selection
                // is set to null.
                var cbItem = cbComPort.Items.OfType<string>().FirstOrDefault(i => config.ComPort.Equals(i, StringComparison.CurrentCultureIgnoreCase));
                this.cbComPort.SelectedItem = cbItem;
            }
            // Selects the listed TimeSpan equal to config.MenuUpdateInterval.
            cbUpdateInterval.SelectedItem = config.MenuUpdateInterval;
        }
    }
}
