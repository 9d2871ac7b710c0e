/*
 * Sends a client's queued commands through a device wrapper bound at construction to one address
 * and port, using each call's return value as the reply. The connection is handled through this
 * server's Open and Close; SendCommandQueue itself neither opens nor closes it. The ecrIP and
 * ecrPort given to a drain are not passed on to the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garverio.Sockets;
using Garverio.ECR;
using Garverio.Utils;

namespace ECRHost {
  public class ECRMicrelecServer : ECRBaseServer{
    private ECRMicrelec _ecrMicrelec;

    public ECRMicrelecServer(string localIP, int localPort, bool start, string ecrIP, int ecrPort)
      : base(localIP, localPort, start) {
      _ecrMicrelec = new ECRMicrelec(ecrIP, ecrPort);
    }

    public void Open() {
      _ecrMicrelec.Open();
    }

    public void Close() {
      _ecrMicrelec.Close();
    }

    public override void SendCommandQueue(string queueId, string ecrIP, int ecrPort) {
      lock (_ecrMicrelec) {
        ECRCommandQueue remCommand = new ECRCommandQueue();
        try {
          for (int i = 0; i < _commandQueue.Count; i++) {
            KeyValuePair<string, string> kvp = _commandQueue.ElementAt(i);
            if (kvp.Key == queueId) {
              DoOnLog("EcrHost --> Printer: " + kvp.Value);
              // Each command's reply overwrites the previous one, so after the loop LastReply
              // holds only the last command's answer.
              LastReply = _ecrMicrelec.Send(kvp.Value);
              // Added after Send, so a command that throws is left in the queue for a later call.
              remCommand.Add(kvp);
              string reply = LastReply.TrimEnd('\0');
              DoOnLog("Printer --> EcrHost: " + reply);
              string ecrHost2 = StringsUtils.ByteArrayToHexString(Convertions.StringToByteArray(reply));
              DoOnLog("Printer --> EcrHost (DUMP): " + ecrHost2);
            }
          }
        }
        catch (ECRException ex) {
          // Device errors keep their own code, and their message becomes the reply text.
          LastError = ex.ErrorCode;
          LastReply = ex.Message;
          DoOnError(ex.Message);
        }
        catch (Exception ex) {
          LastError = -1;
          LastReply = "[" + LastError.ToString() + "] " + ex.Message;
          DoOnError(ex.Message);
        }
        finally {
          foreach (KeyValuePair<string, string> kvp in remCommand) {
            _commandQueue.Remove(kvp);
          }
        }
      }
    }

    protected override void DoDataSend(System.Net.Sockets.Socket handler, ref string data) {
      data = LastReply;
      base.DoDataSend(handler, ref data);
    }

  }
}
