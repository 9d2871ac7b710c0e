using System;

namespace GALVONIA.WelraNor.Hermes.Hitag
{

	/// <summary>
	/// Performs Hitag operations.
	/// </summary>
	public interface IHitag
	{
		/// <summary>
		/// Starts a read Hitag operation.
		/// </summary>
		/// <param name="timeout">The timeout in seconds after which the ReadHitag operation is canceled.</param>
		void ReadHitag(Mode mode, byte timeout);
		/// <summary>
		/// Starts a read Hitag operation.
		/// </summary>
		/// <param name="timeout">The timeout in seconds after which the ReadHitag operation is canceled.</param>
		void ReadHitag(Mode mode, int timeout);
		
		/// <summary>
		/// Aborts an already begun read Hitag operation.
		/// </summary>
		void CancelReadHitag();

		/// <summary>
		/// The event that is fired once a read Hitag operation ends.
		/// </summary>
		event EventHandler<ResultEventArgs> ReadFinished;
		
	}
}
