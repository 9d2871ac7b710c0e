namespace Garverio.ECR {
	/// <summary>
	/// Specifica gli errori restituiti dalla comunicazione con protocollo XON/XOFF.
	/// </summary>
	public enum ECRXonXoffError {
		/// <summary>
		/// Nessun errore.
		/// </summary>
		NO_ERROR = 0,
		/// <summary>
		/// Errore sconosciuto.
		/// </summary>
		UNKNOWN = -100,
		/// <summary>
		/// Comunicazione non riuscita.
		/// </summary>
		NO_RESPONSE = -101,
		/// <summary>
		/// Documento non supportato.
		/// </summary>
		UNSUPPORTED_DOC = -102
	}
}
