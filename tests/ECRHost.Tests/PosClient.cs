using System;
using System.Net.Sockets;
using System.Text;

namespace ECRHost.Tests
{
    /// <summary>The POS side of ECRHost's TCP protocol: one message, one reply.</summary>
    public sealed class PosClient : IDisposable
    {
        private readonly TcpClient _client;

        public PosClient(int port)
        {
            _client = new TcpClient("127.0.0.1", port);
            _client.ReceiveTimeout = 15000;
        }

        public string Send(string message)
        {
            byte[] data = Encoding.GetEncoding(1252).GetBytes(message);
            _client.GetStream().Write(data, 0, data.Length);
            byte[] buffer = new byte[8192];
            int n = _client.GetStream().Read(buffer, 0, buffer.Length);
            return Encoding.GetEncoding(1252).GetString(buffer, 0, n);
        }

        public void Dispose()
        {
            _client.Close();
        }
    }
}
