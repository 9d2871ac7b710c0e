namespace Garverio.ECR {
	/// <summary>
	/// Specifica il valore restituito dall'ultima chiamata eseguita su IS_DLLw.dll.
	/// </summary>
    public enum ECRISwingError {
		///<summary>
		/// Valore restituito dalle chiamate eseguito su IS_DLLw.dll in caso di errore.
		///</summary>
		ERROR = 0,
		///<summary>
		/// Valore restituito dalle chiamate eseguito su IS_DLLw.dll in caso di conclusione dell'operazione senza errori.
		///</summary>
		NO_ERROR = 1
    }
}
