using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Implementation;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;
using GALVONIA.WelraNor.Debugging;

namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    public enum NFCISONorm
    {
        Unknown = 0,
        ISO15693 = 0x20,
        ISO14443A = 0x30
    }

    public interface INFC
    {
        void ReadUID(byte timeout);

        void CancelReadUID();

        event NFCReadUIDFinishedEventHandler ReadUIDFinished;
    }

    /// <summary> This enumeration represents a list of reasons which can lead to a certain result of the reading NFC cards. </summary>
    public enum ReadNFCResult
    {
        /// <summary> Indicates a successfull operation. </summary>
        Successfull = 0,
        /// <summary> Indicates a timeout. </summary>
        Timeout = 1,
        /// <summary> Indicates a canceled operation. </summary>
        Cancelled = 2,
        /// <summary> Indicates an IO failure. </summary>
        ReadIOError = 3,
        /// <summary>
        /// Indicates that a login or logout operation is pending.
        /// An NFC read operation during an login or logout operation will result in a timeout condition.
        /// </summary>
        NFCTestPending = 4
    }

    /// <summary> This delegate type represents the method that will handle the <see cref="INFC.ReadUIDFinished"/> event.</summary>
    public delegate void NFCReadUIDFinishedEventHandler(object sender, NFCReadUIDFinishedEventArgs e);

}
