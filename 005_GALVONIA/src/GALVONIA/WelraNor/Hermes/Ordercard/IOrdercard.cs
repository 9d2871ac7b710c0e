using System;

namespace GALVONIA.WelraNor.Hermes.Ordercard
{
	/// <summary>
	/// Specifies the Hermes ordercard operations.
	/// </summary>
	public interface IOrdercard : IDisposable
	{		
		/// <summary>
		/// The event that is fired once an ordercard-related
		/// operation succeeds or times out.
		/// </summary>
		event EventHandler<ResultEventArgs> ResultReceived;
		/// <summary>
		/// Enables the ordercard.
		/// </summary>
		/// <param name="timeout">The operation's timeout.</param>
		void Enable(byte timeout);
		/// <summary>
		/// Disables the ordercard.
		/// </summary>
		void Disable();
	}
}
