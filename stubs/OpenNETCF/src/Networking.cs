// Stand-in for OpenNETCF.Net (Smart Device Framework): the network adapters of a Windows CE device,
// read here from System.Net.NetworkInformation. Only the members that Garverio.Mobile calls.
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace OpenNETCF.Net
{
    public static class Networking
    {
        public static AdapterCollection GetAdapters()
        {
            AdapterCollection adapters = new AdapterCollection();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                adapters.Add(new Adapter(ni));
            return adapters;
        }
    }

    public class AdapterCollection : List<Adapter>
    {
    }

    public class Adapter
    {
        private NetworkInterface _interface;

        public Adapter(NetworkInterface networkInterface)
        {
            _interface = networkInterface;
        }

        public string Name
        {
            get { return _interface.Name; }
        }

        public bool IsWireless
        {
            get { return _interface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211; }
        }

        // Wireless Zero Config is a Windows CE service: no access point scan here
        public bool IsWirelessZeroConfigCompatible
        {
            get { return false; }
        }

        public IPAddress CurrentIpAddress
        {
            get
            {
                foreach (UnicastIPAddressInformation ua in _interface.GetIPProperties().UnicastAddresses)
                    if (ua.Address.AddressFamily == AddressFamily.InterNetwork)
                        return ua.Address;
                return IPAddress.None;
            }
        }

        public string AssociatedAccessPoint
        {
            get { return IsWireless && (_interface.OperationalStatus == OperationalStatus.Up) ? _interface.Name : ""; }
        }

        public SignalStrength SignalStrength
        {
            get { return new SignalStrength(_interface.OperationalStatus == OperationalStatus.Up ? -25 : -99); }
        }

        public AccessPointCollection NearbyAccessPoints
        {
            get { return new AccessPointCollection(); }
        }
    }

    public class SignalStrength
    {
        private int _decibels;

        public SignalStrength(int decibels)
        {
            _decibels = decibels;
        }

        public int Decibels
        {
            get { return _decibels; }
        }
    }

    public class AccessPointCollection : List<AccessPoint>
    {
    }

    public class AccessPoint
    {
        public string Name { get; set; }
    }
}
