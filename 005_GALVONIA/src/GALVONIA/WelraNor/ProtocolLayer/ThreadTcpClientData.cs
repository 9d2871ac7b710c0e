/*
 * Holds the per-connection state of one TCP client: its socket, sequence and acknowledgement
 * counters, queues of sent telegrams, unacknowledged sequence numbers and pending send buffers,
 * and a compressor.
 */
using System.Collections.Generic;
using System.Net.Sockets;

namespace GALVONIA.WelraNor.ProtocolLayer
{
    internal class ThreadTcpClientData
    {
        /// <summary>
        /// Both lock objects are created once and exposed read-only, so all users of this object
        /// lock the same instances; the collection properties start null until assigned.
        /// </summary>
        private object _sendSync = new object(), _tcpSendBufferSync = new object();

        public TcpClient Client { get; set; }
        public int LastReceivedACK { get; set; }
        public int LastReceivedSEQ { get; set; }
        public int MySEQ { get; set; }
        public bool IsSending { get; set; }

        public List<KeyValuePair<int, int>> LastSentACK { get; set; }
        public Queue<KeyValuePair<int, GALVONIA.WelraNor.ProtocolLayer.Compression.ICompressibleTelegram>> SentTelegrams { get; set; }
        public Queue<int> NotAckedSequenceNumbers { get; set; }
        public Queue<byte[]> TcpSendBuffer { get; set; }
        public object SendSync
        {
            get { return this._sendSync; }
        }
        public object TcpSendBufferSync 
        {
            get { return this._tcpSendBufferSync; }
        }

        public Brotli.ICompressor Compressor { get; set; }
    }
}
