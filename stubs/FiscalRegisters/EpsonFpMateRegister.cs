// Stand-in for an Epson fiscal printer's fpmate web service (POST /cgi-bin/fpmate.cgi), reached by
// Garverio.ECR.ECREpsonFPWS. It asks for HTTP Digest authentication (MD5, qop=auth) with the user and
// password it is given, takes the SOAP envelope, and answers with a SOAP <response>: for a
// printerFiscalReceipt it checks begin/end, adds up the items and numbers the receipt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace FiscalRegisters
{
    public class EpsonFpMateRegister : RegisterBase
    {
        private const string REALM = "fpmate";
        private readonly string _username;
        private readonly string _password;
        private readonly string _nonce = Guid.NewGuid().ToString("N");
        private int _receiptNumber;

        public EpsonFpMateRegister(string username, string password)
        {
            _username = username;
            _password = password;
        }

        protected override void Serve(NetworkStream stream)
        {
            while (true)
            {
                string requestLine = ReadLine(stream);
                if (string.IsNullOrEmpty(requestLine))
                    return;
                Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string line;
                while ((line = ReadLine(stream)) != "")
                {
                    int p = line.IndexOf(':');
                    if (p > 0)
                        headers[line.Substring(0, p).Trim()] = line.Substring(p + 1).Trim();
                }
                string[] parts = requestLine.Split(' ');
                string contentLength;
                int length = headers.TryGetValue("Content-Length", out contentLength) ? int.Parse(contentLength) : 0;
                string expect;
                if (headers.TryGetValue("Expect", out expect) && expect.ToLowerInvariant() == "100-continue")
                    Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                byte[] body = new byte[length];
                int read = 0;
                while (read < length)
                {
                    int n = stream.Read(body, read, length - read);
                    if (n <= 0)
                        return;
                    read += n;
                }

                string authorization;
                if (!headers.TryGetValue("Authorization", out authorization) || !CheckDigest(parts[0], authorization))
                {
                    Write(stream, "HTTP/1.1 401 Unauthorized\r\nWWW-Authenticate: Digest realm=\"" + REALM + "\", nonce=\"" + _nonce +
                                  "\", qop=\"auth\", algorithm=MD5\r\nContent-Length: 0\r\n\r\n");
                    continue;
                }
                if (parts[0] != "POST" || !parts[1].EndsWith("/cgi-bin/fpmate.cgi"))
                {
                    Write(stream, "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n\r\n");
                    continue;
                }
                byte[] reply = Encoding.UTF8.GetBytes(Answer(Encoding.UTF8.GetString(body)));
                Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + reply.Length + "\r\n\r\n");
                stream.Write(reply, 0, reply.Length);
            }
        }

        private string Answer(string envelope)
        {
            bool success = true;
            string code = "";
            string info = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(envelope);
                XmlNode command = doc.DocumentElement.FirstChild.FirstChild;
                Record(command.OuterXml);
                if (command.Name == "printerFiscalReceipt")
                {
                    if (command.SelectSingleNode("beginFiscalReceipt") == null || command.SelectSingleNode("endFiscalReceipt") == null)
                    {
                        success = false;
                        code = "EPTR_REC_EMPTY";
                    }
                    else
                    {
                        decimal amount = 0;
                        foreach (XmlElement item in command.SelectNodes("printRecItem"))
                            amount += decimal.Parse(item.GetAttribute("quantity"), CultureInfo.InvariantCulture) *
                                      decimal.Parse(item.GetAttribute("unitPrice"), CultureInfo.InvariantCulture);
                        _receiptNumber++;
                        info = "<fiscalReceiptNumber>" + _receiptNumber + "</fiscalReceiptNumber><fiscalReceiptAmount>" +
                               amount.ToString("0.00", CultureInfo.InvariantCulture) + "</fiscalReceiptAmount>";
                    }
                }
            }
            catch (Exception)
            {
                success = false;
                code = "PARSER_ERROR";
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>" +
                   "<response success=\"" + (success ? "true" : "false") + "\" code=\"" + code + "\" status=\"2\"><addInfo>" + info +
                   "</addInfo></response></soapenv:Body></soapenv:Envelope>";
        }

        private bool CheckDigest(string method, string authorization)
        {
            if (!authorization.StartsWith("Digest "))
                return false;
            Dictionary<string, string> f = new Dictionary<string, string>();
            foreach (string item in authorization.Substring(7).Split(','))
            {
                int p = item.IndexOf('=');
                if (p > 0)
                    f[item.Substring(0, p).Trim()] = item.Substring(p + 1).Trim().Trim('"');
            }
            string user, nonce, uri, response, qop, nc, cnonce;
            if (!f.TryGetValue("username", out user) || !f.TryGetValue("nonce", out nonce) || !f.TryGetValue("uri", out uri) ||
                !f.TryGetValue("response", out response) || user != _username || nonce != _nonce)
                return false;
            string ha1 = Md5(_username + ":" + REALM + ":" + _password);
            string ha2 = Md5(method + ":" + uri);
            string expected = f.TryGetValue("qop", out qop) && f.TryGetValue("nc", out nc) && f.TryGetValue("cnonce", out cnonce)
                ? Md5(ha1 + ":" + nonce + ":" + nc + ":" + cnonce + ":" + qop + ":" + ha2)
                : Md5(ha1 + ":" + nonce + ":" + ha2);
            return expected == response.ToLowerInvariant();
        }

        private static string Md5(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(s)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            int c;
            while ((c = stream.ReadByte()) >= 0 && c != '\n')
                if (c != '\r')
                    sb.Append((char)c);
            return c < 0 && sb.Length == 0 ? null : sb.ToString();
        }

        private static void Write(Stream stream, string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s);
            stream.Write(b, 0, b.Length);
        }
    }
}
