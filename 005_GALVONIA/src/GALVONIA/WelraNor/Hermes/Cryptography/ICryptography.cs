using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Utils.Implementation;
using GALVONIA.WelraNor.Debugging;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;

namespace GALVONIA.WelraNor.Hermes.Cryptography
{
    public interface IMSR
    {
        void ReadMSR(byte timeout, GALVONIA.WelraNor.SecureByteArray masterKey);

        void StartAuth(GALVONIA.WelraNor.SecureByteArray masterKey);

        void StartReadMSR();

        void StopReadMSR();

        void CancelReadMSR();

        event ReadMSRFinishedEventHandler ReadMSRFinished;
    }

    /// <summary> This enumeration represents a list of reasons which can lead to a certain result of the reading magnetic stripe cards. </summary>
    public enum ReadMSRResult
    {
        /// <summary> Indicates a successfull operation. </summary>
        Successfull = 0,
        /// <summary> Indicates a timeout. </summary>
        Timeout = 1,
        /// <summary> Indicates a canceled operation. </summary>
        Canceled = 2,
        /// <summary> Indicates an authentication issue on the device. </summary>
        AuthenticationFailedOnDevice = 3, 
        /// <summary> Indicates an IO failure. </summary>
        IoError = 4,
        /// <summary>
        /// Indicates that a login or logout operation is pending.
        /// A MSR read operation during an login or logout operation will result in a timeout condition.
        /// </summary>

        MSRTestPending = 5
    }

    /// <summary> This delegate type represents the method that will handle the <see cref="IMSR.ReadMSRFinished"/> event.</summary>
    public delegate void ReadMSRFinishedEventHandler(object sender, ReadMSRFinishedEventArgs e);
}
