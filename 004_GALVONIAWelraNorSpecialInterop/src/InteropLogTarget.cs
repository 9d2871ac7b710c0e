using NLog;
using NLog.Targets;
using GALVONIA.WelraNor.Special.Interop.Remoting;

namespace GALVONIA.WelraNor.Special.Interop
{
    /// <summary>
    /// Which log of the comm server an interop client writes to.
    /// </summary>
    public enum LogTarget
    {
        CW,
        OCX
    }

    /// <summary>
    /// NLog target that hands the interop client's messages to the comm server, which writes them
    /// into its log folder.
    /// </summary>
    internal class InteropLogTarget : TargetWithLayout
    {
        private readonly ClassicRemotingClient _client;
        private readonly LogTarget _target;

        public InteropLogTarget(ClassicRemotingClient client, LogTarget target)
        {
            _client = client;
            _target = target;
        }

        protected override void Write(LogEventInfo logEvent)
        {
            _client.Log(_target, Layout.Render(logEvent));
        }
    }
}
