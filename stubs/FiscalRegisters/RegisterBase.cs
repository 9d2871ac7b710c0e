// Stand-in for a fiscal cash register on the network: the common TCP part of the fake registers.
// Listens on 127.0.0.1 (port 0 = ephemeral), serves each connection on its own thread and records
// every command it receives in Received.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FiscalRegisters
{
    public abstract class RegisterBase : IDisposable
    {
        private TcpListener _listener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        public readonly List<string> Received = new List<string>();

        public int Port { get; private set; }

        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient c in _clients)
                    c.Close();
                _clients.Clear();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        protected void Record(string command)
        {
            lock (Received)
                Received.Add(command);
            Console.WriteLine(GetType().Name + " <- " + command);
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (_clients)
                    _clients.Add(client);
                new Thread(() =>
                {
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        client.Close();
                        lock (_clients)
                            _clients.Remove(client);
                    }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>Serves one connection until the peer closes it.</summary>
        protected abstract void Serve(NetworkStream stream);
    }
}
