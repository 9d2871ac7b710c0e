/*
 * Represents the state entered for an unsupported device: when the state loads, it logs a warning
 * with the device's text form, clears the device screen and prints a fixed message.
 */
using System;
using GALVONIA.WelraNor.OMCmdSequences;

namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    internal class DeviceNotSupportedState : OMStateImpl
    {
        private static NLog.Logger _logger = NLog.LogManager.GetLogger("GALVONIA.WelraNor.FunctionLayer.OMStateMachine");

        public DeviceNotSupportedState() : base()
        {
            Load += new EventHandler(DeviceNotSupportedState_Load);
        }

        void DeviceNotSupportedState_Load(object sender, EventArgs e)
        {
            _logger.Warn("DeviceNotSupportedState.DeviceNotSupportedState_Load - Not supported device detected: " + Device.ToString());

            // Requires a command set that implements ILeoCommands; for any other type, commands is
            // null and the next call throws.
            OMCmdSequences.Classic.ILeoCommands commands = Commands as OMCmdSequences.Classic.ILeoCommands;

            commands.ClearScreen();
            string displayText = "Your device is not supported.";
            commands.PrintText(displayText);
        }
    }
}
