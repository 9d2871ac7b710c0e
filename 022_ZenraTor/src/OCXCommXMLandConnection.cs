/*
 * Acts as the Hermes-facing endpoint that a host drives with XML strings. The constructor picks
 * the channel: if the installed comm server service is Running, it uses the server-backed channel;
 * if the service is missing or not running, it uses the direct channel; if querying the services
 * throws, it asks the remoting factory instead. ProcessReceivedData parses host XML and dispatches
 * on packageType: CONNECT_REQUEST opens the channel and subscribes to its events, and
 * SEND_TELEGRAM forwards type-0 telegrams. Traffic back to the host leaves only through
 * SendDataToHost as XML strings, either a connect response when OM connects or a TELEGRAM_RECEIVED
 * package per telegram. Hermes command blocks pass straight through in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Text;
using NLog;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Hermes;
using ZenraTor.CommServerComm;
using ZenraTor.DirectComm;

namespace ZenraTor
{
    class OCXCommXMLandConnection : IHermesComm
    {
        private static Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.DataLayer.CCWCommServerImpl");

        private const string OM_COMM_SERVER_NAME = "Galvonia Comm Server";
        private ICommChannel _commChannel = null;

        /// <summary>
        /// Captured once at construction and only reported in the connect diagnostics.
        /// </summary>
        private ServiceControllerStatus _scStatus = ServiceControllerStatus.Stopped;

        /// <summary>
        /// The last level set through the public SetLogging; ProcessConnectRequest restores it
        /// after its diagnostics.
        /// </summary>
        private LogType _lastLogType = LogType.None;

        public OCXCommXMLandConnection()
        {
            bool commServerUp = false;
            try
            {
                // Matches the service's key name exactly, using a case-sensitive comparison
                // against each installed service.
                ServiceController commServerService = SearchInstalledService(OM_COMM_SERVER_NAME);
                if (commServerService != null)
                {
                    _scStatus = commServerService.Status;
                    if (commServerService.Status == ServiceControllerStatus.Running)
                        commServerUp = true;
                }
                else
                    _logger.Error("Galvonia Comm Server was not found in installed services.");
            }
            catch (Exception ex)
            {
                _logger.Fatal("CCWCommServerImpl.ProcessConnectRequest - failed to check CommServer service state. Asking the CommServer itself. (ex=" + ex.ToString());
                // Reached only when listing or reading the services throws.
                commServerUp = GALVONIA.WelraNor.Special.Interop.Remoting.Client.Factory.IsServerRunning();
            }

            if (commServerUp == true)
            {
                _commChannel = CommChannelServerFactory.CreateInstance();
            }
            else
            {
                _commChannel = new DirectComm.CommChannelDirect();
            }

        }

        public void ProcessReceivedData(string strHostXMLData)
        {
            _logger.Debug("CCWCommServerImpl.ProcessReceivedData start");

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, external resources referenced by the host XML are not fetched.
            xmlDoc.XmlResolver = null;

            try
            {
                xmlDoc.LoadXml(strHostXMLData);
            }
            catch (System.Xml.XmlException ex)
            {
                if (ex.InnerException != null)
                    _logger.Fatal("CCWCommServerImpl.ProcessReceivedData: Not able to parse tele: msg=" + ex.Message + "; inner=" + ex.InnerException.ToString());
                else
                    _logger.Fatal("CCWCommServerImpl.ProcessReceivedData: Not able to parse tele: " + ex.ToString());
            }

            // Runs even after a parse failure; a document with no packageType element is then
            // ignored.
            ParseReceivedXMLTele(xmlDoc);

            _logger.Debug("CCWCommServerImpl.ProcessReceivedData end");
        }

        /// <summary>
        /// Synchronized locks this instance, so concurrent host calls handle one package at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ParseReceivedXMLTele(System.Xml.XmlDocument xmlDoc)
        {
            _logger.Debug("CCWCommServerImpl.ParseReceivedXMLTele start data=" + xmlDoc.InnerXml);

            // Only the first packageType element counts; unrecognised types fall through without
            // any action.
            System.Xml.XmlNodeList nodeList = xmlDoc.GetElementsByTagName("packageType");
            if (nodeList.Count > 0)
            {
                string packageType = nodeList[0].InnerText;
                switch (packageType)
                {
                    case "CONNECT_REQUEST":
                        ProcessConnectRequest(xmlDoc);
                        break;

                    case "SEND_TELEGRAM":
                        nodeList = xmlDoc.GetElementsByTagName("telegram");
                        if (nodeList.Count > 0)
                        {
                            System.Xml.XmlAttribute typeAttr = nodeList[0].Attributes["teleType"];
                            if (typeAttr != null)
                            {
                                // Telegrams are forwarded only when teleType is exactly "0" and an
                                // OM channel exists; anything else is dropped without logging.
                                if (typeAttr.InnerText == "0")
                                {
                                    if (nodeList[0] is System.Xml.XmlElement && _commChannel.OMComm != null)
                                    {
                                        ITelegramType0 tele = ProtocolFactory.CreateTelegramType0();
                                        tele.InitFromXmlNode((System.Xml.XmlElement)nodeList[0]);
                                        _commChannel.OMComm.Send(tele);
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            _logger.Debug("CCWCommServerImpl.ParseReceivedXMLTele end");
        }

        private ServiceController SearchInstalledService(string serviceName)
        {
            ServiceController[] scs = ServiceController.GetServices();
            foreach (ServiceController sc in scs)
            {
                if (sc.ServiceName == serviceName)
                    return sc;
            }
            return null;
        }

        /// <summary>
        /// rs232Port and baudRate are required. A missing element leaves nodeList[0] null, and
        /// reading InnerText then throws.
        /// </summary>
        protected void ProcessConnectRequest(System.Xml.XmlDocument conenctRequest)
        {
            //24.03.2010: Changed back to Debug level because of too many log messages
            _logger.Debug("CCWCommServerImpl.ProcessConnectRequest start", conenctRequest);
            System.Xml.XmlNodeList nodeList;

            nodeList = conenctRequest.GetElementsByTagName("rs232Port");
            string rs232Port = nodeList[0].InnerText;

            nodeList = conenctRequest.GetElementsByTagName("baudRate");
            string rs232BaudRate = nodeList[0].InnerText;

            System.Xml.XmlNodeList hermesPortNodes = conenctRequest.GetElementsByTagName("hermesPort");
            int hermesPort = 0;
            if (hermesPortNodes.Count > 0)
            {
                // An optional port: a missing or non-numeric value leaves 0, which the direct
                // channel treats as keeping its default port.
                int.TryParse(hermesPortNodes[0].InnerText, out hermesPort);
            }

            System.Xml.XmlNodeList enableNet175Nodes = conenctRequest.GetElementsByTagName("enableNet175");
            // True only when the element exists and its text is exactly "1".
            bool enableNet175 = enableNet175Nodes.Count > 0 && enableNet175Nodes[0].InnerText == "1";
            _commChannel.Open(rs232Port, rs232BaudRate, hermesPort, enableNet175);

            // Handlers are attached after Open, once per CONNECT_REQUEST, so each further request
            // adds another set.
            if (_commChannel.OMComm != null)
            {
                _commChannel.OMComm.Connected += new EventHandler(_omComm_Connected);
                _commChannel.OMComm.ReceivedTelegram += new EventHandler<ReceivedTelegramEventArgs>(_omComm_ReceivedTelegram);
            }

            if (_commChannel.HermesComm != null)
                _commChannel.HermesComm.Received += new EventHandler<CommandBlocksReceivedEventArgs>(HermesComm_Received);

            //24.03.2010 Log setzen sobald OCX Aktiv ist messages werden nun auch gelogt
            if ((_lastLogType & LogType.Function) == 0)
                SetLoggingNoSave(LogType.Function);
            // write Info to Log File
            _logger.Error("**** OCX: ProcessConnectRequest - rs323Port: " + rs232Port +
                ", baudRate: " + rs232BaudRate + ", port: " + hermesPort);
            // Diagnostics are logged at Error. If Function logging was off, it is switched on just
            // before them and the saved setting restored just after, through SetLoggingNoSave so
            // _lastLogType stays unchanged.
            _logger.Error("**** OCX: Galvonia Comm Server is " + _scStatus.ToString());
            _logger.Error("**** OCX: Referenced Galvonia Assemblies by executing assembly: " + GetReferencedGalvoniaAssemblyInfos());
            _logger.Error("**** OCX: Loaded Galvonia Assemblies: " + GetLoadedGalvoniaAssemblyInfos());
            //write old log level
            if ((_lastLogType & LogType.Function) == 0)
                SetLoggingNoSave(_lastLogType);

            _logger.Debug("CCWCommServerImpl.ProcessConnectRequest end");
        }

        private string GetReferencedGalvoniaAssemblyInfos()
        {
            StringBuilder sb = new StringBuilder();

            Assembly ass = Assembly.GetExecutingAssembly();
            AssemblyName[] rass = ass.GetReferencedAssemblies();
            foreach (AssemblyName name in rass)
            {
                // The filter is a case-sensitive substring test on the simple name.
                if (name.Name.Contains("GALVONIA") || name.Name.Contains("ZALMETROLib"))
                {
                    // Each match adds a line break and tab before its full name, so an empty
                    // string means nothing matched.
                    sb.Append(Environment.NewLine + "\tFullName = " + name.FullName);
                }
            }
            return sb.ToString();
        }

        private string GetLoadedGalvoniaAssemblyInfos()
        {
            StringBuilder sb = new StringBuilder();

            // Lists only the assemblies loaded at the time of the call, unlike the referenced
            // list, which comes from metadata.
            Assembly[] asses = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly ass in asses)
            {
                AssemblyName name = ass.GetName();
                if (name.Name.Contains("GALVONIA") || name.Name.Contains("ZALMETROLib"))
                {
                    sb.Append(Environment.NewLine + "\tFullName = " + name.FullName);
                    sb.Append("\tLocation = " + ass.Location);
                }
            }
            return sb.ToString();
        }

        void _omComm_Connected(object sender, EventArgs e)
        {
            // The OM connect event yields an "accepted" response with empty port and baud fields.
            SendConnectResponseToHost("accepted", "", "");
        }

        public void SendConnectResponseToHost(string status, string rs232Port, string baudRate)
        {
            try
            {
                //24.03.2010: Changed back to Debug level because of too many log messages
                _logger.Debug("CCWCommServerImpl.SendConnectResponse start, status={0}, rs232Port={1}, baudRate={2}"
                    , status, rs232Port, baudRate);

                // A fixed template with typeID 81. Values are set through InnerText below, so they
                // are XML-escaped rather than spliced into the string.
                string conResponse = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n" +
                    "<GALVONIA_COMM_Server_Package version=\"1.0\"\n" +
                    ">" +
                    "\t<packageType typeID=\"81\">CONNECT_RESPONSE</packageType>\n" +
                    "\t<packageData>\n" +
                    "\t\t<status></status>\n" +
                    "\t\t<rs232Port></rs232Port>\n" +
                    "\t\t<baudRate></baudRate>\n" +
                    "\t</packageData>\n" +
                    "</GALVONIA_COMM_Server_Package>\n"
                    ;
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(conResponse);

                System.Xml.XmlNodeList nodeList;
                nodeList = doc.GetElementsByTagName("status");
                nodeList[0].InnerText = status;

                nodeList = doc.GetElementsByTagName("rs232Port");
                nodeList[0].InnerText = rs232Port;

                nodeList = doc.GetElementsByTagName("baudRate");
                nodeList[0].InnerText = baudRate;

                // With no subscriber, the response is built and discarded.
                if (SendDataToHost != null)
                    SendDataToHost(doc.InnerXml);

                //24.03.2010: Changed back to Debug level because of too many log messages
                _logger.Debug("CCWCommServerImpl.SendConnectResponse end");
            }
            catch (Exception ex)
            {
                // Failures are logged, not thrown, so the comm event that triggered this returns
                // normally.
                _logger.Fatal("CCWCommServerImpl.SendConnectResponse {0}", ex);

            }
        }

        void _omComm_ReceivedTelegram(object sender, ReceivedTelegramEventArgs e)
        {
            SendTeleToHost(e.Telegram);
        }

        private void SendTeleToHost(ITelegram tele)
        {
            try
            {
                _logger.Debug("CCWCommServerImpl.SendTeleToRemoteClients start");

                string xmlString = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n" +
                                    "<GALVONIA_COMM_Server_Package version=\"1.0\"\r\n" +
                                    ">" +
                                    "\t<packageType typeID=\"82\">TELEGRAM_RECEIVED</packageType>\r\n" +
                                    "\t<packageData>\r\n" +
                                    "\t</packageData>\r\n" +
                                    "</GALVONIA_COMM_Server_Package>\r\n";

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(xmlString);

                System.Xml.XmlNodeList packageData = doc.GetElementsByTagName("packageData");
                // The telegram's element belongs to another document; ImportNode with deep copy is
                // needed before AppendChild into this one.
                System.Xml.XmlElement node = tele.ToXmlNode(true);
                packageData[0].AppendChild(doc.ImportNode(node, true));

                if (SendDataToHost != null)
                    SendDataToHost(doc.InnerXml);
            }
            catch (Exception ex)
            {
                _logger.Fatal("CCWCommServerImpl.SendTeleToRemoteClients {0}", ex);

            }
        }

        #region ICCWCommServer Members

        /// <summary>
        /// The only outlet to the host; every package leaves as the document's InnerXml string.
        /// </summary>
        public event SendDataToHostEventHandler SendDataToHost;

        /// <summary>
        /// Disposing the channel releases its comm objects; the handlers attached here are not
        /// detached.
        /// </summary>
        public virtual void Dispose()
        {
            if (_commChannel != null)
            {
                _commChannel.Dispose();
                _commChannel = null;
            }
        }

        #endregion

        #region IHermesChomm Members

        /// <summary>
        /// Re-raised with this object as sender and the original args.
        /// </summary>
        void HermesComm_Received(object sender, CommandBlocksReceivedEventArgs e)
        {
            if (Received != null)
                Received(this, e);
        }

        public event EventHandler<CommandBlocksReceivedEventArgs> Received;

        public void Send(int receiverId, IEnumerable<RawCommandBlock> commandBlocks)
        {
            // Send needs a channel with a Hermes part. The server-backed channel always reports
            // null there, so Send throws when that channel was chosen.
            if (_commChannel == null)
                throw new Exception("CommChannel not initialized");
            if (_commChannel.HermesComm == null)
                throw new Exception("No Hermes communication channel available.");

            _commChannel.HermesComm.Send(receiverId, commandBlocks);
        }

        /// <summary>
        /// Saved so ProcessConnectRequest can restore this level after its temporary change.
        /// </summary>
        public void SetLogging(LogType logType)
        {
            _lastLogType = logType;
            _commChannel.SetLogging(logType);
        }

        private void SetLoggingNoSave(LogType logType)
        {
            _commChannel.SetLogging(logType);
        }


        /// <summary>
        /// Pass-through: the server-backed channel ignores assignments, while the direct channel
        /// needs this set before SetLogging.
        /// </summary>
        public string LogDirectory
        {
            get
            {
                return _commChannel.LogDirectory;
            }
            set
            {
                _commChannel.LogDirectory = value;
            }
        }


        public void Log(string message)
        {
            _commChannel.Log(message);
        }

        #endregion

        #region IHermesComm Members
        /// <summary>
        /// This explicit implementation always returns null for any receiver.
        /// </summary>
        System.Net.IPAddress IHermesComm.GetIPAddress(int receiverId)
        {
            return null;
        }
        #endregion
    }
}
