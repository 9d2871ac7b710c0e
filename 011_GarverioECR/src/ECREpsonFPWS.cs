/*
 * Sends a command to a printer's web service: Send wraps the caller's XML in a SOAP envelope,
 * posts it to /cgi-bin/fpmate.cgi on the target address, and returns the response body as text.
 * Digest credentials are attached when a user name is set, and any failure along the way is
 * rethrown as ECRException with code -1.
 */
namespace Garverio.ECR
{
    using System;
    using System.Net;
    using System.IO;
    public class ECREpsonFPWS : ECRCore
    {
        private string _ip;
        private int _port;
        private string _username;
        private string _password;

        public ECREpsonFPWS(string ip, int port, string username, string password)
        {
            _ip = ip;
            _port = port;
            _username = username;
            _password = password;
        }

        public string IpAddress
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




        /// <summary>
        /// Uses the address stored in the instance as the target.
        /// </summary>
        public string Send(string command)
        {
            return Send(command, _ip);
        }

        public string Send(string command, string ip)
        {
            
            try
            {
                // Only an empty string falls back to the stored address.
                if (ip == "")
                {
                    ip = _ip;
                }
                // UTF-8 without a byte-order mark, so the body starts with the XML declaration;
                // ContentLength below is the byte count of this encoded envelope, not its
                // character count.
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(false);
                string soapenv = "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + command + "</s:Body></s:Envelope>";
                byte[] buffer = encoding.GetBytes(soapenv);
                Uri webU = new Uri("http://" + ip + "/cgi-bin/fpmate.cgi");
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(webU);
                webRequest.Method = "POST";
                webRequest.ContentType = "text/xml";
                webRequest.ContentLength = buffer.Length;
                webRequest.Headers.Add(System.Net.HttpRequestHeader.ContentEncoding, "UTF-8");
                webRequest.Headers.Add("SOAPAction", "\"\"");
                // Credentials are added only for a non-blank user name with a non-null password;
                // an empty password still qualifies.
                if (!string.IsNullOrWhiteSpace(_username) && (_password != null))
                {
                    CredentialCache credentialCache = new CredentialCache();
                    credentialCache.Add(webU, "Digest", new NetworkCredential(_username, _password));
                    webRequest.Credentials = credentialCache;
                }
                using (Stream myWriter = webRequest.GetRequestStream())
                {
                    myWriter.Write(buffer, 0, buffer.Length);
                }
                // GetResponse throws for HTTP error statuses, and the outer catch converts those;
                // other non-OK statuses that do return are reported as text such as "STATUS CODE:
                // NoContent" instead of a body.
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                try
                {
                    if (webResponse.StatusCode == HttpStatusCode.OK)
                    {
                        return new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                    }
                    else
                    {
                        return "STATUS CODE: " + webResponse.StatusCode.ToString();
                    }
                }
                finally
                {
                    // Closing in finally releases the connection whether the body was read or a
                    // status text was returned.
                    webResponse.Close();
                }
            }
            catch (Exception ex)
            {
                throw new ECRException(ex.Message, -1); // a failed send is an error, not the printer's answer
            }
        }
    }
}
