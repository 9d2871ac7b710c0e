using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Implementation;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;
using GALVONIA.WelraNor.Debugging;

namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    public interface IPlainMSR
    {
        void ReadMSR(byte timeout);

        void CancelReadMSR();

        event PlainReadMSRFinishedEventHandler PlainReadMSRFinished;
    }

    /// <summary> This enumeration represents a list of reasons which can lead to a certain result of the reading magnetic stripe cards. </summary>
    public enum PlainReadMSRResult
    {
        /// <summary> Indicates a successfull operation. </summary>
        Successfull = 0,
        /// <summary> Indicates a timeout. </summary>
        Timeout = 1,
        /// <summary> Indicates a canceled operation. </summary>
        Canceled = 2,
        /// <summary> Indicates an IO failure. </summary>
        IoError = 4,
        /// <summary>
        /// Indicates that a login or logout operation is pending.
        /// A MSR read operation during an login or logout operation will result in a timeout condition.
        /// </summary>

        MSRTestPending = 5
    }

    /// <summary> This delegate type represents the method that will handle the <see cref="IPlainMSR.PlainReadMSRFinished"/> event.</summary>
    public delegate void PlainReadMSRFinishedEventHandler(object sender, PlainReadMSRFinishedEventArgs e);

}
