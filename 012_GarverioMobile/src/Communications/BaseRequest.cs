using System;
using System.Text;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// Request to the host: STX | sender | type | SNR | data | CRC | ETX
    /// </summary>
    public abstract class BaseRequest
    {
        protected CommunicationType _communicationType;
        protected CommunicationSender _communicationSender;
        protected string _data;
        protected RequestType _requestType;
        protected int _serial;

        protected BaseRequest()
        {
            _serial = SerialNumber.GetNext();
            _data = "";
        }

        protected BaseRequest(int serial)
        {
            _serial = serial;
            _data = "";
        }

        protected void Initialize(string data, int serial, CommunicationType comType, CommunicationSender comSender)
        {
            _data = data;
            _serial = serial;
            _communicationType = comType;
            _communicationSender = comSender;
        }

        public int Serial
        {
            get { return _serial; }
        }

        public RequestType ReqType
        {
            get { return _requestType; }
        }

        public CommunicationType ComType
        {
            get { return _communicationType; }
        }

        public string Data
        {
            get { return _data; }
        }

        public string RequestString
        {
            get { return BuildFrame(_communicationSender, _communicationType, _serial, _data); }
        }

        public static string BuildFrame(CommunicationSender comSender, CommunicationType comType, int serial, string data)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append((char)comSender);
            sb.Append((char)comType);
            sb.Append(SerialNumber.Encode(serial));
            sb.Append(data);
            string body = sb.ToString();

            return (char)CommunicationMark.StartCom + body + CRC.Calculate(body) + (char)CommunicationMark.EndCom;
        }
    }

    /// <summary>
    /// Request rebuilt from its dump (saved requests queue)
    /// </summary>
    public class GenericRequest : BaseRequest
    {
        public GenericRequest(string dump)
            : base(ComUtils.ExtractSerial(dump))
        {
            _communicationType = ComUtils.ExtractComType(dump);
            _communicationSender = ComUtils.ExtractSender(dump);
            _data = ComUtils.ExtractData(dump);
            _requestType = RequestType.Queued;
        }
    }

    /// <summary>
    /// First request after the socket connection: the host answers with the last SNR of the terminal
    /// </summary>
    public class ConnectionRequest : BaseRequest
    {
        public ConnectionRequest(CommunicationSender comSender)
            : base(0)
        {
            _communicationType = CommunicationType.ReqConnection;
            _communicationSender = comSender;
            _data = "";
            _requestType = RequestType.Direct;
        }
    }

    public class ListsRequest : BaseRequest
    {
        public ListsRequest(CommunicationSender comSender)
        {
            _communicationType = CommunicationType.ReqLists;
            _communicationSender = comSender;
            _data = "";
            _requestType = RequestType.Direct;
        }
    }

    public class DisconnectionRequest : BaseRequest
    {
        public DisconnectionRequest(CommunicationSender comSender)
        {
            _communicationType = CommunicationType.ReqDisconnection;
            _communicationSender = comSender;
            _data = "";
            _requestType = RequestType.Direct;
        }
    }

    /// <summary>
    /// For Geri Mobile
    /// </summary>
    public class OpenTableRequest : BaseRequest
    {
        public OpenTableRequest(int table, int waiter, int priceList)
        {
            _communicationType = CommunicationType.ReqOpenObject;
            _communicationSender = CommunicationSender.GeriMobile;
            _data = table.ToString() + (char)31 + waiter.ToString() + (char)31 + priceList.ToString();
            _requestType = RequestType.Direct;
        }
    }
}
