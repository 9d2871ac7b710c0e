/*
 * Connects over TCP to port 7005 at the given address as soon as it is constructed, then gives out
 * that one connection's stream for both requests and responses, so writes and reads share a
 * socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;

using GALVONIA.WelraNor.Devices.Galvonia7;

namespace ZalmetroLib.Rubicon
{
    internal class RubiconChannel: IRubiconChannel, IDisposable
    {
        const int rubiconPort = 7005;
        TcpClient _client = new TcpClient();
        private IPEndPoint _endPoint;
        public RubiconChannel(IPAddress address)
        {
           _endPoint = new IPEndPoint(address, rubiconPort);
          
            try
            {
                // If connecting throws, the client is disposed before rethrowing, because a failed
                // constructor leaves the caller no object to dispose.
                Connect();
            }
            catch
            {
                ((IDisposable)_client).Dispose();
                throw;
            }
        }
        private void Connect()
        {
            _client.Connect(_endPoint);
        }
        public System.IO.Stream GetRequestStream()
        {
            return _client.GetStream();
        }
        public System.IO.Stream GetResponseStream()
        {
            // Returns the same client's stream as GetRequestStream.
            return _client.GetStream();
        }
        public void Dispose()
        {
            if (_client != null)
            {
                ((IDisposable)_client).Dispose();
            }
        }
    }
}
