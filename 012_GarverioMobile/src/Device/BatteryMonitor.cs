/*
 * Tracks the device battery. On Windows CE it maps the percent reported by OpenNETCF to five
 * BatteryLevel bands and reads the charging flag. UpdateStatus runs at construction, on each timer
 * tick and on Update, and it raises OnStatusChanged only when the level or charging state differs
 * from the previous reading. The timer starts disabled with a one-minute interval, so periodic
 * checks begin only once Enabled is set; Free stops and disposes it.
 */
using System;
using System.Windows.Forms;
using Garverio.Mobile.Definitions;
using OpenNETCF.Windows.Forms;

namespace Garverio.Mobile.Device
{
    public class BatteryMonitor
    {
        public delegate void StatusChanged(object sender, BatteryLevel newLevel, bool isCharging);

        private Timer _internalTimer;
        private BatteryLevel _level;
        private bool _isCharging;

        public event StatusChanged OnStatusChanged;

        /// <summary>
        /// The first reading runs before any handler can subscribe, so no event fires for it.
        /// </summary>
        public BatteryMonitor()
        {
            _level = BatteryLevel.VeryHigh;
            _isCharging = false;
            UpdateStatus();

            _internalTimer = new Timer();
            _internalTimer.Enabled = false;
            _internalTimer.Interval = 60000;
            _internalTimer.Tick += new EventHandler(internalTimer_Tick);
        }

        public BatteryLevel Level
        {
            get { return _level; }
        }

        public bool IsCharging
        {
            get { return _isCharging; }
        }

        public bool Enabled
        {
            get { return _internalTimer.Enabled; }
            set { _internalTimer.Enabled = value; }
        }

        public int CheckInterval
        {
            get { return _internalTimer.Interval; }
            set { _internalTimer.Interval = value; }
        }

        /// <summary>
        /// The timer is stopped while the status is read and restarted afterwards.
        /// </summary>
        private void internalTimer_Tick(object sender, EventArgs e)
        {
            _internalTimer.Enabled = false;
            UpdateStatus();
            _internalTimer.Enabled = true;
        }

        public void Update()
        {
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            // Keeps the previous values so the change test at the end can compare against them.
            var tmpLevel = _level;
            var tmpIsCharging = _isCharging;

            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                byte level = SystemInformation2.PowerStatus.BatteryLifePercent;

                // Uses bands of 20 percent: 35 gives Low and 81 gives VeryHigh. A value above 100
                // matches no branch and keeps the previous level.
                if (level <= 20)
                    _level = BatteryLevel.VeryLow;
                else if ((level > 20) && (level <= 40))
                    _level = BatteryLevel.Low;
                else if ((level > 40) && (level <= 60))
                    _level = BatteryLevel.Medium;
                else if ((level > 60) && (level <= 80))
                    _level = BatteryLevel.High;
                else if ((level > 80) && (level <= 100))
                    _level = BatteryLevel.VeryHigh;

                BatteryChargeStatus bcs = SystemInformation2.PowerStatus.BatteryChargeStatus;
                // Charging is a flag test, so it holds even when other bits are set alongside
                // Charging.
                _isCharging = bcs != BatteryChargeStatus.Unknown && (bcs & BatteryChargeStatus.Charging) == BatteryChargeStatus.Charging;
            }
            else
            {
                // On other platforms a fixed full, not-charging state is reported.
                _level = BatteryLevel.VeryHigh;
                _isCharging = false;
            }

            if ((_level != tmpLevel) || (_isCharging != tmpIsCharging))
            {
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(this, _level, _isCharging);
                }
            }
        }
        
        public void Free()
        {
            try
            {
                Enabled = false;
                _internalTimer.Dispose();
            }
            catch { }
        }

   }
}
