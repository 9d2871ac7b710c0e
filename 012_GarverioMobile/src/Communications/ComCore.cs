using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// TCP client of the terminal: sends the requests to the host and raises an event for each
    /// response frame (STX ... ETX) it receives.
    /// </summary>
    public class ComCore
    {
        public delegate void ResponseReceivedEvent(object sender, string data);
        public delegate void DataReadEvent(object sender, int bytesRead);
        public delegate void ErrorEvent(object sender, CommunicationError comError, string data);
        public delegate void SocketConnectedEvent(object sender);
        public delegate void SocketDisconnectedEvent(object sender);
        public delegate void SendRequestEvent(BaseRequest baseRequest);

        public event ResponseReceivedEvent OnResponseReceived;
        public event DataReadEvent OnDataRead;
        public event ErrorEvent OnError;
        public event SocketConnectedEvent OnSocketConnected;
        public event SocketDisconnectedEvent OnSocketDisconnected;
        public event SendRequestEvent OnSendRequest;

        // Frames are 8-bit: one byte for each char
        public static readonly Encoding FrameEncoding = Encoding.GetEncoding(28591);

        private string _hostIP;
        private int _hostPort;
        private Socket _socket;
        private bool _connecting;
        private object _socketLock = new object();

        public ComCore(string hostIP, int hostPort)
        {
            _hostIP = hostIP;
            _hostPort = hostPort;
        }

        public string HostIP
        {
            get { return _hostIP; }
            set { _hostIP = value; }
        }

        public int HostPort
        {
            get { return _hostPort; }
            set { _hostPort = value; }
        }

        public bool SocketConnected
        {
            get
            {
                lock (_socketLock)
                    return (_socket != null) && _socket.Connected && !_connecting;
            }
        }

        public void ConnectSocket()
        {
            Socket socket;
            lock (_socketLock)
            {
                if (_connecting || ((_socket != null) && _socket.Connected))
                    return;

                _connecting = true;
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket = _socket;
            }
            try
            {
                socket.BeginConnect(new IPEndPoint(IPAddress.Parse(_hostIP), _hostPort), new AsyncCallback(ConnectCallback), socket);
            }
            catch (Exception ex)
            {
                ConnectFailed(socket, ex);
            }
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            Socket socket = (Socket)ar.AsyncState;
            try
            {
                socket.EndConnect(ar);
            }
            catch (Exception ex)
            {
                ConnectFailed(socket, ex);
                return;
            }

            lock (_socketLock)
                _connecting = false;

            if (OnSocketConnected != null)
                OnSocketConnected(this);

            StateObject state = new StateObject();
            state.workSocket = socket;
            BeginReceive(state);
        }

        private void ConnectFailed(Socket socket, Exception ex)
        {
            lock (_socketLock)
            {
                _connecting = false;
                if (_socket == socket)
                    _socket = null;
            }
            try { socket.Close(); }
            catch { }

            if (OnError != null)
                OnError(this, CommunicationError.Connection, ex.Message);
        }

        private void BeginReceive(StateObject state)
        {
            try
            {
                state.workSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None,
                    new AsyncCallback(ReceiveCallback), state);
            }
            catch (Exception ex)
            {
                Disconnected(state.workSocket, CommunicationError.ReceiveResponse, ex.Message);
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            int bytesRead;
            try
            {
                bytesRead = state.workSocket.EndReceive(ar);
            }
            catch (Exception ex)
            {
                Disconnected(state.workSocket, CommunicationError.ReceiveResponse, ex.Message);
                return;
            }

            if (bytesRead <= 0)
            {
                Disconnected(state.workSocket, CommunicationError.Disconnection, "");
                return;
            }

            if (OnDataRead != null)
                OnDataRead(this, bytesRead);

            state.sb.Append(FrameEncoding.GetString(state.buffer, 0, bytesRead));

            string frame;
            while ((frame = ExtractFrame(state.sb)) != null)
            {
                if (CheckFrame(frame))
                {
                    if (OnResponseReceived != null)
                        OnResponseReceived(this, frame);
                }
                else if (OnError != null)
                    OnError(this, CommunicationError.ReceiveResponse, "CRC error (SNR " + ComUtils.ExtractSerial(frame) + ")");
            }

            BeginReceive(state);
        }

        /// <summary>
        /// Removes the first complete frame (STX ... ETX) from the buffer; what precedes STX is dropped.
        /// </summary>
        public static string ExtractFrame(StringBuilder sb)
        {
            string buffer = sb.ToString();
            int start = buffer.IndexOf((char)CommunicationMark.StartCom);
            if (start < 0)
            {
                sb.Length = 0;
                return null;
            }

            int end = buffer.IndexOf((char)CommunicationMark.EndCom, start);
            if (end < 0)
            {
                sb.Remove(0, start);
                return null;
            }

            sb.Remove(0, end + 1);
            return buffer.Substring(start, end - start + 1);
        }

        /// <summary>
        /// Checks the CRC of a frame: it covers sender, type, SNR and data.
        /// </summary>
        public static bool CheckFrame(string frame)
        {
            if (frame.Length < Constants.COMDUMP_NODATA_LENGTH)
                return false;

            string body = frame.Substring(1, frame.Length - Constants.COMDUMP_CRC_LENGTH - 2);
            string crc = frame.Substring(frame.Length - Constants.COMDUMP_CRC_LENGTH - 1, Constants.COMDUMP_CRC_LENGTH);

            return CRC.Calculate(body) == crc;
        }

        public void SendRequestObject(BaseRequest baseRequest)
        {
            Socket socket;
            lock (_socketLock)
                socket = _socket;

            if ((socket == null) || !SocketConnected)
            {
                if (OnError != null)
                    OnError(this, CommunicationError.SendRequest, "Socket not connected");
                return;
            }

            try
            {
                byte[] bytes = FrameEncoding.GetBytes(baseRequest.RequestString + (char)CommunicationMark.EndBuffer);
                socket.Send(bytes);
            }
            catch (Exception ex)
            {
                Disconnected(socket, CommunicationError.SendRequest, ex.Message);
                return;
            }

            if (OnSendRequest != null)
                OnSendRequest(baseRequest);
        }

        public void DisconnectSocket()
        {
            lock (_socketLock)
            {
                if ((_socket == null) || _connecting)
                    return;
            }
            CloseSocket();
        }

        public void CloseSocket()
        {
            Socket socket;
            lock (_socketLock)
            {
                socket = _socket;
                _socket = null;
                _connecting = false;
            }
            if (socket == null)
                return;

            try
            {
                if (socket.Connected)
                    socket.Shutdown(SocketShutdown.Both);
            }
            catch { }
            finally
            {
                socket.Close();
            }

            if (OnSocketDisconnected != null)
                OnSocketDisconnected(this);
        }

        private void Disconnected(Socket socket, CommunicationError comError, string message)
        {
            bool current;
            lock (_socketLock)
            {
                current = (_socket == socket);
                if (current)
                    _socket = null;
            }
            try { socket.Close(); }
            catch { }

            if (!current)
                return;

            if ((comError != CommunicationError.Disconnection) && (OnError != null))
                OnError(this, comError, message);
            if (OnSocketDisconnected != null)
                OnSocketDisconnected(this);
        }
    }
}
