using System;

namespace GALVONIA.WelraNor.Hermes.Maintenance
{
	/// <summary>
	/// Specifies a setup on the host side.
	/// </summary>
	public interface ISetup
	{		
		/// <summary>
		/// Shows the setup on the host side.
		/// </summary>
		void ShowSetup(SetupDialog dialog);
		/// <summary>
		/// Hides the setup on the host side.
		/// </summary>
		void HideSetup();
		/// <summary>
		/// The event that is fired once the setup has exited on the host side.
		/// </summary>
		event EventHandler<SetupExitedEventArgs> SetupExited;
	}
}
