namespace Garverio.ECR {
	/// <summary>
	/// Specifica gli errori che possono essere restituiti dalle chiamate alle funzioni di Garverio.ECR.dll
	/// </summary>
	public enum ECRCustomDLLError {
		/// <summary>
		/// Errore sconosciuto.
		/// </summary>
		UNKNOWN = -1,
		/// <summary>
		/// Nessun errore.
		/// </summary>
		NO_ERR = 0,
		/// <summary>
		/// Uno dei parametri attuali non è ammissibile in questa procedura.
		/// </summary>
		INVALID_VALUE = 3,
		/// <summary>
		/// Operazione non possibile.
		/// </summary>
		OPERATION_NOT_POSSIBLE = 5,
		/// <summary>
		/// La porta seriale non è aperta.
		/// </summary>
		ERROR_SERIAL_OPENED = 45,
		/// <summary>
		/// La porta di comunicazione è già stata aperta.
		/// </summary>
		ERROR_ALREADY_OPENED = 47,
		/// <summary>
		/// Errore di sistema: {0}.
		/// </summary>
		SYSTEM_ERR = 256,
		/// <summary>
		/// Errore comando sconosciuto durante la comunicazione con il Registratore di Cassa.
		/// </summary>
		ERR_UNKNOWN_CMD = 0x00010000,
		/// <summary>
		/// Errore risposta durante la comunicazione con il Registratore di Cassa.
		/// </summary>
		ERR_NOTFOUND_CMD,
		/// <summary>
		/// Errore checksum durante la comunicazione con il Registratore di Cassa.
		/// </summary>
		ERR_CHK_SUM,
		/// <summary>
		/// Errore dati durante la comunicazione con il Registratore di Cassa.
		/// </summary>
		ERR_DATA_CORR = ERR_CHK_SUM + 2,
		/// <summary>
		/// Errore parametri durante la comunicazione con il Registratore di Cassa.
		/// </summary>
		ERR_PAR_NOT_OK,
		/// <summary>
		/// Errore protocollo durante la comunicazione con il Registratore di Cassa.
		/// </summary>
		ERR_PROT_NOT_OK,
		/// <summary>
		/// Fiscal Printer non pronta a rispondere.
		/// </summary>
		ERR_COMM_NOT_OK
	}
}
