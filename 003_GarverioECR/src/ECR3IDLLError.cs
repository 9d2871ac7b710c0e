/*
 * Lists the result codes of the ECR3I DLL: OK is zero and every failure has its own negative
 * value, running without gaps from -1 to -21.
 */
namespace Garverio.ECR
{
	public enum ECR3IDLLError
	{
		OK = 0,
		ECR_ERR_SOCKET_LIBRARY = -1,
		ECR_ERR_HOSTNAME_NON_RISOLTO = -2,
		ECR_ERR_INVALID_IP_ADDRESS = -3,
		ECR_ERR_SOCKET_OPEN = -4,
		ECR_ERR_RETE_NON_DISP = -5,
		ECR_ERR_TIMEOUT = -6,
		ECR_ERR_TRANSFER_FAILED = -7,
		ECR_ERR_INVALID_REQUEST_ID = -8,
		ECR_ERR_INVALID_FILENAME = -9,
		ECR_ERR_FILE_NOT_FOUND = -10,
		ECR_ERR_INVALID_FILESIZE = -11,
		ECR_ERR_FILE_CREATION = -12,
		ECR_ERR_REG_IN_ERRORE = -13,
		ECR_ERR_REG_NON_DISP = -14,
		ECR_ERR_CONNECT_GIA_IN_CORSO = -15,
		ECR_ERR_CONNECT_FAILED = -16,
		ECR_ERR_CONNECT_CLOSED = -17,
		ECR_ERR_INVALID_RISPONSE = -18,
		ECR_ERR_REG_NON_ATTIVO = -19,

		/// <summary>
		/// The baud and port codes continue the same sequence at -20 and -21.
		/// </summary>
		ECR_ERR_BAUD_NOT_VALID = -20,
		ECR_ERR_PORT_NOT_VALID = -21,
	}
}
