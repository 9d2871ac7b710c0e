/*
 * Drives a register through a native library reached via Ecrcom3IdllImport: Open obtains a
 * connection id for the stored IP, Send and Receive exchange text over that id, Close releases it,
 * and GetVersion reads the library's version string. The id in _socketId is the only connection
 * state shared between calls, so Open must come first, and changing Ip afterwards does not affect
 * a connection that is already open. Negative native results become ECRException through
 * CheckECRException, which looks up a text in a table that initErrorsList builds once per
 * instance.
 */
namespace Garverio.ECR
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Garverio.ECR.Ecrcom3IdllWrap;
    using Garverio.ECR.Properties;

    public class ECR3IDLL : ECRCore
    {
        /// <summary>
        /// Passed as the timeout argument of the native receive call in Receive; it is static, so
        /// changing it affects every instance.
        /// </summary>
        private static int DEF_SECONDS_TIMEOUT = 10;

        private string _ip;
        /// <summary>
        /// Holds the native connection id returned by Open; Close resets it to 0, and a negative
        /// value left by a failed Open makes Close return without calling the library.
        /// </summary>
        private int _socketId;

        /// <summary>
        /// Maps each result code to its user-facing text; filled once by initErrorsList in the
        /// constructor and read only by CheckECRException.
        /// </summary>
        private Dictionary<ECR3IDLLError, string> _errors = new Dictionary<ECR3IDLLError, string>();

        public ECR3IDLL(string ip)
        {
            _ip = ip;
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

        /// <summary>
        /// Walks every value declared in ECR3IDLLError and adds one entry per value: the listed
        /// codes get their resource string and any other declared code gets its enum name as text,
        /// so every declared code has a description.
        /// </summary>
        private void initErrorsList()
        {
            foreach (ECR3IDLLError v in Enum.GetValues(typeof(ECR3IDLLError)))
            {
                switch (v)
                {
                    case ECR3IDLLError.OK:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_NOERR);
                        break;
                    case ECR3IDLLError.ECR_ERR_SOCKET_LIBRARY:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_SOCKET_LIBRARY);
                        break;
                    case ECR3IDLLError.ECR_ERR_HOSTNAME_NON_RISOLTO:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_HOSTNAME_NON_RISOLTO);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_IP_ADDRESS:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_INVALID_IP_ADDRESS);
                        break;
                    case ECR3IDLLError.ECR_ERR_SOCKET_OPEN:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_SOCKET_OPEN);
                        break;
                    case ECR3IDLLError.ECR_ERR_RETE_NON_DISP:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_RETE_NON_DISP);
                        break;
                    case ECR3IDLLError.ECR_ERR_TIMEOUT:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_TIMEOUT);
                        break;
                    case ECR3IDLLError.ECR_ERR_TRANSFER_FAILED:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_TRANSFER_FAILED);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_REQUEST_ID:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_INVALID_REQUEST_ID);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_FILENAME:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_INVALID_FILENAME);
                        break;
                    case ECR3IDLLError.ECR_ERR_FILE_NOT_FOUND:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_FILE_NOT_FOUND);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_FILESIZE:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_INVALID_FILESIZE);
                        break;
                    case ECR3IDLLError.ECR_ERR_FILE_CREATION:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_FILE_CREATION);
                        break;
                    case ECR3IDLLError.ECR_ERR_REG_IN_ERRORE:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_REG_IN_ERRORE);
                        break;
                    case ECR3IDLLError.ECR_ERR_REG_NON_DISP:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_REG_NON_DISP);
                        break;
                    case ECR3IDLLError.ECR_ERR_CONNECT_GIA_IN_CORSO:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_CONNECT_GIA_IN_CORSO);
                        break;
                    case ECR3IDLLError.ECR_ERR_CONNECT_FAILED:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_CONNECT_FAILED);
                        break;
                    case ECR3IDLLError.ECR_ERR_CONNECT_CLOSED:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_CONNECT_CLOSED);
                        break;
                    case ECR3IDLLError.ECR_ERR_INVALID_RISPONSE:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_INVALID_RISPONSE);
                        break;
                    case ECR3IDLLError.ECR_ERR_REG_NON_ATTIVO:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_REG_NON_ATTIVO);
                        break;
                    case ECR3IDLLError.ECR_ERR_BAUD_NOT_VALID:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_BAUD_NOT_VALID);
                        break;
                    case ECR3IDLLError.ECR_ERR_PORT_NOT_VALID:
                        _errors.Add(v, Resources.ECR3IDLL_ERR_PORT_NOT_VALID);
                        break;

                    default:
                        _errors.Add(v, v.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing for OK and otherwise always throws. A code that is not a key in _errors,
        /// such as a raw native value absent from the enum, gets the ECR_ERR_REG_IN_ERRORE text but
        /// keeps its own number; for example, an undefined -999 yields an exception with code -999.
        /// </summary>
        private void CheckECRException(ECR3IDLLError errCode)
        {
            if (errCode != ECR3IDLLError.OK)
            {
                String description = "";
                if (_errors.TryGetValue(errCode, out description))
                {
                    throw new ECRException(description, (int)errCode);
                }
                else
                {
                    throw new ECRException(_errors[ECR3IDLLError.ECR_ERR_REG_IN_ERRORE], (int)errCode);
                }
            }
        }

        public void Open()
        {
            // The native call returns the connection id on success; a value of zero or below is
            // read as an error code and handed to CheckECRException, which throws unless it equals
            // OK.
            _socketId = Ecrcom3IdllImport.ecr_conn_xonxoff_ntw(_ip);
            if (_socketId <= 0)
            {
                CheckECRException((ECR3IDLLError)_socketId);
            }
        }

        public void Close()
        {
            if (_socketId < 0) return; // Open non riuscita: nessuna connessione da chiudere
            int retVal = Ecrcom3IdllImport.ecr_disc_xonxoff_ntw(_socketId);
            // Cleared before the result is checked, so the id is dropped even when the disconnect
            // reports an error.
            _socketId = 0;
            if (retVal <= 0)
            {
                CheckECRException((ECR3IDLLError)retVal);
            }
        }

        public void Send(string command)
        {
            // Only a negative result is an error here; zero and positive results are accepted
            // without inspection.
            int retVal = Ecrcom3IdllImport.ecr_send_xonxoff_ntw(_socketId, command);
            if (retVal < 0)
            {
                CheckECRException((ECR3IDLLError)retVal);
            }
        }

        public string Receive()
        {
            // Receive buffer of Constants.DEF_BUFFER_SIZE bytes; the same size is passed to the
            // native call as the limit it may fill.
            byte[] buffer = new byte[Constants.DEF_BUFFER_SIZE];
            int retVal = Ecrcom3IdllImport.ecr_recv_xonxoff_ntw(_socketId, buffer, Constants.DEF_BUFFER_SIZE, DEF_SECONDS_TIMEOUT);
            if (retVal < 0)
            {
                CheckECRException((ECR3IDLLError)retVal);
            }
            // A positive result is the byte count, and only that many bytes are decoded with the
            // platform default encoding; a result of 0 returns the text "No response (RET CODE:
            // 0)" rather than throwing.
            if (retVal > 0)
            {
                return Encoding.Default.GetString(buffer, 0, retVal);
            } else
            {
                return "No response (RET CODE: "+retVal+")";
            }
            
        }

        public string GetVersion()
        {
            // The StringBuilder, with DEF_BUFFER_SIZE capacity, is the output buffer the native
            // call writes the version text into; a negative result throws before the builder is
            // read.
            StringBuilder builder = new StringBuilder(Constants.DEF_BUFFER_SIZE);
            int retVal = Ecrcom3IdllImport.ecr_get_ver(builder);
            if (retVal < 0)
            {
                CheckECRException((ECR3IDLLError)retVal);
            }
            return builder.ToString();
        }
    }
}
