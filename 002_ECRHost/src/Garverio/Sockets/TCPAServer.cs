using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Garverio.Sockets
{
    /// <summary>
    /// Server TCP asincrono: ogni ricezione di un client è un messaggio, a cui segue sempre una risposta.
    /// </summary>
    public class TCPAServer
    {
        public delegate void DataReceivedEvent(object sender, ref string data);
        public delegate void ErrorEvent(object sender, string error);
        public delegate void LogEvent(object sender, string data);

        public event DataReceivedEvent OnDataReceived;
        public event ErrorEvent OnError;
        public event LogEvent OnLog;

        private const int BUFFER_SIZE = 8192;
        // codepage a 8 bit (Windows-1252) dei testi e dei registratori
        private static readonly Encoding _encoding = Encoding.GetEncoding(1252);

        private string _ip;
        private int _port;
        private Socket _listener;
        private bool _active;
        private readonly List<Socket> _clients = new List<Socket>();

        private class ClientState
        {
            public Socket Handler;
            public byte[] Buffer = new byte[BUFFER_SIZE];
        }

        public TCPAServer(string ip, int port, bool start)
        {
            _ip = ip;
            _port = port;
            if (start)
                Start();
        }

        public bool IsActive
        {
            get { return _active; }
        }

        public int Port
        {
            get { return _port; }
        }

        public void Start()
        {
            if (_active)
                return;
            IPAddress address = (_ip == null || _ip.Trim() == "") ? IPAddress.Any : IPAddress.Parse(_ip);
            _listener = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            _listener.Bind(new IPEndPoint(address, _port));
            _listener.Listen(100);
            _port = ((IPEndPoint)_listener.LocalEndPoint).Port;
            _active = true;
            DoOnLog("Server in ascolto su " + _listener.LocalEndPoint);
            _listener.BeginAccept(new AsyncCallback(AcceptCallback), _listener);
        }

        public void Stop()
        {
            if (!_active)
                return;
            _active = false;
            _listener.Close();
            lock (_clients)
            {
                foreach (Socket client in _clients)
                    client.Close();
                _clients.Clear();
            }
            DoOnLog("Server fermato");
        }

        private void AcceptCallback(IAsyncResult ar)
        {
            Socket listener = (Socket)ar.AsyncState;
            Socket handler;
            try
            {
                handler = listener.EndAccept(ar);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException ex)
            {
                DoOnError(ex.Message);
                if (_active)
                    listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);
                return;
            }
            if (_active)
                listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);

            lock (_clients)
                _clients.Add(handler);
            DoOnLog("Connessione da " + handler.RemoteEndPoint);
            BeginReceive(new ClientState { Handler = handler });
        }

        private void BeginReceive(ClientState state)
        {
            try
            {
                state.Handler.BeginReceive(state.Buffer, 0, BUFFER_SIZE, SocketFlags.None, new AsyncCallback(ReadCallback), state);
            }
            catch (Exception ex)
            {
                CloseClient(state.Handler, ex.Message);
            }
        }

        private void ReadCallback(IAsyncResult ar)
        {
            ClientState state = (ClientState)ar.AsyncState;
            int bytesRead;
            try
            {
                bytesRead = state.Handler.EndReceive(ar);
            }
            catch (Exception ex)
            {
                CloseClient(state.Handler, ex.Message);
                return;
            }
            if (bytesRead <= 0)
            {
                CloseClient(state.Handler, null);
                return;
            }

            string data = _encoding.GetString(state.Buffer, 0, bytesRead);
            try
            {
                DoDataReceived(state.Handler, ref data);
                DoDataSend(state.Handler, ref data);
            }
            catch (Exception ex)
            {
                DoOnError(ex.Message);
            }
            BeginReceive(state);
        }

        private void CloseClient(Socket handler, string error)
        {
            if (error != null && _active)
                DoOnError(error);
            lock (_clients)
                _clients.Remove(handler);
            try
            {
                handler.Shutdown(SocketShutdown.Both);
            }
            catch
            {
            }
            handler.Close();
        }

        protected virtual void DoDataReceived(Socket handler, ref string data)
        {
            DoOnLog("Ricevuto da " + handler.RemoteEndPoint + ": " + data);
            if (OnDataReceived != null)
                OnDataReceived(handler, ref data);
        }

        protected virtual void DoDataSend(Socket handler, ref string data)
        {
            if (string.IsNullOrEmpty(data))
                return;
            DoOnLog("Inviato a " + handler.RemoteEndPoint + ": " + data);
            handler.Send(_encoding.GetBytes(data));
        }

        protected void DoOnLog(string data)
        {
            if (OnLog != null)
                OnLog(this, data);
        }

        protected void DoOnError(string error)
        {
            if (OnError != null)
                OnError(this, error);
        }
    }
}
