// Stand-in for OpenNETCF.Windows.Forms.SystemInformation2 (power status of a Windows CE device),
// read here from System.Windows.Forms.SystemInformation.
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
    public static class SystemInformation2
    {
        public static PowerStatus2 PowerStatus
        {
            get { return new PowerStatus2(SystemInformation.PowerStatus); }
        }
    }

    public class PowerStatus2
    {
        private PowerStatus _status;

        public PowerStatus2(PowerStatus status)
        {
            _status = status;
        }

        public byte BatteryLifePercent
        {
            get
            {
                float percent = _status.BatteryLifePercent;
                return (byte)((percent < 0 || percent > 1) ? 100 : percent * 100);
            }
        }

        public BatteryChargeStatus BatteryChargeStatus
        {
            get { return _status.BatteryChargeStatus; }
        }
    }
}
