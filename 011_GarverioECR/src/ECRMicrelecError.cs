namespace Garverio.ECR {
	/// <summary>
	/// Specifica gli errori restituiti dalle chiamate alle funzioni di Mic.dll. Questi valori sono i valori restituiti da valForRicezione.
	/// </summary>
	public enum ECRMicrelecError {
		/// <summary>
		/// Errore sconosciuto.
		/// </summary>
		UNKNOWN = -1,
		/// <summary>
		/// Nessun errore.
		/// </summary>
		NO_ERR,
		/// <summary>
		/// Comando non valido (RS232: procedura di riparazione; USB: aggiorna driver).
		/// </summary>
		INVALID_COMMAND,
		/// <summary>
		/// Codice aliquota IVA non valido (1..4).
		/// </summary>
		INVALID_VAT_CODE,
		/// <summary>
		/// Pagamento non valido (1..7).
		/// </summary>
		INVALID_PAYMENT,
		/// <summary>
		/// Numero reparto non valido (1..9).
		/// </summary>
		INVALID_DEPARTMENT,
		/// <summary>
		/// Carta esaurita.
		/// </summary>
		PAPER_END,
		/// <summary>
		/// Documento non supportato.
		/// </summary>
		UNSUPPORTED_DOC,
		/// <summary>
		/// Comunicazione non riuscita.
		/// </summary>
		NO_RESPONSE
	}
}
