using System;
using Garverio.ECR.Ecrcom3IdllWrap;

namespace Garverio.ECR
{
    /// <summary>
    /// This class represents the client side of DLL 3ID Comunications
    /// The class provides support for device direct connection via TCP/IP Socket
    /// </summary>
    public class ECRXonXoff : ECRCore
    {
        private String _ip;
        
        #region C'tor

        public ECRXonXoff(String ip)
        {
            this._ip = ip;
            initErrorsList();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Ip Address of the Device (Cassa)
        /// </summary>
        public String Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Inits the errors list to HumanReadable format
        /// </summary>
        private void initErrorsList()
        {
        }

        /// <summary>
        /// CheckECRException must be called after every SendMsg or RcvMsg to verify ECR status
        /// and potentially throw an ECRException to be processed by caller
        /// </summary>
        /// <param name="errCode">The error code to be checked</param>
        private void CheckECRException(ECR3IDLLError errCode)
        {
        }
        #endregion

        #region Public methods implementation
        /// <summary>
        /// Open connection to Apparatus
        /// </summary>
        public void Open()
        {
        }

        /// <summary>
        /// Close the connection opened with Open
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Send the given command
        /// </summary>
        /// <param name="command"></param>
        public void Send(String command)
        {
        }

        #endregion
    }
}
