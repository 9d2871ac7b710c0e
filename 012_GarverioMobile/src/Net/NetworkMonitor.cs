/*
 * Tracks network link quality as a signal percent from 0 to 100, along with the local IP address.
 * Prepare must run before any checks. For Ethernet it only reads the LAN IP; on Windows CE it
 * picks the first wireless OpenNETCF adapter; elsewhere it loads the ManagedWifiWrap assembly and
 * calls its WlanClientWrap through reflection. checkSignal then runs from the timer, from Update
 * and from the Enabled setter, and OnSignalLevelChanged fires with the old and new percent
 * whenever the value moves. On failure, resetValues zeroes the state.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using OpenNETCF.Net;
using System.Net;

namespace Garverio.Mobile.Net
{
    public class NetworkMonitor
    {
        public delegate void SignalLevelChanged(object sender, uint oldLevel, uint newLevel);
        public event SignalLevelChanged OnSignalLevelChanged;

        private String ssid;
        private int interval;
        private System.Windows.Forms.Timer internalTimer;
        private uint signalPercent;
        private int decibels;
        private string currentIP;
        private bool useEthernet;
        private Adapter wifi_adapter;
        private AdapterCollection m_adapters;
        private Object objWlanClientWrap;
        private Assembly asmManagedWifiWrap;
        private Type typeWlanClientWrap;
               
        /// <summary>
        /// Only stores the settings and builds the disabled timer; no adapter or wrapper exists
        /// until Prepare runs.
        /// </summary>
        public NetworkMonitor(bool _useEthernet, string _ssid, int _interval)
        {
            initialize(_useEthernet, _ssid, _interval);
        }

        /// <summary>
        /// Any failure, such as no wireless adapter or a missing assembly, is rethrown as a plain
        /// Exception with the inner message appended.
        /// </summary>
        public void Prepare()
        {
            try
            {
                if (useEthernet)
                {
                    wifi_adapter = null;
                    objWlanClientWrap = null;
                    asmManagedWifiWrap = null;
                    typeWlanClientWrap = null;
                    currentIP = getCurrentLANIP();
                }
                else 
                {
                    if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    {
                        wifi_adapter = getCurrentCEAdapter();
                        // A null adapter throws here, and the error ends up in the wrapped
                        // exception.
                        currentIP = wifi_adapter.CurrentIpAddress.ToString();
                    }
                    else
                    {
                        asmManagedWifiWrap = Assembly.Load("ManagedWifiWrap");
                        typeWlanClientWrap = asmManagedWifiWrap.GetType("ManagedWifiWrap.WlanClientWrap", true);
                        objWlanClientWrap = Activator.CreateInstance(typeWlanClientWrap);
                        currentIP = getCurrentLANIP();
                    }
                }
            }
            catch (Exception ex) 
            {
                throw new Exception("Error initializing network module. (" + ex.Message + ")");
            }
        }
                
        public void Update()
        {
            checkSignal();
        }

        public bool UseEthernet 
        {
            get { return useEthernet; } 
            set { useEthernet = value; } 
        }

        public String SSID 
        {
            get { return ssid; }
            set { ssid = value; }
        }

        public int Interval 
        {
            get { return interval; }
            // Also changes the live timer interval, not just the stored field.
            set { interval = value; internalTimer.Interval = value; }
        }

        public Boolean Enabled   
        {
            get { return internalTimer.Enabled; }
            // Each assignment, true or false, runs one check before the timer state changes.
            set 
            {
                checkSignal(); 
                internalTimer.Enabled = value; 
            }
        }

        public uint SignalPercent 
        {
            get { return signalPercent; }
        }

        public int Decibels 
        {
            get { return decibels; }
        }

        public string CurrentIP
        {
            get { return currentIP; }
        }

        /// <summary>
        /// Ethernet mode returns an empty list. On CE the adapter must support Wireless Zero
        /// Config; on other platforms the list from the wrapper's GetNetworkList is returned. Any
        /// exception gives an empty list.
        /// </summary>
        public ArrayList GetNetworkList()
        {
            ArrayList nl = new ArrayList();

            try
            {
                if (!useEthernet)
                {
                    if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    {
                        if ((wifi_adapter != null) && (wifi_adapter.IsWirelessZeroConfigCompatible))
                        {
                            AccessPointCollection scannedAccessPoints = wifi_adapter.NearbyAccessPoints;
                            foreach (AccessPoint ap in scannedAccessPoints)
                                nl.Add(ap.Name);
                        }
                    }
                    else if (objWlanClientWrap != null)
                    {
                        MethodInfo methodInfo = typeWlanClientWrap.GetMethod("GetNetworkList");
                        nl = (ArrayList)methodInfo.Invoke(objWlanClientWrap, null);
                    }
                }
            }
            catch 
            {
                return new ArrayList();
            }
            return nl;
        }

        public void Free()
        {
            try
            {
                Enabled = false;
                internalTimer.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Takes the first address listed for the host name.
        /// </summary>
        private String getCurrentLANIP() 
        {
            IPHostEntry localHost = Dns.GetHostByName(Dns.GetHostName());
            return localHost.AddressList[0].ToString();
        }

        /// <summary>
        /// Returns the first non-null wireless adapter, or null when none exists or enumeration
        /// throws.
        /// </summary>
        private Adapter getCurrentCEAdapter()
        {
            try
            {
                m_adapters = Networking.GetAdapters();

                foreach (Adapter adapter in m_adapters)
                    if ((adapter != null) && (adapter.IsWireless))
                        return adapter;
            }
            catch
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Notifies a drop to 0 only when the signal was above 0, then clears the IP and sets
        /// decibels to -99.
        /// </summary>
        private void resetValues()
        {
            if ((signalPercent != 0) && (OnSignalLevelChanged != null))
                OnSignalLevelChanged(this, signalPercent, 0);

            signalPercent = 0;
            decibels = -99;
            currentIP = "";
        }

        private void initialize(bool _useEthernet, String _ssid, int _interval)
        {
            useEthernet = _useEthernet;
            ssid = _ssid;
            interval = _interval;
            internalTimer = new System.Windows.Forms.Timer();
            internalTimer.Enabled = false;
            internalTimer.Interval = interval;
            internalTimer.Tick += new EventHandler(internalTimer_Tick);
            resetValues();
        }

        /// <summary>
        /// Uses a linear scale with -25 dB as 100 percent and 0.7 dB per point, clamped to 0..100.
        /// For example, -60 dB gives 100 - 35 / 0.7 = 50, and -95 dB gives 0.
        /// </summary>
        private uint decibelToPercent(int decibels) 
        {
            double signalPercent = Math.Round(100 - ((-1 * (decibels + 25) / 0.7)), 2);
            if (signalPercent < 0)
                return 0;
            if (signalPercent > 100)
                return 100;
            return (uint)signalPercent;
        }

        /// <summary>
        /// The finally block restarts the timer even if the check throws.
        /// </summary>
        private void internalTimer_Tick(object sender, EventArgs e)
        {
            internalTimer.Enabled = false;
            try 
            {
                checkSignal();
            }
            finally 
            {
                internalTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Ethernet always counts as 100. On CE the adapter is used only while it is associated
        /// with the configured SSID; otherwise the wrapper is given the SSID and reports the
        /// percent.
        /// </summary>
        private void checkSignal()
        {
            uint newSignalPercent = 0;
            try
            {
                if (useEthernet)
                {
                    newSignalPercent = 100;
                }
                else
                {
                    if ((wifi_adapter != null) && (wifi_adapter.AssociatedAccessPoint == ssid))
                    {
                        decibels = wifi_adapter.SignalStrength.Decibels;
                        newSignalPercent = decibelToPercent(decibels);
                    }
                    else if (objWlanClientWrap != null)
                    {
                        MethodInfo methodInfo = typeWlanClientWrap.GetMethod("SetSSID");
                        Object[] paramArray = { ssid };
                        methodInfo.Invoke(objWlanClientWrap, paramArray);

                        methodInfo = typeWlanClientWrap.GetMethod("GetConnectedNetworkSignal");
                        newSignalPercent = (uint)methodInfo.Invoke(objWlanClientWrap, null);
                    }
                    else
                    {
                        // With neither a matching adapter nor a wrapper, the reset already
                        // notifies and zeroes signalPercent. The comparison below then sees 0
                        // against 0 and does not fire a second time.
                        resetValues();
                    }
                }
                if ((newSignalPercent != signalPercent) && (OnSignalLevelChanged != null))
                    OnSignalLevelChanged(this, signalPercent, newSignalPercent);

                signalPercent = newSignalPercent;
                // A failed check clears the IP; it is read again, as Prepare does, once the signal is back.
                if ((currentIP == "") && (newSignalPercent > 0))
                    currentIP = (wifi_adapter != null) ? wifi_adapter.CurrentIpAddress.ToString() : getCurrentLANIP();
            } 
            catch (Exception ) 
            {
                resetValues();
            }
        }
    }
}
