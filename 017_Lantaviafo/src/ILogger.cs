/*
 * Single-method logging contract that receives a text message.
 */
namespace Lantavia.fo
{
	public interface ILogger
	{
		void Log(string mensaje);	
	}
}
