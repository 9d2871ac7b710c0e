using System;
using System.Text;
using System.Net;
using System.IO;

namespace Garverio.ECR
{
    /// <summary>
    /// This class defines methods and properties needed to give support to Epson Fiscal Printers 
    /// Web Services
    /// This is as of WSDL version 3.00. With 4.00 EJ extension Web Service are available
    /// </summary>
    public class ECREpsonFPWS : ECRCore
    {
        #region Private Fields
        private String _ip;
        private int _port;
        private String _username;
        private String _password;
        #endregion

        #region C'tor
        /// <summary>
        /// C'tor of the class: builds a WS Client to pass Commands to the Printer
        /// (port is always 80)
        /// </summary>
        /// <param name="ip">IP Address assigned to Printer</param>
        /// <param name="port">Port address of Printer Web Service</param>
        /// <param name="username">Username to access the printer</param>
        /// <param name="password">Password to access the printer</param>
        public ECREpsonFPWS(String ip, int port, String username, String password)
        {
            this._ip = ip;
            this._port = port;
            this._username = username;
            this._password = password;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets/Sets the IP Of the Epson Fiscal Printer
        /// </summary>
        public String IpAddress
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// Gets/Sets the Port of the Epson Fiscal Printer Web Service
        /// </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
        #endregion

        #region Public methods implementation
        /// <summary>
        /// Sends a command to the Printer defined in constructor
        /// </summary>
        /// <param name="command">command to be sent</param>
        /// <returns>a string contaning the response from web service</returns>
        public String Send(String command)
        {
            return this.Send(command, _ip);
        }

        /// <summary>
        /// Sends a command to the Printer defined IP
        /// </summary>
        /// <param name="command">command to be sent</param>
        /// <param name="ip">ip of the printer to which send the command</param>
        /// <returns>a string contaning the response from web service</returns>
        public String Send(String command, String ip)
        {
            try
            {
                if (ip == "")
                    ip = _ip;
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(false);
                string postData = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
                postData += "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">";
                postData += "<s:Body>";
                postData += command;
                postData += "</s:Body>";
                postData += "</s:Envelope>";
                byte[] data = encoding.GetBytes(postData);

                String Url = "http://" + ip + "/cgi-bin/fpmate.cgi";

                // Prepare web request...
                HttpWebRequest myRequest =
                  (HttpWebRequest)WebRequest.Create(Url);
                myRequest.Method = "POST";
                myRequest.ContentType = "text/xml";
                myRequest.ContentLength = data.Length;
                myRequest.Headers.Add(HttpRequestHeader.ContentEncoding, "UTF-8");
                myRequest.Headers.Add("SOAPAction", "\"\"");

                if (!String.IsNullOrEmpty(_username) && _password != null)
                {
                    CredentialCache credCache = new CredentialCache();
                    credCache.Add(new Uri(Url), "Digest", new NetworkCredential(_username, _password));
                    myRequest.Credentials = credCache;
                }

                using (Stream newStream = myRequest.GetRequestStream()) // Open up a connection stream with the web server...
                {
                    // ... so we can send the command over to it...
                    newStream.Write(data, 0, data.Length);
                    newStream.Close();
                }

                HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse(); // Get a response stream...

                using (myResponse)
                {
                    if (myResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (StreamReader reader =
                          new StreamReader(myResponse.GetResponseStream()))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                    else
                        return "STATUS CODE: " + myResponse.StatusCode.ToString();
                }
            }
            catch (Exception e)
            {
                throw new ECRException(e.Message, -1); // a failed send is an error, not the printer's answer
            }
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        public void Open()
        {
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        public void Close()
        {
        }
        #endregion
    }
}
