/*
 * Hands a client's queued commands to a parameterless device wrapper, which is opened and closed
 * through this server's Open and Close rather than by SendCommandQueue. No reply is read from the
 * device. LastReply ends up as the last command sent, and DoDataSend returns it to the socket
 * client.
 */
using System;
using System.Linq;
using Garverio.ECR;
using Garverio.Utils;

namespace ECRHost {
  public class ECRISwingDLLServer : ECRBaseServer {
    private ECRISwingDLL _ecrISwingDll;

    public ECRISwingDLLServer(string localIP, int localPort, bool start)
      : base(localIP, localPort, start) {
        _ecrISwingDll = new ECRISwingDLL();
    }

    public void Open() {
      _ecrISwingDll.Open();
    }

    public void Close() {
      _ecrISwingDll.Close();
    }

    public override void SendCommandQueue(string queueId, string ecrIP, int ecrPort) {
      lock (_ecrISwingDll) {
        ECRCommandQueue remCommand = new ECRCommandQueue();
        try {
          // Indexing forward is safe here because entries are removed only after the loop, in
          // finally.
          for (int i = 0; i < _commandQueue.Count; i++) {
            System.Collections.Generic.KeyValuePair<string, string> kvp = _commandQueue.ElementAt(i);
            if (kvp.Key == queueId) {
              DoOnLog("EcrHost --> Printer: " + kvp.Value);
              _ecrISwingDll.Send(kvp.Value);
              remCommand.Add(kvp);
              // The command text itself is echoed as the reply, so the hex dump below shows what
              // was sent.
              LastReply = kvp.Value;
              string reply = LastReply.TrimEnd('\0');
              DoOnLog("Printer --> EcrHost: " + reply);
              string ecrHost2 = StringsUtils.ByteArrayToHexString(Convertions.StringToByteArray(reply));
              DoOnLog("Printer --> EcrHost (DUMP): " + ecrHost2);
            }
          }
        }
        catch (ECRException ex) {
          LastError = ex.ErrorCode;
          LastReply = ex.Message;
          DoOnError(ex.Message);
        }
        catch (Exception ex) {
          // A failure stops the loop; entries sent before it are still removed, and the failing
          // one stays.
          LastError = -1;
          LastReply = "[" + LastError.ToString() + "] " + ex.Message;
          DoOnError(ex.Message);
        }
        finally {
          foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in remCommand) {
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
