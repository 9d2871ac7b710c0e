/*
 * Result codes where zero is success and failures are negative, from -100.
 */
namespace Garverio.ECR
{
	public enum ECRXonXoffError
	{
		NO_ERROR = 0,
		UNKNOWN = -100,
		NO_RESPONSE = -101,
		UNSUPPORTED_DOC = -102,
	}
}
