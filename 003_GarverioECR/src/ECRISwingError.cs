using System;

namespace Garverio.ECR
{
	/// Enumeratore errori Stampante
	public enum ECRISwingError : Int32
	{
		/// <summary>
		/// Like the Epson enum, 1 is success and 0 is failure.
		/// </summary>
		NO_ERROR = 1,
		ERROR = 0,
	}
}
