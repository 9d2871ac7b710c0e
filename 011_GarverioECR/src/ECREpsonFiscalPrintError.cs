namespace Garverio.ECR {
	/// <summary>
	/// Specifica il valore restituito dall'ultima chiamata eseguita su FiscalPrintSDK.dll.
	/// </summary>
	public enum ECREpsonFiscalPrintError {
		/// <summary>
		/// Valore restituito dalle chiamate eseguito su FiscalPrintSDK.dll in caso di errore.
		/// </summary>
		ERROR = 0,
		/// <summary>
		/// Valore restituito dalle chiamate eseguito su FiscalPrintSDK.dll in caso di conclusione dell'operazione senza errori.
		/// </summary>
		NO_ERROR = 1
	}
}
