namespace Garverio.ECR {
	/// <summary>
	/// Rappresenta il metodo che riceve i dati scambiati con il registratore di cassa.
	/// </summary>
	public delegate void DataExchangeEvent(string sData);
}
