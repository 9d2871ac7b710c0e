/*
 * Sends a client's queued commands to a device addressed by IP only, reading a reply only for
 * commands the helper marks as expecting one. The last reply is exposed to the socket send path.
 * The device is opened at the start of each SendCommandQueue call and closed in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garverio.Sockets;
using Garverio.ECR;
using Garverio.Utils;

namespace ECRHost {
  public class ECR3IDLLServer : ECRBaseServer {
    private string _ecrIP;
    private ECR3IDLL _ecr3IDll;

    public ECR3IDLLServer(string localIP, int localPort, bool start, string ecrIP)
      : base(localIP, localPort, start) {
      _ecrIP = ecrIP;
      _ecr3IDll = new ECR3IDLL(_ecrIP);
    }

    public override void SendCommandQueue(string queueId, string ecrIP, int ecrPort) {
      lock (_ecr3IDll) {
        ECRCommandQueue remCommand = new ECRCommandQueue();
        try {
          // A blank ecrIP falls back to the address given at construction.
          if (ecrIP.Trim() != "") {
            _ecr3IDll.Ip = ecrIP;
          }
          else {
            _ecr3IDll.Ip = _ecrIP;
          }
          _ecr3IDll.Open();
          for (int i = 0; i < _commandQueue.Count; i++) {
            KeyValuePair<string, string> kvp = _commandQueue.ElementAt(i);
            if (kvp.Key == queueId) {
              DoOnLog("EcrHost --> Printer: " + kvp.Value);
              _ecr3IDll.Send(kvp.Value);
              // Added only after Send returns, so a command whose send throws stays queued for a
              // later call.
              remCommand.Add(kvp);
              string returnCommand;
              if (ECR3IDLLUtils.isReponseCommand(kvp.Value)) {
                returnCommand = _ecr3IDll.Receive();
              }
              else {
                // Commands that expect no response report their own text as the reply.
                returnCommand = kvp.Value;
              }
              LastReply = returnCommand.TrimEnd('\0');
              DoOnLog("Printer --> EcrHost: " + returnCommand);
              string ecrHost2 = StringsUtils.ByteArrayToHexString(Convertions.StringToByteArray(returnCommand));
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
          // Unexpected failures use -13 here, so the reply reads like "[-13] message".
          LastError = -13;
          LastReply = "[" + LastError.ToString() + "] " + ex.Message;
          DoOnError(ex.Message);
        }
        finally {
          foreach (KeyValuePair<string, string> kvp in remCommand) {
            _commandQueue.Remove(kvp);
          }
          _ecr3IDll.Close();
        }
      }
    }

    protected override void DoDataSend(System.Net.Sockets.Socket handler, ref string data) {
      data = LastReply;
      base.DoDataSend(handler, ref data);
    }

  }
}
