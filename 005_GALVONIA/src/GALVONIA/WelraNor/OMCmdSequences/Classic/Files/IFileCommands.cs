using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Files
{
/// <summary>
	/// The file commands.
	/// </summary>
	public interface IFileCommands
	{
		/// <summary>
		/// Delete the file with the specified extentions (name is used from the previous open call)
		/// </summary>
		ICommand Delete(byte ext);

		/// <summary>
		/// Delete the file with the specified extentions (name is used from the previous open call)
		/// </summary>
		ICommand Delete(FileExtension ext);

		/// <summary>
		/// Delete the file with the specified name and specified extentions
		/// </summary>
		ICommand Delete(string name, byte ext);

		ICommand Delete(string name, FileExtension ext);
		
		/// <summary>
		/// Display a directory on the terminal
		/// </summary>
		/// <remarks>!!! The results will be shown in a window on the terminal, however the window does not provide full scrolling functionality !!!</remarks>
		ICommand Dir();

		/// <summary>
		/// Open the specified file and tries to create if specified
		/// </summary>
		/// <param name="name">The filename</param>
		/// <param name="ext">The file extensions</param>
		/// <param name="create">Try to create the file if it does not exist</param>
		/// <remarks><strong>!!! When using the drivers build in the terminal, the extentions to search are not encrypted with XOR. However when using the download driver, there is an extra parameter for extentions, which is encrypted with XOR !!!</strong></remarks>
		ICommand Open(string name, FileExtension ext, bool create);

		/// <summary>
		/// Open the specified file and tries to create if specified
		/// </summary>
		/// <param name="name">The filename</param>
		/// <param name="ext">The file extensions</param>
		/// <param name="create">Try to create the file if it does not exist</param>
		/// <remarks><strong>!!! When using the drivers build in the terminal, the extentions to search are not encrypted with XOR. However when using the download driver, there is an extra parameter for extentions, which is encrypted with XOR !!!</strong></remarks>
		ICommand Open(string name, byte ext, bool create);
		
		/// <summary>
		/// Read a string on the current cursor position
		/// </summary>
		ICommand Read(byte dataLength);

        /// <summary>
        /// Reads a string at an address.
        /// </summary>
        /// <param name="address">Address to read from in file. starts with 0!!! Please note: address is a double word!</param>
        /// <param name="dataLength">The quantity of characters to read</param>
        ICommand ReadAbsolute(long address, byte dataLength);
		
		/// <summary>
		/// Does some kind of status stuff for the open file (Size etc, detailed offending)
		/// </summary>
		ICommand Status();

		/// <summary>
		/// Writes a char at the current cursor position
		/// </summary>
		ICommand Write(byte[] data, int index, int count);

        /// <summary>
        /// Writes a char at the requested address.
        /// </summary>
        /// <param name="address">Address to write to in file. starts with 0!!! Please note: address is a double word!</param>
        /// <param name="data">The bytes to write.</param>
        /// <param name="index">The start index of the bytes to write</param>
        /// <param name="count">The quantity of bytes to write</param>
        ICommand WriteAbsolute(long address, byte[] data, int index, int count);
	}
}
