using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// Listener of the terminal: the host connects to it to push messages (ReqMessage frames
    /// with sender, time and text); each message is acknowledged with a MessageResponse.
    /// </summary>
    public class MessagesServer
    {
        public delegate void DataReceivedEvent(object sender, string data);
        public delegate void ErrorEvent(object sender, string data);

        public event DataReceivedEvent OnDataReceived;
        public event ErrorEvent OnError;

        private int _port;
        private CommunicationSender _comSender;
        private TcpListener _listener;
        private Thread _listenerThread;
        private volatile bool _active;

        public MessagesServer(int port, CommunicationSender comSender)
        {
            _port = port;
            _comSender = comSender;
        }

        public int Port
        {
            get { return _port; }
        }

        public bool Active
        {
            get { return _active; }
        }

        public void Start()
        {
            if (_active)
                return;

            _listener = new TcpListener(IPAddress.Any, _port);
            _listener.Start();
            _port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _active = true;

            _listenerThread = new Thread(new ThreadStart(Listen));
            _listenerThread.IsBackground = true;
            _listenerThread.Start();
        }

        public void Stop()
        {
            _active = false;
            try
            {
                if (_listener != null)
                    _listener.Stop();
            }
            catch { }
        }

        private void Listen()
        {
            while (_active)
            {
                try
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    Thread clientThread = new Thread(new ParameterizedThreadStart(ReadClient));
                    clientThread.IsBackground = true;
                    clientThread.Start(client);
                }
                catch (Exception ex)
                {
                    if (_active && (OnError != null))
                        OnError(this, ex.Message);
                }
            }
        }

        private void ReadClient(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                NetworkStream stream = client.GetStream();
                StringBuilder sb = new StringBuilder();
                byte[] buffer = new byte[StateObject.BufferSize];
                int bytesRead;

                while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    sb.Append(ComCore.FrameEncoding.GetString(buffer, 0, bytesRead));

                    string frame;
                    while ((frame = ComCore.ExtractFrame(sb)) != null)
                    {
                        if (!ComCore.CheckFrame(frame) || (ComUtils.ExtractComType(frame) != CommunicationType.ReqMessage))
                        {
                            if (OnError != null)
                                OnError(this, frame);
                            continue;
                        }

                        byte[] ack = ComCore.FrameEncoding.GetBytes(
                            new MessageResponse(_comSender, ComUtils.ExtractSerial(frame)).RequestString + (char)CommunicationMark.EndBuffer);
                        stream.Write(ack, 0, ack.Length);

                        if (OnDataReceived != null)
                            OnDataReceived(this, frame);
                    }
                }
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(this, ex.Message);
            }
            finally
            {
                client.Close();
            }
        }
    }
}
