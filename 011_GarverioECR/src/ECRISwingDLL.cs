/*
 * Adapts an ISwing library object, created in server mode by the constructor, to the register
 * classes. Open, Close and Send delegate to that object, and its DirectIO and LAN socket
 * notifications are raised again as public events with the object as sender.
 */
namespace Garverio.ECR
{
    using System;
    using DLL_ISWING;
    using System.Collections.Generic;
    using Garverio.ECR.Properties;

    public class ECRISwingDLL : ECRCore
    {
        public delegate void ISwingDirectIOEvent(object sender, string response);
        public delegate void ISwingLANSocketEvent(object sender, string message);

        private int _lastErrorCode;
        private Class1 _ecrISwing;

        private Dictionary<ECRISwingError, string> _errors = new Dictionary<ECRISwingError, string>();

        public ECRISwingDLL()
        {
            // Starts at 1, the same value Send stores for any response other than "ERROR".
            _lastErrorCode = 1;
            this.initErrorsList();
            _ecrISwing = new Class1();
            _ecrISwing.IsServer = true;
            _ecrISwing.DirectIOEvent += new DirectIOEventHandler(_ecrISwing_DirectIOEvent);
            _ecrISwing.LANSocketEvent += new Class1.LANSocketEventHandler(_ecrISwing_LANSocketEvent);
        }

        public event ISwingDirectIOEvent OnISwingDirectIOEvent;

        /// <summary>
        /// Forwards the wrapped object's DirectIO text unchanged; nothing happens when no
        /// subscriber is attached.
        /// </summary>
        private void _ecrISwing_DirectIOEvent(String reponse)
        {
            if (OnISwingDirectIOEvent != null)
            {
                OnISwingDirectIOEvent(_ecrISwing, reponse);
            }            
        }

        public event ISwingLANSocketEvent OnISwingLANSocketEvent;

        /// <summary>
        /// Forwards LAN socket messages the same way, with the wrapped object as sender.
        /// </summary>
        private void _ecrISwing_LANSocketEvent(String message)
        {
            if (OnISwingLANSocketEvent != null)
            {
                OnISwingLANSocketEvent(_ecrISwing, message);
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
            _errors.Add(ECRISwingError.NO_ERROR, Resources.ECRISWING_ERROR);
            _errors.Add(ECRISwingError.ERROR, Resources.ECRISWING_ERROR);
        }

        public void Open()
        {
            _ecrISwing.Open();
        }

        public void Close()
        {
            _ecrISwing.Close();
        }

        public void Send(string command)
        {
            String response = _ecrISwing.SendXONXOFF(command);
            // Stores 0 when the reply text is exactly "ERROR" and 1 for any other reply, including
            // an empty one; nothing is thrown here.
            _lastErrorCode = (response == "ERROR") ? 0 : 1;
        }


    }
}
