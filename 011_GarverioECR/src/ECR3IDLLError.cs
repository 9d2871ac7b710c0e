namespace Garverio.ECR {
	/// <summary>
	/// Specifica il valore restituito dall'ultima chiamata eseguita su Ecr3iDLL.dll.
	/// </summary>
    public enum ECR3IDLLError {
		///<summary>
		/// Valore restituito dalle chiamate eseguito su Ecr3iDLL.dll in caso di inizializzazione connessione riuscita.
		///</summary>
		OK							=	0,
		///<summary>
		/// Impossibile inizializzare la libreria.
		///</summary>
		ECR_ERR_SOCKET_LIBRARY		=  -1,
		///<summary>
		/// Risoluzione del nome non riuscita.
		///</summary>
		ECR_ERR_HOSTNAME_NON_RISOLTO=  -2,
		///<summary>
		/// Invalid IP address.
		///</summary>
		ECR_ERR_INVALID_IP_ADDRESS	=  -3,
		///<summary>
		/// Apertura socket non riuscita.
		///</summary>
		ECR_ERR_SOCKET_OPEN			=  -4,
		///<summary>
		/// Rete non disponibile.
		///</summary>
		ECR_ERR_RETE_NON_DISP		=  -5,
		///<summary>
		/// Timeout.
		///</summary>
		ECR_ERR_TIMEOUT				=  -6,
		///<summary>
		/// Trasferimento dati non riuscito.
		///</summary>
		ECR_ERR_TRANSFER_FAILED		=  -7,
		///<summary>
		/// Identificativo della richiesta non valido.
		///</summary>
		ECR_ERR_INVALID_REQUEST_ID	=  -8,
		///<summary>
		/// Nome file non valido &lt;nome file&gt;.
		///</summary>
		ECR_ERR_INVALID_FILENAME	=  -9,
		///<summary>
		/// Non trovato file di output del registratore di cassa.
		///</summary>
		ECR_ERR_FILE_NOT_FOUND		= -10,
		///<summary>
		/// Identificativo della richiesta non valido.
		///</summary>
		ECR_ERR_INVALID_FILESIZE	= -11,
		///<summary>
		/// Creazione file.
		///</summary>
		ECR_ERR_FILE_CREATION		= -12,
		///<summary>
		/// Registratore di cassa in errore.
		///</summary>
		ECR_ERR_REG_IN_ERRORE		= -13,
		///<summary>
		/// Registratore di cassa non disponibile (sconnesso).
		///</summary>
		ECR_ERR_REG_NON_DISP		= -14,
		///<summary>
		/// Connessione già in corso.
		///</summary>
		ECR_ERR_CONNECT_GIA_IN_CORSO= -15,
		///<summary>
		/// Errore inizializzazione connessione.
		///</summary>
		ECR_ERR_CONNECT_FAILED		= -16,
		///<summary>
		/// Registratore di cassa non inizializzato.
		///</summary>
		ECR_ERR_CONNECT_CLOSED		= -17,
		///<summary>
		/// MicRS232: Eseguire procedura di riparazione ed effettuare un comando dall'emulatore.
		///</summary>
		ECR_ERR_INVALID_RISPONSE	= -18,
		///<summary>
		/// Registratore di cassa non attivo.
		///</summary>
		ECR_ERR_REG_NON_ATTIVO		= -19,
		///<summary>
		/// La velocità di comunicazione su porta seriale non è un valore valido.
		///</summary>
		ECR_ERR_BAUD_NOT_VALID		= -20,
		///<summary>
		/// Numero porta socket errato (range 0-65535).
		///</summary>
		ECR_ERR_PORT_NOT_VALID		= -21,
    }
}
