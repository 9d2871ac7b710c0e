/*
 * Declares the internal echo diagnostics: Ping sends a byte payload, and EchoReplyReceived reports
 * the reply. Through IHermesService it is also a disposable service that decodes command blocks.
 */
using System;
using System.Collections.Generic;

using GALVONIA.WelraNor.Utils.Implementation;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;


namespace GALVONIA.WelraNor.Hermes.Diagnostics
{
    /// <summary>
    /// ECHO_REQUEST and ECHO_REPLY both use the value 1, but in separate enums.
    /// </summary>
    internal enum DiagnosticsCommand : byte
    {
      ECHO_REQUEST = 1
    }

    internal enum DiagnosticsEvent : byte
    {
      ECHO_REPLY = 1
    }

    internal interface IDiagnostics : IDisposable, IHermesService
    {
        event EventHandler<GALVONIA.WelraNor.Hermes.Diagnostics.EchoReplyReceivedEventArgs> EchoReplyReceived;
        void Ping(IList<byte> data);
    }
}
