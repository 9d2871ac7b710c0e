namespace Garverio.ECR {
	/// <summary>
	/// Specifica il tipo di connessione utilizzata dalle funzioni di Garverio.ECR.dll.
	/// </summary>
	public enum ECRCustomDLLConnectionType {
		/// <summary>
		/// Tipo di connessione sconosciuto.
		/// </summary>
		UNKNOWN = -1,
		/// <summary>
		/// Connessione TCP.
		/// </summary>
		TCPCLIENT = 0,
		/// <summary>
		/// Connessione di tipo socket.
		/// </summary>
		SOCKET = 1,
		tcp = TCPCLIENT,
		udp = SOCKET
	}
}
