/*
 * Wraps the Class1 object from DLL_ISWING, which the constructor sets up in server mode. Its
 * DirectIO and LAN socket events are re-raised through this class's own events, with the inner
 * object as sender. Open and Close forward directly. Send maps the string result to an
 * ECRISwingError value held in LastErrorCode and throws nothing, so callers must read
 * LastErrorCode after each Send.
 */
using System;
using System.Collections.Generic;
using DLL_ISWING;

namespace Garverio.ECR
{
    /// <summary>
    /// ECRISwingError Errors
    /// </summary>
    public enum ECRISwingError
    { 
        /// <summary>
        /// Success is 1 and failure 0, so a LastErrorCode of 0 means the last Send failed.
        /// </summary>
        NO_ERROR = 1, 
        ERROR = 0 
    };

    /// <summary>
    /// This class implements methods and properties needed to give support to ISwingDLL
    /// </summary>

    public class ECRISwingDLL : ECRCore
    {
        #region Events
        public event ISwingDirectIOEvent OnISwingDirectIOEvent;
        public event ISwingLANSocketEvent OnISwingLANSocketEvent;

        public delegate void ISwingDirectIOEvent(object sender, string response);

        public delegate void ISwingLANSocketEvent(object sender, string message);
        #endregion
        
        /// <summary>
        /// Starts at NO_ERROR (1) before any Send and is changed only by Send.
        /// </summary>
        private int _lastErrorCode;
        private Class1 _ecrISwing;
        private Dictionary<ECRISwingError, String> _errors = new Dictionary<ECRISwingError, string>();

        #region C'tor

        public ECRISwingDLL()
        {
            _lastErrorCode = (int)ECRISwingError.NO_ERROR;
            initErrorsList();
            _ecrISwing = new Class1();
            // Server mode is set before the handlers are attached.
            _ecrISwing.IsServer = true;
            _ecrISwing.DirectIOEvent += new DirectIOEventHandler(_ecrISwing_DirectIOEvent);
            _ecrISwing.LANSocketEvent += new Class1.LANSocketEventHandler(_ecrISwing_LANSocketEvent);
        }

        /// <summary>
        /// Raises the outer event only when it has subscribers; the sender passed is the inner
        /// Class1 object, not this wrapper.
        /// </summary>
        void _ecrISwing_DirectIOEvent(string reponse)
        {
            if (OnISwingDirectIOEvent != null)
            {
                OnISwingDirectIOEvent(_ecrISwing, reponse);
            }
        }

        void _ecrISwing_LANSocketEvent(string message)
        {
            if (OnISwingLANSocketEvent != null)
            {
                OnISwingLANSocketEvent(_ecrISwing, message);
            }
        }
        #endregion

        public int LastErrorCode
        {
            get { return _lastErrorCode; }
        }

        /// <summary>
        /// Inits the errors list to HumanReadable format
        /// </summary>
        private void initErrorsList()
        {
            // Both codes map to the same resource text.
            _errors.Add(ECRISwingError.NO_ERROR, Properties.Resources.ECRISWING_ERROR); 
            _errors.Add(ECRISwingError.ERROR, Properties.Resources.ECRISWING_ERROR);
        }

        #region Public Interface methods
        /// <summary>
        /// Open connection to Apparatus
        /// </summary>
        public void Open()
        {
            _ecrISwing.Open();
        }

        /// <summary>
        /// Close the connection opened with Open
        /// </summary>
        public void Close()
        {
            _ecrISwing.Close();
        }

        /// <summary>
        /// Send the given command
        /// </summary>
        /// <param name="command"></param>
        public void Send(String command)
        {
            String res = _ecrISwing.SendXONXOFF(command);
            // Exact, case-sensitive match: only "ERROR" gives 0, and any other result, including
            // null, gives 1.
            _lastErrorCode = (res == "ERROR" ? (int)ECRISwingError.ERROR : (int)ECRISwingError.NO_ERROR);
        }
        #endregion
    }
}
