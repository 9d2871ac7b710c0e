// Stand-in for GsmComm.GsmCommunication.GsmCommMain of the GsmComm library together with the GSM
// phone or modem on serial port COMn. The modem is a file: every PDU it is given is appended as
// one line to COMn.outbox in the folder named by the GSMCOMM_OUTBOX environment variable (the
// current folder when unset). Like a serial port it can be opened by one owner at a time; it
// answers only at a standard baud rate and refuses PDUs whose destination is not a phone number.
using System;
using System.IO;
using System.Text.RegularExpressions;
using GsmComm.PduConverter;

namespace GsmComm.GsmCommunication
{
    public class GsmCommMain
    {
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        public delegate void MessageErrorEventHandler(object sender, MessageErrorEventArgs e);

        public event MessageEventHandler MessageSendComplete;

        public event MessageErrorEventHandler MessageSendFailed;

        private static readonly int[] BaudRates = { 300, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        private readonly int _Port;
        private readonly int _BaudRate;
        private readonly int _Timeout;
        private StreamWriter _Outbox;

        public GsmCommMain(int portNumber, int baudRate, int timeout)
        {
            _Port = portNumber;
            _BaudRate = baudRate;
            _Timeout = timeout;
        }

        /// <summary>The file that plays the modem on this port.</summary>
        public string OutboxFile
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GSMCOMM_OUTBOX");
                return Path.Combine(string.IsNullOrEmpty(dir) ? Environment.CurrentDirectory : dir, "COM" + _Port + ".outbox");
            }
        }

        public void Open()
        {
            if (_Outbox != null)
            {
                throw new InvalidOperationException("Port is already open.");
            }
            if (_Port < 1)
            {
                throw new IOException("The port 'COM" + _Port + "' does not exist.");
            }
            try
            {
                _Outbox = new StreamWriter(new FileStream(OutboxFile, FileMode.Append, FileAccess.Write, FileShare.Read));
                _Outbox.AutoFlush = true;
            }
            catch (IOException ex)
            {
                throw new IOException("Access to the port 'COM" + _Port + "' is denied. " + ex.Message, ex);
            }
        }

        public void Close()
        {
            if (_Outbox == null)
            {
                throw new InvalidOperationException("Port not open.");
            }
            _Outbox.Dispose();
            _Outbox = null;
        }

        public bool IsOpen()
        {
            return _Outbox != null;
        }

        /// <summary>The phone answers AT only at a standard speed.</summary>
        public bool IsConnected()
        {
            return IsOpen() && Array.IndexOf(BaudRates, _BaudRate) >= 0;
        }

        /// <summary>
        /// Hands the PDU to the phone as AT+CMGS would; raises MessageSendFailed and throws when
        /// the phone refuses it, MessageSendComplete when it is stored in the outbox.
        /// </summary>
        public void SendMessage(SmsSubmitPdu pdu)
        {
            try
            {
                if (!IsConnected())
                {
                    throw new CommException("No phone connected.");
                }
                if (!Regex.IsMatch(pdu.DestinationAddress, @"^\+?[0-9]{3,20}$"))
                {
                    throw new CommException("Message service error 21: invalid destination address '" + pdu.DestinationAddress + "'.");
                }
                _Outbox.WriteLine(pdu.ToString());
            }
            catch (Exception ex)
            {
                if (MessageSendFailed != null)
                {
                    MessageSendFailed(this, new MessageErrorEventArgs(pdu, ex));
                }
                throw;
            }
            if (MessageSendComplete != null)
            {
                MessageSendComplete(this, new MessageEventArgs(pdu));
            }
        }
    }

    public class CommException : Exception
    {
        public CommException(string message)
            : base(message)
        {
        }
    }

    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(SmsSubmitPdu pdu)
        {
            Pdu = pdu;
        }

        public SmsSubmitPdu Pdu { get; private set; }
    }

    public class MessageErrorEventArgs : MessageEventArgs
    {
        public MessageErrorEventArgs(SmsSubmitPdu pdu, Exception exception)
            : base(pdu)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
