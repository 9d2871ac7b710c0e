// Stand-in for the barcode web service BCService.asmx (SOAP 1.1, namespace http://tempuri.org/).
// CreateImage(ImageInfo) answers with the SMS text the service builds: the caption followed by
// the link to the barcode of BCValue, drawn as BCType, as an image or an html page (LinkAs).
// Listens on 127.0.0.1 only. Start: mono BCService.exe [port]   (default 8731, 0 = any free port)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace BCService
{
    public class BCServer : IDisposable
    {
        private const string Ns = "http://tempuri.org/";
        private readonly TcpListener _Listener;
        private readonly Thread _Thread;

        public BCServer(int port)
        {
            _Listener = new TcpListener(IPAddress.Loopback, port);
            _Listener.Start();
            _Thread = new Thread(Run) { IsBackground = true };
            _Thread.Start();
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)_Listener.LocalEndpoint).Port + "/SmsService/BCService.asmx"; }
        }

        public static void Main(string[] args)
        {
            using (BCServer server = new BCServer(args.Length > 0 ? int.Parse(args[0]) : 8731))
            {
                Console.WriteLine("BCService listening on " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            _Listener.Stop();
        }

        private void Run()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _Listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Serve(client); });
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    string request = ReadLine(stream);
                    int length = 0;
                    bool expect = false;
                    for (string h = ReadLine(stream); h != ""; h = ReadLine(stream))
                    {
                        if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(h.Substring(15).Trim());
                        if (h.StartsWith("Expect:", StringComparison.OrdinalIgnoreCase)) expect = true;
                    }
                    if (!request.StartsWith("POST "))
                    {
                        Reply(stream, "405 Method Not Allowed", "text/plain", "Only SOAP POST requests are served.");
                        return;
                    }
                    if (expect) Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                    byte[] body = new byte[length];
                    for (int read = 0; read < length; )
                    {
                        int n = stream.Read(body, read, length - read);
                        if (n <= 0) throw new IOException("Connection closed.");
                        read += n;
                    }
                    string status = "200 OK";
                    string answer;
                    try
                    {
                        answer = "<CreateImageResponse xmlns=\"" + Ns + "\"><CreateImageResult>" + SecurityElement.Escape(CreateImage(body)) + "</CreateImageResult></CreateImageResponse>";
                    }
                    catch (Exception ex)
                    {
                        status = "500 Internal Server Error";
                        answer = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>";
                    }
                    Reply(stream, status, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>Reads the ImageInfo of a CreateImage request and builds the text.</summary>
        private string CreateImage(byte[] body)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(new MemoryStream(body));
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("t", Ns);
            XmlNode info = doc.SelectSingleNode("//t:CreateImage/*", ns);
            if (info == null)
            {
                throw new ArgumentException("Unknown operation: only CreateImage is served.");
            }
            string value = Field(info, ns, "BCValue", "");
            string type = Field(info, ns, "BCType", "BC3of9");
            string caption = Field(info, ns, "Caption", "");
            string link = Field(info, ns, "LinkAs", "Image");
            if (value == "")
            {
                throw new ArgumentException("BCValue is empty.");
            }
            if (type == "BC3of9" && value.ToUpperInvariant().Trim("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%".ToCharArray()) != "")
            {
                throw new ArgumentException("'" + value + "' cannot be drawn as Code 3 of 9.");
            }
            string url = Url.Replace("BCService.asmx", "barcode/" + type + "/" + Uri.EscapeDataString(value) + (link == "Html" ? ".html" : ".png"));
            return (caption == "" ? "" : caption + " ") + url;
        }

        private static string Field(XmlNode info, XmlNamespaceManager ns, string name, string def)
        {
            XmlNode n = info.SelectSingleNode("t:" + name, ns);
            return n == null ? def : n.InnerText;
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0) throw new IOException("Connection closed.");
                if (b != '\r') sb.Append((char)b);
            }
            return sb.ToString();
        }

        private static void Reply(Stream stream, string status, string type, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            Write(stream, "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(data, 0, data.Length);
        }

        private static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }
    }
}
