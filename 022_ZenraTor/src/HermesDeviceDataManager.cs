/*
 * Static registry mapping serial numbers to HermesDeviceData.
 */
using System.Collections.Generic;
using GALVONIA.WelraNor.Utils.Hermes;

namespace ZenraTor
{
    class HermesDeviceDataManager
    {

        /// <summary>
        /// Shared process-wide through a static field; a plain Dictionary with no locking.
        /// </summary>
        static Dictionary<int, HermesDeviceData> _devices = new Dictionary<int, HermesDeviceData>();

        /// <summary>
        /// Drops every device's state, including queued out blocks.
        /// </summary>
        public static void Clear()
        {
            _devices.Clear();
        }

        public static IEnumerable<RawCommandBlock> ClearOutCmds(int serialNo)
        {
            HermesDeviceData thisDeviceData = GetDeviceData(serialNo);
            return thisDeviceData.ClearOutCmds();
        }

        /// <summary>
        /// Never returns null: an unknown serial number gets a new, empty entry.
        /// </summary>
        public static HermesDeviceData GetDeviceData(int serialNo)
        {
            HermesDeviceData data;
            if (_devices.TryGetValue(serialNo, out data))
                return data;

            data = new HermesDeviceData();
            _devices.Add(serialNo, data);
            return data;
        }
    }
}
