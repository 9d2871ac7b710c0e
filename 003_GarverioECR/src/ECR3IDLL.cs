/*
 * Drives a network cash register through native calls in Ecrcom3IdllImport. Open connects to the
 * address in Ip and keeps the returned socket handle, Send and Receive use that handle, and Close
 * disconnects and clears it, so Open must come first and Close last. Each native result is checked
 * by its sign, and failure codes are cast to ECR3IDLLError. CheckECRException turns them into an
 * ECRException whose text comes from a code-to-resource dictionary filled once in the constructor.
 * GetVersion passes no socket handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Garverio.ECR.Ecrcom3IdllWrap;

namespace Garverio.ECR
{
    /// <summary>
    /// ECR3IDLLError Errors
    /// </summary>
    public enum ECR3IDLLError 
    { 
        /// <summary>
        /// Zero is success and the negative members are failure codes from the native calls. Values
        /// between them, such as -8 or -22, are not members, so CheckECRException gives them the
        /// fallback text.
        /// </summary>
        OK = 0, 
        ECR_ERR_SOCKET_LIBRARY = -1, 
        ECR_ERR_HOSTNAME_NON_RISOLTO = -2, 
        ECR_ERR_INVALID_IP_ADDRESS = -3, 
        ECR_ERR_SOCKET_OPEN = -4, 
        ECR_ERR_RETE_NON_DISP = -5, 
        ECR_ERR_TIMEOUT = -6, 
        ECR_ERR_TRANSFER_FAILED = -7, 
        ECR_ERR_INVALID_REQUEST_ID = -21, 
        ECR_ERR_INVALID_FILENAME = -41, 
        ECR_ERR_FILE_NOT_FOUND = -42, 
        ECR_ERR_INVALID_FILESIZE = -43, 
        ECR_ERR_FILE_CREATION = -44, 
        ECR_ERR_REG_IN_ERRORE = -61, 
        ECR_ERR_REG_NON_DISP = -62, 
        ECR_ERR_CONNECT_GIA_IN_CORSO = -63,
        ECR_ERR_CONNECT_FAILED = -64, 
        ECR_ERR_CONNECT_CLOSED = -68, 
        ECR_ERR_INVALID_RISPONSE = -69, 
        ECR_ERR_REG_NON_ATTIVO = -70, 
        ECR_ERR_BAUD_NOT_VALID = -80,
        ECR_ERR_PORT_NOT_VALID = -81,
    };

    /// <summary>
    /// This class represents the client side of DLL 3 Comunications
    /// </summary>
    public class ECR3IDLL : ECRCore
    {
        /// <summary>
        /// Read only by Open, so an address set through Ip takes effect at the next Open and not on
        /// a connection already made.
        /// </summary>
        private String _ip;
        /// <summary>
        /// Handle from the native connect call, passed to send, receive and disconnect; it starts
        /// at 0, and Close sets it back to 0 even when the disconnect fails.
        /// </summary>
        private int _socketId;
        /// <summary>
        /// Maps each error code to its display text; filled by initErrorsList in the constructor
        /// and read by CheckECRException.
        /// </summary>
        private Dictionary<ECR3IDLLError, String> _errors = new Dictionary<ECR3IDLLError,string>();
        /// <summary>
        /// Static and not readonly, so one timeout value is shared by every instance; it is the
        /// last argument of the native receive call.
        /// </summary>
        private static int DEF_SECONDS_TIMEOUT = 10;

        #region C'tor
        /// <summary>
        /// Only stores the address and builds the error texts; no connection is made until Open.
        /// </summary>
        public ECR3IDLL(string ip)
        {
            this._ip = ip;
            initErrorsList();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Ip Address of the Apparatus (Cassa)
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
            // Walks every declared member, so each named code gets an entry. If two members ever
            // share a value, GetValues yields it twice and Dictionary.Add throws
            // ArgumentException.
            foreach (ECR3IDLLError errCode in Enum.GetValues(typeof(ECR3IDLLError)))
            {
                switch(errCode)
                {
                    case ECR3IDLLError.OK:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_NOERR);
                        break;
                    case ECR3IDLLError.ECR_ERR_SOCKET_LIBRARY:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_SOCKET_LIBRARY);
                        break;
                    case ECR3IDLLError.ECR_ERR_HOSTNAME_NON_RISOLTO:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_HOSTNAME_NON_RISOLTO);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_IP_ADDRESS:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_INVALID_IP_ADDRESS);
                        break;
                    case ECR3IDLLError.ECR_ERR_SOCKET_OPEN:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_SOCKET_OPEN);
                        break;
                    case ECR3IDLLError.ECR_ERR_RETE_NON_DISP:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_RETE_NON_DISP);
                        break;
                    case ECR3IDLLError.ECR_ERR_TIMEOUT:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_TIMEOUT);
                        break;
                    case ECR3IDLLError.ECR_ERR_TRANSFER_FAILED:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_TRANSFER_FAILED);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_REQUEST_ID:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_INVALID_REQUEST_ID);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_FILENAME:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_INVALID_FILENAME);
                        break;
                    case ECR3IDLLError.ECR_ERR_FILE_NOT_FOUND:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_FILE_NOT_FOUND);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_FILESIZE:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_INVALID_FILESIZE);
                        break;
                    case ECR3IDLLError.ECR_ERR_FILE_CREATION:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_FILE_CREATION);
                        break;
                    case ECR3IDLLError.ECR_ERR_REG_IN_ERRORE:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_REG_IN_ERRORE);
                        break;
                    case ECR3IDLLError.ECR_ERR_REG_NON_DISP:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_REG_NON_DISP);
                        break;
                    case ECR3IDLLError.ECR_ERR_CONNECT_GIA_IN_CORSO:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_CONNECT_GIA_IN_CORSO);
                        break;
                    case ECR3IDLLError.ECR_ERR_CONNECT_FAILED:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_CONNECT_FAILED);
                        break;
                    case ECR3IDLLError.ECR_ERR_CONNECT_CLOSED:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_CONNECT_CLOSED);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_RISPONSE:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_INVALID_RISPONSE);
                        break;
                    case ECR3IDLLError.ECR_ERR_REG_NON_ATTIVO:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_REG_NON_ATTIVO);
                        break;
                    case ECR3IDLLError.ECR_ERR_BAUD_NOT_VALID:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_BAUD_NOT_VALID);
                        break;
                    case ECR3IDLLError.ECR_ERR_PORT_NOT_VALID:
                        _errors.Add(errCode, Garverio.ECR.Properties.Resources.ECR3IDLL_ERR_PORT_NOT_VALID);
                        break;
                    // Reached only by a member added to the enum without its own case; its name
                    // then serves as the text.
                    default: 
                        _errors.Add(errCode, errCode.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// CheckECRException must be called after every SendMsg or RcvMsg to verify ECR status
        /// and potentially throw an ECRException to be processed by caller
        /// </summary>
        /// <param name="errCode">The error code to be checked</param>
        private void CheckECRException(ECR3IDLLError errCode)
        {
            // OK is 0, so a zero code returns without throwing and any other code throws.
            if (errCode != 0)
            {
                string errDescr = "";
                // Example: -6 finds ECR_ERR_TIMEOUT, and the exception's Message reads "[-6]"
                // followed by the timeout text. An undeclared code such as -9 misses, takes the
                // ECR_ERR_REG_IN_ERRORE text and keeps -9 as its ErrorCode.
                if (_errors.TryGetValue(errCode, out errDescr))
                    throw new ECRException(errDescr, (int)errCode);
                else
                    throw new ECRException(_errors[ECR3IDLLError.ECR_ERR_REG_IN_ERRORE], (int)errCode);
            }
        }
        #endregion

        #region Public methods implementation
        /// <summary>
        /// Open connection to Apparatus
        /// </summary>
        public void Open()
        {
            // A positive return is the socket handle; zero or negative is treated as a failure
            // code.
            _socketId = Ecrcom3IdllImport.ecr_conn_xonxoff_ntw(_ip);
            // A return of 0 maps to OK, so nothing is thrown and _socketId stays 0; negative
            // values throw.
            if (_socketId <= 0)
                CheckECRException((ECR3IDLLError)_socketId);
        }

        /// <summary>
        /// Close the connection opened with Open
        /// </summary>
        public void Close()
        {
            // The handle is cleared before the result is checked, so a failing disconnect still
            // leaves the object with no handle.
            int ret = Ecrcom3IdllImport.ecr_disc_xonxoff_ntw(_socketId);
            _socketId = 0;
            if (ret <= 0)
                CheckECRException((ECR3IDLLError)ret);

        }

        /// <summary>
        /// Send the given command
        /// </summary>
        /// <param name="command"></param>
        public void Send(String command)
        {
            // Only negative results are errors; zero and positive returns pass without a check.
            int ret = Ecrcom3IdllImport.ecr_send_xonxoff_ntw(_socketId, command);
            if (ret < 0)
                CheckECRException((ECR3IDLLError)ret);
        }

        /// <summary>
        /// Receive returns the last apparatus response
        /// </summary>
        /// <returns></returns>
        public String Receive()
        {
            // A fresh buffer is made on each call, and its size is passed with it to the native
            // receive along with the timeout.
            byte[] sBuffer = new byte[Constants.DEF_BUFFER_SIZE];
			int iRespLen = Ecrcom3IdllImport.ecr_recv_xonxoff_ntw(_socketId, sBuffer, Constants.DEF_BUFFER_SIZE, DEF_SECONDS_TIMEOUT);
            if (iRespLen < 0)
                CheckECRException((ECR3IDLLError)iRespLen);

            // A positive length decodes just that many bytes with the platform default encoding. A
            // length of 0 is not an error and returns a fixed text, so callers never get an empty
            // string here.
            if(iRespLen > 0)
                return System.Text.Encoding.Default.GetString(sBuffer, 0, iRespLen);
            else
                return "No response (RET CODE: 0)";

        }

        /// <summary>
        /// Get version returns ECR library version.
        /// </summary>
        /// <returns></returns>
        public String GetVersion()
        {
            // Capacity is set to the buffer size so the native call has room to write the version
            // text.
            StringBuilder strVer = new StringBuilder(Constants.DEF_BUFFER_SIZE);

            int ret = Ecrcom3IdllImport.ecr_get_ver(strVer);

            if (ret < 0)
                CheckECRException((ECR3IDLLError)ret);

            // Returned as the native call left it once the result is non-negative.
            return strVer.ToString();
        }

        #endregion
    }
}
