namespace Garverio.ECR
{
	/// Enumeratore errori Stampante
	public enum ECREpsonFiscalPrintError : int
	{
		/// <summary>
		/// Here success is 1 and failure is 0, the reverse of the other error enums, so zero must
		/// not be read as success.
		/// </summary>
		NO_ERROR = 1,
		ERROR = 0,
	}
}
