/*
 * Gathers the device-level API: calls that enable flip, power and Galvonia 7 button events, a call
 * that sets a friendly exception, and properties that reach the status bar, battery, plain MSR,
 * NFC, Hitag and barcode scanner subsystems. The three events report flip, power and button state
 * changes.
 */
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Implementation;
using System;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;
using GALVONIA.WelraNor.Debugging;

using GALVONIA.WelraNor.Hermes.BarcodeScanner;
using GALVONIA.WelraNor.Hermes.Hitag;

namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    /// <summary>
    /// Marked CLS-compliant, so its public signatures are expected to avoid non-CLS types such as
    /// unsigned integers.
    /// </summary>
    [System.CLSCompliant(true)]
    public interface IDeviceService
    {
        void EnableFlipStateEvents();

        void EnablePowerStateEvents();

        /// <summary>
        /// Enables events for Galvonia 7 buttons
        /// </summary>
        /// <param name="types">The types set defines which events will be fired</param>
        void EnableGalvonia7ButtonsEvents(params Galvonia7ButtonEventType[] types);

        void SetFriendlyException();

        IStatusBar StatusBar { get; }

        IBattery Battery { get; }

        IPlainMSR MSR { get; }

        INFC NFC { get; }

        IHitag Hitag { get; }

        IBarcodeScanner BarcodeScanner { get; }

        event EventHandler<FlipStateChangedEventArgs> FlipStateChanged;
        event EventHandler<PowerStateChangedEventArgs> PowerStateChanged;
        event EventHandler<Galvonia7ButtonStateChangedEventArgs> Galvonia7ButtonStateChanged;
    }
}
