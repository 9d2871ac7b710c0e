/*
 * Provides the shared TCP front end: incoming text is split into commands and queued per client
 * address. Device-specific subclasses drain a client's queue in SendCommandQueue and report the
 * outcome through LastReply and LastError. The queue is a plain list of address/command pairs, so
 * order and duplicates are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garverio.Sockets;
using Garverio.ECR;
using Garverio.Utils;
using System.Net;
using System.Net.Sockets;

namespace ECRHost
{
  /// <summary>
  /// Removal elsewhere goes by pair equality, which removes the first entry with the same key and
  /// value.
  /// </summary>
  public class ECRCommandQueue : List<KeyValuePair<string, string>> {
    public void Add(string key, string value) {
      KeyValuePair<string, string> kvp = new KeyValuePair<string, string>(key, value);
      Add(kvp);
    }
  }

  public class ECRBaseServer : TCPAServer {
    private string _lastReply;
    private int _lastError;
    protected ECRCommandQueue _commandQueue;

    public ECRBaseServer(string localIP, int localPort, bool start)
      : base(localIP, localPort, start) {
      _lastReply = Constants.DEF_LAST_REPLY;
      _lastError = Constants.DEF_LAST_ERROR;
      _commandQueue = new ECRCommandQueue();
    }

    public string LastReply {
      get { return _lastReply; }
      set { _lastReply = value; }
    }

    public int LastError {
      get { return _lastError; }
      set { _lastError = value; }
    }

    private void QueueCommand(string queueId, string strCom) {
      lock (_commandQueue) _commandQueue.Add(queueId, strCom);
    }

    protected override void DoDataReceived(Socket handler, ref string receivedData) {
      base.DoDataReceived(handler, ref receivedData);
      if (receivedData.Trim() != "") {
        string[] commands = receivedData.Split('\u001F');
        for (int i = 0; i < commands.Length; i++) {
          IPEndPoint ipEndPoint = handler.RemoteEndPoint as IPEndPoint;
          QueueCommand(ipEndPoint.Address.ToString(), commands[i]);
        }
        // The reply to a receive is the default OK text, set before any device is contacted.
        LastReply = Constants.DEF_OK_REPLY;
      }
    }

    // Base class do nothing, sub class should be override it
    public virtual void SendCommandQueue(string queueId, string ecrIP, int ecrPort) { }

    public void ClearQueue(string queueId) {
      lock (_commandQueue) {
        LastReply = Constants.DEF_OK_REPLY;
        // Matches are collected first because removing while indexing forward would skip the entry
        // after each removal.
        ECRCommandQueue remCommand = new ECRCommandQueue();
        for (int i = 0; i < _commandQueue.Count; i++) {
          KeyValuePair<string, string> kvp = _commandQueue.ElementAt(i);
          if (kvp.Key == queueId) {
            remCommand.Add(kvp);
          }
        }
        foreach (KeyValuePair<string, string> kvp in remCommand) {
          _commandQueue.Remove(kvp);
        }
      }
    }
  }
}
