using System;
using Garverio.Mobile.Communications;

namespace Garverio.Mobile.ClientApp
{
    /// <summary>
    /// Request in the outgoing queue; DispatchDateTime is the last time it was sent.
    /// </summary>
    public class RequestsManagerElement
    {
        private BaseRequest _request;
        private bool _locked;
        private bool _sent;
        private DateTime _dispatchDateTime;

        public RequestsManagerElement(BaseRequest request, bool locked, bool sent)
        {
            _request = request;
            _locked = locked;
            Sent = sent;
        }

        public BaseRequest Request
        {
            get { return _request; }
        }

        public bool Locked
        {
            get { return _locked; }
            set { _locked = value; }
        }

        public bool Sent
        {
            get { return _sent; }
            set
            {
                _sent = value;
                if (_sent)
                    _dispatchDateTime = DateTime.Now;
            }
        }

        public DateTime DispatchDateTime
        {
            get { return _dispatchDateTime; }
        }
    }
}
