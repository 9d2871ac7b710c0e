/*
 * Exchanges ASCII commands with a register over one TCP socket. Open connects to the stored
 * address and port; Send writes the command, reads one reply, checks _lastErrorCode and returns
 * the reply text; and Close shuts the socket down. The reply stays in _lastResponse, trimmed to
 * the bytes received, for GetLastResponse. Socket open and close failures are wrapped in
 * ECRException with code -1, and GetLastErrorDescription maps the current code through the same
 * table that the exceptions use.
 */
namespace Garverio.ECR
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Net.Sockets;
    using System.Net;

    public class ECRMicrelec : ECRCore
    {
        
        private string _ip;
        private int _port;
        private int _lastErrorCode;
        /// <summary>
        /// Holds the last reply, trimmed to its received length by WriteSocket; until the first
        /// Send it is a zero-filled buffer of DEF_BUFFER_SIZE bytes.
        /// </summary>
        private byte[] _lastResponse;
        private Socket _socket;

        private Dictionary<ECRMicrelecError, string> _errors = new Dictionary<ECRMicrelecError, string>();
        
        public ECRMicrelec (string ip, int port)
        {
            _ip = ip;
            _port = port;
            _lastErrorCode = 0;
            _lastResponse = new byte[Constants.DEF_BUFFER_SIZE];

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

        private void initErrorsList()
        {
            _errors.Add(ECRMicrelecError.UNKNOWN, Properties.Resources.MICRELEC_UNKNOWN);
            _errors.Add(ECRMicrelecError.NO_ERR, Properties.Resources.MICRELEC_NO_ERR);
            _errors.Add(ECRMicrelecError.INVALID_COMMAND, Properties.Resources.MICRELEC_INVALID_COMMAND);
            _errors.Add(ECRMicrelecError.INVALID_VAT_CODE, Properties.Resources.MICRELEC_INVALID_VAT_CODE);
            _errors.Add(ECRMicrelecError.INVALID_PAYMENT, Properties.Resources.MICRELEC_INVALID_PAYMENT);
            _errors.Add(ECRMicrelecError.INVALID_DEPARTMENT, Properties.Resources.MICRELEC_INVALID_DEPARTMENT);
            _errors.Add(ECRMicrelecError.PAPER_END, Properties.Resources.MICRELEC_PAPER_END);
            _errors.Add(ECRMicrelecError.UNSUPPORTED_DOC, Properties.Resources.MICRELEC_UNSUPPORTED_DOC);
            _errors.Add(ECRMicrelecError.NO_RESPONSE, Properties.Resources.MICRELEC_NO_RESPONSE);
        }

        /// <summary>
        /// Looks the current code up in _errors. An unmapped code makes the indexer throw; the code
        /// is then overwritten with -1, and a text containing the lookup error and -1 is returned
        /// instead of an exception.
        /// </summary>
        public string GetLastErrorDescription()
        {
            try
            {
                ECRMicrelecError err = (ECRMicrelecError)_lastErrorCode;
                return _errors[err];
            }
            catch (Exception ex)
            {
                _lastErrorCode = -1;
                return "Errore: " + ex.Message + ", Error code: " + _lastErrorCode.ToString();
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

        public string Send(string command)
        {
            // Resets the code first so that a value left by an earlier failed Open or Close does
            // not make this Send throw.
            _lastErrorCode = (int)ECRMicrelecError.NO_ERR;
            byte[] response = WriteSocket(command);
            CheckECRException((ECRMicrelecError)_lastErrorCode);
            // Decoded as ASCII, so bytes above 127 become question marks; a reply of zero bytes
            // gives an empty string.
            return Encoding.ASCII.GetString(response);
        }

        /// <summary>
        /// Returns for NO_ERR and otherwise always throws, with the mapped text or, for an unmapped
        /// code, the UNKNOWN text and the original number.
        /// </summary>
        private void CheckECRException(ECRMicrelecError errCode)
        {
            if (errCode != ECRMicrelecError.NO_ERR)
            {
                String description = "";
                if (_errors.TryGetValue(errCode, out description))
                {
                    throw new ECRException(description, (int)errCode);
                }
                else
                {
                    throw new ECRException(_errors[ECRMicrelecError.UNKNOWN], (int)errCode);
                }
            }
        }

        private void OpenSocket()
        {
            try
            {

                // Only literal IP addresses parse; a host name fails here and is reported by the
                // catch.
                IPAddress a = IPAddress.Parse(_ip);
                IPEndPoint epServer = new IPEndPoint(a, _port);
                // Closing any earlier socket first means that calling Open twice replaces the
                // connection instead of leaving the old one open.
                if (_socket != null)
                {
                    _socket.Close();
                    _socket = null;
                }
                _socket = new Socket(a.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                // Timeouts are set before Connect and limit each later Send and Receive to 10
                // seconds, after which the socket call throws out of Send.
                _socket.ReceiveTimeout = 10000;//10 seconds
                _socket.SendTimeout = 10000;//10 seconds
                _socket.Connect(epServer);
            }
            catch (Exception ex)
            {
                // Disposes a socket created before the failure so that the instance is left with
                // none.
                if (_socket != null)
                {
                    _socket.Close();
                    _socket = null;
                }
                _lastErrorCode = -1;
                throw new ECRException("Errore durante l'apertura della socket (" + _ip + ", " + Convert.ToString(_port) + "): " + ex.Message, _lastErrorCode);
            }
        }

        private void CloseSocket()
        {
            try
            {    
                if (_socket != null)
                {
                    // Shutdown runs only on a connected socket, and the finally closes and clears
                    // the socket even if Shutdown throws; any exception then becomes an
                    // ECRException with code -1.
                    try
                    {
                        if (_socket.Connected)
                        {
                            _socket.Shutdown(SocketShutdown.Both);
                        }
                    }
                    finally
                    {
                        _socket.Close();
                        _socket = null;
                    }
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
            byte[] outStream = Encoding.ASCII.GetBytes(command);

            _socket.Send(outStream);
            _lastResponse = new byte[Constants.DEF_BUFFER_SIZE];
            // One Receive returns at most DEF_BUFFER_SIZE bytes, and its count is used to shrink
            // the buffer, so receiving 0 bytes, as when the peer has closed, leaves an empty
            // array.
            int received = _socket.Receive(_lastResponse, _lastResponse.Length, SocketFlags.None);
            Array.Resize(ref _lastResponse, received);
            PrintConsoleLog("END WriteSocket (SOCKET)");
            return _lastResponse;
        }

        private void PrintConsoleLog(string s)
        {
            Console.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + ": " + s);
        }

        /// <summary>
        /// Decodes the stored reply as ASCII again without contacting the register.
        /// </summary>
        public string GetLastResponse()
        {
            return Encoding.ASCII.GetString(_lastResponse);
        }
    }
}
