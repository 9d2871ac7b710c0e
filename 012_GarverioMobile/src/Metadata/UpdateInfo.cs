/*
 * Holds the current version string and the server IP and port used for updates. The parameterless
 * constructor sets empty strings and port 0, and the other constructor stores its values as given,
 * with no range check on the port.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class UpdateInfo : BaseObject
    {
        private string _currentVersion;
        private string _serverIP;
        private int _serverPort;

	public UpdateInfo()
{
	_currentVersion = "";
	_serverIP = "";
	_serverPort = 0;
}

	public UpdateInfo(string currentVersion, string serverIP, int serverPort)
{
	_currentVersion = currentVersion;
	_serverIP = serverIP;
	_serverPort = serverPort;
}

	public string CurrentVersion 
{
		get { return _currentVersion; }				
		set { _currentVersion = value; }
}

	public string ServerIP 
{
		get { return _serverIP; }				
		set { _serverIP = value; }
}

    public int ServerPort 
{
		get { return _serverPort; }				
		set { _serverPort = value; }
    }
    
    }
}
