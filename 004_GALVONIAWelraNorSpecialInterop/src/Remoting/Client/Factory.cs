using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using GALVONIA.WelraNor.Special.Interop.CommonObject;

namespace GALVONIA.WelraNor.Special.Interop.Remoting.Client
{
    /// <summary>
    /// Reaches the comm server's objects on this machine over IPC; the client's own IPC channel
    /// (registered once per process) carries the server's calls back.
    /// </summary>
    public static class Factory
    {
        private const string SERVER_URL = "ipc://340BC529055D4725BE4C91A1879A1B32/";

        private static IpcChannel _channel;

        private static void RegisterChannel()
        {
            lock (typeof(Factory))
            {
                if (_channel != null)
                    return;

                BinaryServerFormatterSinkProvider serverFormatter = new BinaryServerFormatterSinkProvider();
                serverFormatter.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

                Hashtable properties = new Hashtable();
                properties["name"] = "GALVONIA_Interop_Client";
                properties["portName"] = "GALVONIA_Interop_Client_" + Guid.NewGuid().ToString("N");
                properties["authorizedGroup"] = Utils.GetAccountName(Utils.SID_EVERYONE);
                _channel = new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverFormatter);
                ChannelServices.RegisterChannel(_channel, false);
            }
        }

        public static IServer GetServer()
        {
            RegisterChannel();
            return (IServer)Activator.GetObject(typeof(IServer), SERVER_URL + "GALVONIA_Server.rem");
        }

        internal static ClassicRemotingServer GetClassicServer()
        {
            RegisterChannel();
            return (ClassicRemotingServer)Activator.GetObject(typeof(ClassicRemotingServer), SERVER_URL + "GALVONIA_Classic_Server.rem");
        }

        /// <summary>
        /// Whether a comm server answers on this machine.
        /// </summary>
        public static bool IsServerRunning()
        {
            try
            {
                return GetServer().ServerVersion != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
