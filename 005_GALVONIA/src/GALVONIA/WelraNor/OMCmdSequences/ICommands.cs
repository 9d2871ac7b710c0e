using System.Collections.Generic;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences
{
	/// <summary>
	/// Base class of all command classes.
	/// </summary>
	/// <remarks>
	/// Command classes are a simple cascade of convenience methods that can be used
	/// to send commands to devices. Command classes are bound to a command list setting
	/// and normally this is the main protocol command list. Command classes
	/// may be instantiated multiple times with different command lists bound to allow
	/// multiple devices to controlled by the same prototcol instance. All commands
	/// that are created using these classes are added to the list asynchronously and should
	/// return immediately.
	/// </remarks>
	public interface ICommands {
		
		/// <summary>
		/// Sends a byte sequence to the handheld using the CheckSumAndControlByteEscape pattern.
		/// </summary>
		ICommand SendSequence(IList<byte> data);
		ICommand SendSequence(params byte[] data);
		ICommandList CommandList
		{
			get;
			set;
		}
	}
}
