/*
 * Talks to a register over TCP with a framed protocol. Write wraps the command with BuildPacket,
 * sends it through either a TcpClient or a raw Socket chosen by the connection type, and waits for
 * one reply into _lastResponse. DecodeErrors then turns the reply's first byte into
 * _lastErrorCode, and CheckECRException converts any result other than NO_ERR into an
 * ECRException. Read returns the buffer stored by the last Write, and the packet counter advances
 * once per Write, so calls follow the order Open, Write, Read, Close on one instance. Open and
 * Close failures and a TCP reply timeout throw with code -1.
 */
namespace Garverio.ECR
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Net.Sockets;
    using System.Net;
    using System.Diagnostics;
    using Garverio.ECR.Properties;
    using System.Threading;

    public class ECRCustomDLL : ECRCore
    {
        /// <summary>
        /// Chooses the transport in Open, Close and WriteSocket; SOCKET selects a raw Socket, and
        /// every other value, including TCPCLIENT, selects the TcpClient path.
        /// </summary>
        private ECRCustomDLLConnectionType _connectionType;
        private bool _usingDLL;
        private string _ip;
        private int _port;
        private int _lastErrorCode;
        /// <summary>
        /// Frame bytes used by BuildPacket (STX, ETX) and DecodeErrors (ACK, NACK); PACKET_IDENT is
        /// the single character placed between the counter and the command.
        /// </summary>
        private const byte PACKET_STX = 2;
        private const string PACKET_IDENT = "0";
        private const byte PACKET_ETX = 3;
        private const byte PACKET_ACK = 6;
        private const byte PACKET_NACK = 21;
        /// <summary>
        /// Packet sequence number, kept in 0..99 by BuildPacket and carried across Writes on the
        /// same instance.
        /// </summary>
        private int _packetCNT;
        private TcpClient _tcpClient;
        /// <summary>
        /// Last reply buffer, always DEF_BUFFER_SIZE bytes as allocated here and in WriteSocket, so
        /// the bytes after the received data are zero.
        /// </summary>
        private byte[] _lastResponse;
        private Socket _socket;

        private Dictionary<ECRCustomDLLError, string> _errors = new Dictionary<ECRCustomDLLError, string>();

        public ECRCustomDLL(string ip, int port, ECRCustomDLLConnectionType connectionType)
        {
            _ip = ip;
            _port = port;
            _connectionType = connectionType;
            _packetCNT = 0;
            _lastErrorCode = 0;
            _lastResponse = new byte[Constants.DEF_BUFFER_SIZE];
            _usingDLL = false;

            this.initErrorsList();
        }

        public string Ip
        {
            get
            {
                return _ip;
            }
            set
            {
                _ip = value;
            }
        }

        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        public int LastErrorCode
        {
            get
            {
                return _lastErrorCode;
            }
        }

        public bool UsingDLL
        {
            get
            {
                return _usingDLL;
            }
        }

        public void Open()
        {
            OpenSocket();
        }

        public void Close()
        {
            CloseSocket();
        }


        /// <summary>
        /// Sends the framed command and waits for the reply. The error code left by DecodeErrors is
        /// then cast to ECRCustomDLLError, so a register error number outside the dictionary is
        /// reported with the UNKNOWN text and its own number.
        /// </summary>
        public void Write(string command)
        {
            WriteSocket(command);
            CheckECRException((ECRCustomDLLError)_lastErrorCode);
        }

        /// <summary>
        /// Returns the buffer stored by the last Write as the same array, including its zero
        /// padding; before any Write it is the zero-filled buffer from the constructor.
        /// </summary>
        public byte[] Read()
        {
            return GetLastResponse();
        }

        private void initErrorsList()
        {
            _errors.Add(ECRCustomDLLError.UNKNOWN, Resources.CUSTOMDLL_UNKNOWN);
            _errors.Add(ECRCustomDLLError.NO_ERR, Resources.CUSTOMDLL_NO_ERR);
            _errors.Add(ECRCustomDLLError.INVALID_VALUE, Resources.CUSTOMDLL_ERR_INVALID_VALUE);
            _errors.Add(ECRCustomDLLError.OPERATION_NOT_POSSIBLE, Resources.CUSTOMDLL_ERR_OPERATION_NOT_POSSIBLE);
            _errors.Add(ECRCustomDLLError.ERROR_SERIAL_OPENED, Resources.CUSTOMDLL_ERROR_SERIAL_OPENED);
            _errors.Add(ECRCustomDLLError.ERROR_ALREADY_OPENED, Resources.CUSTOMDLL_ERROR_ALREADY_OPENED);
            _errors.Add(ECRCustomDLLError.SYSTEM_ERR, Resources.CUSTOMDLL_SYSTEM_ERR);
            _errors.Add(ECRCustomDLLError.ERR_UNKNOWN_CMD, Resources.CUSTOMDLL_ERR_UNKNOWN_CMD);
            _errors.Add(ECRCustomDLLError.ERR_NOTFOUND_CMD, Resources.CUSTOMDLL_ERR_NOTFOUND_CMD);
            _errors.Add(ECRCustomDLLError.ERR_CHK_SUM, Resources.CUSTOMDLL_ERR_CHK_SUM);
            _errors.Add(ECRCustomDLLError.ERR_DATA_CORR, Resources.CUSTOMDLL_ERR_DATA_CORR);
            _errors.Add(ECRCustomDLLError.ERR_PAR_NOT_OK, Resources.CUSTOMDLL_ERR_PAR_NOT_OK);
            _errors.Add(ECRCustomDLLError.ERR_PROT_NOT_OK, Resources.CUSTOMDLL_ERR_PROT_NOT_OK);
            _errors.Add(ECRCustomDLLError.ERR_COMM_NOT_OK, Resources.CUSTOMDLL_ERR_COMM_NOT_OK);
        }

        /// <summary>
        /// Classifies the reply by its first byte: ACK, or any byte other than NACK, gives code 0;
        /// NACK followed by more bytes parses the rest as a number, and a lone NACK gives -1. For
        /// example, a reply of NACK followed by "ERR12" and zero padding is trimmed to that text,
        /// loses its first character, has "ERR" removed, and yields 12. Any parse failure sets -1
        /// and throws.
        /// </summary>
        private void DecodeErrors()
        {
            try
            {
                
                if ((_lastResponse.Length > 0) && (_lastResponse[0] == PACKET_ACK))
                {
                    _lastErrorCode = 0;
                }
                else if ((_lastResponse.Length > 0) && (_lastResponse[0] == PACKET_NACK))
                {
                    if (_lastResponse.Length > 1)
                    {
                        string s = Encoding.ASCII.GetString(_lastResponse, 0, _lastResponse.Length);
                        // Strips the zero padding of the fixed-size buffer so that only the
                        // received text is parsed.
                        s = s.TrimEnd((char)0);
                        string c = s.Substring(1, s.Length - 1).Replace("ERR", "");
                        _lastErrorCode = Convert.ToInt32(c);
                    }
                    else
                    {
                        _lastErrorCode = -1; //Errore sconosciuto
                    }
                }
                else
                {
                    _lastErrorCode = 0;
                }
            }
            catch (Exception ex)
            {
                _lastErrorCode = -1;
                throw new ECRException("Errore durante la codifica degli errori: " + ex.Message, _lastErrorCode);
            }
        }

        /// <summary>
        /// Returns for NO_ERR and otherwise always throws, using the mapped text or, for an
        /// unmapped code, the UNKNOWN text with the original number.
        /// </summary>
        private void CheckECRException(ECRCustomDLLError errCode)
        {
            if (errCode != ECRCustomDLLError.NO_ERR)
            {
                String description = "";
                if (_errors.TryGetValue(errCode, out description))
                {
                    throw new ECRException(description, (int)errCode);
                }
                else
                {
                    throw new ECRException(_errors[ECRCustomDLLError.UNKNOWN], (int)errCode);
                }
            }
        }

        /// <summary>
        /// Adds the low byte of each character code and keeps the sum modulo 100, giving 0..99; for
        /// example, "010A" sums to 48+49+48+65 = 210 and returns 10.
        /// </summary>
        private int CalculateChecksum(string s)
        {
            int r = 0;
            for (int i = 0; i < s.Length; i++)
            {
                int a = (byte)s[i];
                r = r + a;
            }
            r = r % 100;
            return r;
        }

        private string BuildPacket(string command)
        {
            string s,c;

            // Pre-increments and wraps the counter, so the first packet on a new instance is 01
            // and the one after 99 is 00.
            _packetCNT = ((++_packetCNT) % 100);
            // The frame is STX, a two-digit counter, the ident, the command, a two-digit checksum
            // of everything between STX and the checksum, then ETX; for example, a first command
            // "A" becomes STX "010A10" ETX.
            s = Convert.ToString(_packetCNT).PadLeft(2, '0') + PACKET_IDENT + command;
            c = Convert.ToString(CalculateChecksum(s)).PadLeft(2, '0');
            return Convert.ToChar(PACKET_STX).ToString() + s + c + Convert.ToChar(PACKET_ETX).ToString();
        }

        private void OpenSocket()
        {
            try
            {
                // IPAddress.Parse accepts only literal addresses, so a host name fails here and is
                // reported through the catch below.
                IPAddress a = IPAddress.Parse(_ip);
                IPEndPoint epServer = new IPEndPoint(a, _port);
                switch (_connectionType)
                {
                    case ECRCustomDLLConnectionType.TCPCLIENT:
                    default:
                        _tcpClient = new TcpClient();
                        _tcpClient.Connect(epServer);
                        // For TcpClient the timeouts are set after Connect; WriteSocket also uses
                        // ReceiveTimeout as the limit of its polling loop.
                        _tcpClient.SendTimeout = 35000;//35 seconds
                        _tcpClient.ReceiveTimeout = 35000;//35 seconds
                        _tcpClient.NoDelay = true;
                        break;
                    case ECRCustomDLLConnectionType.SOCKET:
                        _socket = new Socket(a.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                        _socket.ReceiveTimeout = 10000;//10 seconds
                        _socket.SendTimeout = 10000;//10 seconds
                        _socket.Connect(epServer);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from parsing the address to connecting, is rethrown as ECRException
                // with code -1, with the endpoint in the text.
                _lastErrorCode = -1;
                if (_tcpClient != null) _tcpClient.Close();
                if (_socket != null) _socket.Close();
                _tcpClient = null; _socket = null; // apertura fallita: Close non ha connessioni da chiudere
                throw new ECRException("Errore durante l'apertura della socket (" + _ip + ", " + Convert.ToString(_port) + "): " + ex.Message, _lastErrorCode);
            }
        }

        private void CloseSocket()
        {
            try
            {
                switch (_connectionType)
                {
                    case ECRCustomDLLConnectionType.TCPCLIENT:
                    default:
                        if (_tcpClient != null)
                        {
                            // GetStream throws when the client is not connected, and the outer
                            // catch turns that into an ECRException with code -1.
                            if (_tcpClient.GetStream() != null)
                            {
                                _tcpClient.GetStream().Flush();
                                _tcpClient.GetStream().Close();
                            }
                            _tcpClient.Close();
                            _tcpClient = null;
                        }
                        break;
                    case ECRCustomDLLConnectionType.SOCKET:
                        if (_socket != null)
                        {
                            // Shutdown is attempted only on a connected socket, and the finally
                            // closes and clears the socket even if Shutdown throws.
                            try
                            {
                                if (_socket.Connected)
                                    _socket.Shutdown(SocketShutdown.Both);
                            }
                            finally
                            {
                                _socket.Close();
                                _socket = null;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                _lastErrorCode = -1;
                throw new ECRException("Errore durante la chiusura della socket: " + ex.Message, _lastErrorCode);
            }
        }

        private byte[] WriteSocket(string command)
        {

            PrintConsoleLog("BEGIN WriteSocket");
            String packet = BuildPacket(command);
            byte[] outStream = Encoding.GetEncoding(1252).GetBytes(packet); // 8 bit, come conta CalculateChecksum

            switch (_connectionType)
            {
                case ECRCustomDLLConnectionType.TCPCLIENT:
                default:
                        NetworkStream ns = _tcpClient.GetStream();
                        ns.Write(outStream, 0, outStream.Length);
                        ns.Flush();
                        _lastResponse = new byte[Constants.DEF_BUFFER_SIZE];
                        Stopwatch sw = new Stopwatch();
                        sw.Start();
                        // Polls every 10 ms until bytes arrive, measured against the client's
                        // ReceiveTimeout of 35000 ms; going past it throws with code -1 and leaves
                        // the connection open.
                        while (!ns.DataAvailable)
                        {
                            Thread.Sleep(10);
                            if (sw.ElapsedMilliseconds > _tcpClient.ReceiveTimeout)
                            {
                                _lastErrorCode = -1;
                                throw new ECRException("Timeout durante la lettura della risposta", _lastErrorCode);
                            }
                        }
                        // A single Read takes whatever has arrived, up to the buffer size; its
                        // count is not kept, so DecodeErrors and Read see the whole zero-padded
                        // buffer.
                        ns.Read(_lastResponse, 0, _lastResponse.Length);
                        ns.Flush();
                        this.DecodeErrors();
                        PrintConsoleLog("END WriteSocket (TCP)");
                        return _lastResponse;
                    case ECRCustomDLLConnectionType.SOCKET:
                        // The socket path has no polling loop: one blocking Receive waits up to
                        // the 10-second timeout set in OpenSocket, and a timeout surfaces as the
                        // socket's own exception rather than as an ECRException.
                        _socket.Send(outStream);
                        _lastResponse = new byte[Constants.DEF_BUFFER_SIZE];
                        _socket.Receive(_lastResponse, _lastResponse.Length, SocketFlags.None);
                        this.DecodeErrors();
                        PrintConsoleLog("END WriteSocket (SOCKET)");
                        return _lastResponse;
                }
            
        }

        /// <summary>
        /// Writes a timestamped trace line to the console at the start and end of each WriteSocket.
        /// </summary>
        private void PrintConsoleLog(string s)
        {
            Console.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + ": " + s);
        }

        private byte[] GetLastResponse()
        {
            return _lastResponse;
        }
    }
}
