using System;

namespace Garverio.ECR
{
	/// Enumeratore degli errori
	public enum ECRCustomDLLError : Int32
	{
		/// <summary>
		/// Success is zero, unlike the Epson and iSwing enums; low-level protocol errors start at
		/// 65536, and 65539 is not defined.
		/// </summary>
		UNKNOWN = -1,   // Errore Sconosciuto
		NO_ERR = 0,		// Nessun Errore
		INVALID_VALUE = 3,		// Valore non Ammesso
		OPERATION_NOT_POSSIBLE = 5,		// Operazione non Ammessa
		ERROR_SERIAL_OPENED = 45,	// Errore apertura Porta Seriale RS232
		ERROR_ALREADY_OPENED = 47,	// Errore Porta Gia' aperta
		SYSTEM_ERR = 256,	// Errore Driver Sistema

		// Errori di Livello basso
		ERR_UNKNOWN_CMD = 65536, // Comando Sconosciuto trasmesso
		ERR_NOTFOUND_CMD = 65537, // Comando non esistente
		ERR_CHK_SUM = 65538, // Errore Checksum
		ERR_DATA_CORR = 65540, // Dato corrotto
		ERR_PAR_NOT_OK = 65541, // Parametro errato
		ERR_PROT_NOT_OK = 65542, // Protocollo errato
		ERR_COMM_NOT_OK = 65543, // Comando non ammesso
	};
}
