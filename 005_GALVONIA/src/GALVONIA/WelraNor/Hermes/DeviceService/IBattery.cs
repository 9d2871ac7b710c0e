/*
 * Declares the battery interface, a call that enables battery events for a list of byte values and
 * the event that delivers them.
 */
using GALVONIA.WelraNor.Debugging;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Implementation;
using System;
using System.Collections.Generic;


namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    public interface IBattery
    {
        void EnableBatteryEvents(IList<byte> values);

        event EventHandler<GALVONIA.WelraNor.Hermes.DeviceService.BatteryEventArgs> BatteryEvent;
    }
}
