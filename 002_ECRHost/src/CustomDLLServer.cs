/*
 * Forwards a client's queued text commands to a device through a driver object, with one write and
 * one read per command. It keeps the last reply so that the next socket send returns it. Commands
 * arrive through the base server's receive handler, keyed by client address. SendCommandQueue
 * drains that client's entries over a connection it opens and closes around each call, and
 * DoDataSend puts LastReply in place of the outgoing data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garverio.Sockets;
using Garverio.ECR;
using Garverio.Utils;

namespace ECRHost {
  public class CustomDLLServer : ECRBaseServer {
    /// <summary>
    /// ASCII acknowledge character, used as the reply when the driver path reads back nothing.
    /// </summary>
    private const string ACK = "\x06";

    private string _ecrIP;
    private int _ecrPort;
    private ECRCustomDLL _coreCustomDLL;

    public CustomDLLServer(string localIP, int localPort, bool start, string ecrIP, int ecrPort, ECRCustomDLLConnectionType connectionType)
      : base(localIP, localPort, start) {
        _ecrIP = ecrIP;
        _ecrPort = ecrPort;
        _coreCustomDLL = null;
        _coreCustomDLL = new ECRCustomDLL(_ecrIP, _ecrPort, connectionType);
    }

    public override void SendCommandQueue(string queueId, string ecrIP, int ecrPort) {
      lock (_coreCustomDLL) {
        ECRCommandQueue remCommand = new ECRCommandQueue();
        try {
          // The per-call address is used only when both parts are usable; for example, an ecrIP of
          // "" or a port of 0 falls back to the constructor's target. A null ecrIP throws here and
          // ends up in the general catch.
          if (ecrIP.Trim() != "" && ecrPort > 0) {
            _coreCustomDLL.Ip = ecrIP;
            _coreCustomDLL.Port = ecrPort;
          }
          else {
            _coreCustomDLL.Ip = _ecrIP;
            _coreCustomDLL.Port = _ecrPort;
          }
          _coreCustomDLL.Open();
          for (int i = 0; i < _commandQueue.Count; i++) {
            KeyValuePair<string, string> kvp = _commandQueue.ElementAt(i);
            if (kvp.Key == queueId) {
              DoOnLog("EcrHost --> Printer: " + kvp.Value);
              // Recorded before writing, so the finally block still removes a command whose write
              // throws.
              remCommand.Add(kvp);
              _coreCustomDLL.Write(kvp.Value);
              byte[] rec = _coreCustomDLL.Read();
              LastReply = Encoding.ASCII.GetString(rec);
              if (LastReply != null) {
                LastReply = LastReply.TrimEnd('\0');
              }
              if (_coreCustomDLL.UsingDLL && LastReply.Length == 0) {
                LastReply = ACK;
              }
              string reply = LastReply.TrimEnd('\0');
              DoOnLog("Printer --> EcrHost: " + reply);
              string ecrHost2 = StringsUtils.ByteArrayToHexString(Convertions.StringToByteArray(reply));
              DoOnLog("Printer --> EcrHost (DUMP): " + ecrHost2);
            }
          }
        }
        catch (ECRException ex) {
          // Drops every remaining entry for this client; the error text set next overwrites the OK
          // reply that ClearQueue writes.
          ClearQueue(queueId);
          LastError = ex.ErrorCode;
          LastReply = ex.Message;
          DoOnError(ex.Message);
        }
        catch (Exception ex) {
          ClearQueue(queueId);
          LastError = -1;
          LastReply = "[" + LastError.ToString() + "] " + ex.Message;
          DoOnError(ex.Message);
        }
        finally {
          foreach (KeyValuePair<string, string> kvp in remCommand) {
            _commandQueue.Remove(kvp);
          }
          _coreCustomDLL.Close();
        }
      }
    }

    protected override void DoDataSend(System.Net.Sockets.Socket handler, ref string data) {
      data = LastReply;
      base.DoDataSend(handler, ref data);
    }

  }
}
