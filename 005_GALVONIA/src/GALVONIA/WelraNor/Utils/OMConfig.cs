using System.Net;

namespace GALVONIA.WelraNor.Utils
{
    public enum GALVONIA_BaudRate
    {
        Baud9600 = 9600,
        Baud19200 = 19200,
        Baud38400 = 38400,
        Baud57600 = 57600,
        Baud115200 = 115200
    }

    /// <summary>
    /// How the host reaches the terminals: a radio base on a serial port and/or terminals that
    /// connect over Ethernet to the host's TCP port.
    /// </summary>
    public class OMConfig
    {
        public const int DefaultServerPort = 24999;

        public OMConfig()
        {
            BaudRate = GALVONIA_BaudRate.Baud115200;
            // the host's port for the terminals on the ethernet; the setting GALVONIA_SERVER_PORT moves it
            string port = System.Environment.GetEnvironmentVariable("GALVONIA_SERVER_PORT");
            ServerPort = string.IsNullOrEmpty(port) ? DefaultServerPort : int.Parse(port);
            LocalIpAddress = IPAddress.Loopback;
        }

        public OMConfig(string comPort, string machineName)
            : this()
        {
            ComPort = comPort;
            MachineName = machineName;
        }

        public string ComPort { get; set; }
        public GALVONIA_BaudRate BaudRate { get; set; }
        public string MachineName { get; set; }
        public int ServerPort { get; set; }
        public int RadioPort { get; set; }
        public bool EnableEthernet { get; set; }
        public bool EnableRadio { get; set; }
        public bool EnableOmb4 { get; set; }
        public IPAddress LocalIpAddress { get; set; }
    }
}
