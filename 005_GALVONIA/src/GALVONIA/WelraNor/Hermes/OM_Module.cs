/*
 * Defines the core Hermes contracts. Internal services expose their service type, decode raw
 * command blocks and raise ReceivedCommandBlock. Macros carry typed commands, are written under an
 * id with an optional target path, and are run by id or by macro object. ISol joins device
 * checksums, reader availability, display type, session data and one property per subsystem
 * service.
 */
using System;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Hermes;

using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.DeviceService;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.WelraNor.Hermes.Cryptography;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Diagnostics;
using GALVONIA.WelraNor.Hermes.FileIO;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes.Hitag;
using GALVONIA.WelraNor.Hermes.Messaging;
using GALVONIA.WelraNor.Hermes.Ordercard;
using GALVONIA.WelraNor.Hermes.Maintenance;
using GALVONIA.WelraNor.Hermes.Android;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;


namespace GALVONIA.WelraNor.Hermes
{
    internal interface IHermesService : IDisposable
    {
        /// <summary>
        /// ServiceType returns a HermesService value. Some values are implicit: DIAGNOSTICS is 128,
        /// so MACROS, which follows it, is 129.
        /// </summary>
        HermesService ServiceType { get; }

        /// <summary>
        /// Tries to decode a raw command block and process it.
        /// </summary>
        /// <param name="commandBlock">The commmand block to decode and process</param>
        /// <returns>Whether the commmand block could be processed or not.</returns>
        bool DecodeReceivedComandBlock(RawCommandBlock commandBlock);

        event EventHandler<ReceivedCommandBlockEventArgs> ReceivedCommandBlock;
    }

    internal interface IHermesTreadVerification
    {
        void VerifyThread();
    }

    public interface IMacro
    {
        string TargetPath { get; }
        /// <summary>
        /// Nullable, so a macro may have no id. Read it through HasValue or ?? before use.
        /// </summary>
        int? ID { get; }

        void Write(int macroId);
        void Write(int macroId, string targetPath);
    }

    /// <summary>
    /// Pairs a macro with a command interface. For example, with
    /// IMacro&lt;IBeltPrinterCommands&gt;, Commands offers the belt printer calls.
    /// </summary>
    public interface IMacro<CMD_TYPE> : IMacro
    {
        CMD_TYPE Commands { get; }
    }

    public interface IMacros
    {
        void SetMacroResourcePath(string path);
        void RunMacro(IMacro macro);
        void RunMacro(int macroID);
        /// <summary>
        /// CMD_TYPE has no constraint, so any type compiles here. Which command types are accepted
        /// depends on the implementation.
        /// </summary>
        IMacro<CMD_TYPE> CreateMacro<CMD_TYPE>();
    }

    /// <summary>
    /// Internal form of IMacros that adds a printer macro path, printer macro runs and form
    /// loading. It is also an IHermesService, so it decodes command blocks.
    /// </summary>
    internal interface IMacrosInternal : IHermesService, IDisposable, IMacros
    {
        void SetPrinterMacroResourcePath(string path);
        void RunPrinterMacro(int macroID);
        void LoadForm(int formID);
    }

    /// <summary>
    /// Possible types of the display on the actual Sol device.
    /// </summary>
    public enum SolDisplayType
    {
        /// <summary>
        /// Old display type (SvgaSandwhich301+Galvonia3x7Touch).
        /// </summary>
        SolT,

        /// <summary>
        /// New display type (Akíra Display + SAAI CPU Board 301 + Galvonia 5 Multitouch Bonding)
        /// </summary>
        SolO
    };

    /// <summary>
    /// Numbering starts at 1, so 0 is not a defined screenshot type.
    /// </summary>
    internal enum ScreenshotType
    {
        Bmp = 1,
        Png = 2
    }

    public interface ISol : IHermesDevice, IDevice
    {
        int ResourceChecksum { get; }
        int DataChecksum { get; }
        /// <summary>
        /// A ushort (0 to 65535), unlike the int resource and data checksums above it.
        /// </summary>
        ushort UserAppsChecksum { get; }

        IBluetooth Bluetooth { get; }
        IMessaging Messaging { get; }
        IOrdercard OrderCard { get; }
        ICryptography Cryptography { get; }

        bool IsMSRReaderAvailable { get; }
        bool IsNFCReaderAvailable { get; }
        bool IsHitagReaderAvailable { get; }
        bool IsBarcodeScannerAvailable { get; }

        SolDisplayType DisplayType { get; }

        void RestartSol();
        void EraseUserData();

        IFileIO FileIO { get; }
        ISetup Setup { get; }
        IDeviceService DeviceService { get; }

        int SessionID { get; }
        /// <summary>
        /// Unsigned (uint), so the session time never holds a negative value.
        /// </summary>
        uint SessionTime { get; }
        IMacros Macros { get; }
        IAndroid Android { get; }
    }
}
