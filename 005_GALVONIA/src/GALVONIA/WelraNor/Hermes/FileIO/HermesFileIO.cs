using System;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Hermes.FileIO
{ 
	///<summary>
	/// Hermes File I/O command interface.
	/// </summary>
	public interface IFileIO
	{

		///<summary>
		/// Open the file with specified path and open mode with Hermes
		/// </summary>
		IFile OpenFile(string path, OpenFileMode openMode);
		
		/// <summary>
		/// Copies the given local file to the Handheld. If the remote file
		/// does not exist yet, it is created.
		/// </summary>
		/// <param name="localFile">The path of the file that should be sent.</param>
		/// <param name="remoteFile">The file name the local file should be sent to.</param>
		void CopyFileToDevice(string localFile, string remoteFile);
		/// <summary>
		/// Works the same as its not asynchronous equivalent, allowing
		/// you to bubble up progress information and get notified when
		/// the operation is finished.
		/// 
		/// It is only an error if this call is made while another file
		/// operation is still in process. No error is indicated if either
		/// the local file is not accessable or the remote file cannot
		/// be created.
		/// </summary>
		/// <param name="localFile">The file to copy to the handheld.</param>
		/// <param name="remoteFile">The remote file name.</param>
		/// <param name="callback">The callback to call when the file copy
		/// operation is finished. Null may be specified.</param>
		/// <param name="callbackArg">An optional argument the callback will
		/// receive as parameter.</param>
		/// <param name="progressCallback">A progress callback that receives
		/// repeated information about how many percent have been copied already.</param>
		/// <param name="progressCallbackArg">An argument the progress callback
		/// receives.</param>
		/// <remarks>
		/// If you want to be notified when the operation finishes, other than
		/// through the callback, use an anonymous delegate or lambda expression
		/// to wrap the delegate you want to receive the event.
		/// </remarks>
		void CopyFileToDevice(string localFile, string remoteFile,
			CopyFileCallback callback,
			object callbackArg,
			ProgressCallback progressCallback,
			object progressCallbackArg);

		void CopyFileToDeviceAsBeltprinterImage(string localFile, int imageNo,
			CopyFileCallback callback,
			object callbackArg,
			ProgressCallback progressCallback,
			object progressCallbackArg);

		/// <summary>
		/// Works the same as its not asynchronous equivalent, allowing
		/// you to bubble up progress information and get notified when
		/// the operation is finished.
		/// See the other asynchronous call for detailed information on this
		/// mechanism.
		/// 
		/// It is only an error if this call is made while another file
		/// operation is still in process. No error is indicated if either
		/// the remote file is not accessable or the local file cannot
		/// be created.
		/// </summary>
		/// <param name="remoteFile">The remote file to copy to the host.</param>
		/// <param name="localFile">The local file name.</param>
		/// <param name="callback">The callback to call when the file copy
		/// operation is finished. Null may be specified.</param>
		/// <param name="callbackArg">An optional argument the callback will
		/// receive as parameter.</param>
		void CopyFileFromDevice(string remoteFile, string localFile,
			CopyFileCallback callback,
			object callbackArg);

		/// <summary>
		/// Works the same as its not asynchronous equivalent, allowing
		/// you to bubble up progress information and get notified when
		/// the operation is finished.
		/// See the other asynchronous call for detailed information on this
		/// mechanism.
		/// 
		/// It is only an error if this call is made while another file
		/// operation is still in process. No error is indicated if either
		/// the remote file is not accessable or the local file cannot
		/// be created.
		/// </summary>
		/// <param name="localFile">The local file name.</param>
		/// <param name="callback">The callback to call when the file copy
		/// operation is finished. Null may be specified.</param>
		/// <param name="callbackArg">An optional argument the callback will
		/// receive as parameter.</param>
		/// <param name="progressCallback">A progress callback that receives
		/// repeated information about how many percent have been copied already.</param>
		/// <param name="progressCallbackArg">An argument the progress callback
		/// receives.</param>
		void DownloadLogs(string localFile,
			CopyFileCallback callback,
			object callbackArg,
			ProgressCallback progressCallback,
			object progressCallbackArg);
		
		/// <summary>
		/// Aborts the running log transfer session, causing 
		/// DownloadLogs_Completed to be called with 'false' 
		/// as its argument. Does nothing if there is no running session.
		/// </summary>
		void AbortDownloadLogs();
	
		/// <summary>
		/// Lists file objects (files of directories) in a certain path.
		/// </summary>
		/// <param name="path">The path to list.</param>
		/// <param name="requestedInfo">An argument that specifies what kind
		/// of information to request. Supply ListFileObjectInfo.Minimum
		/// if you just need names and object types, supply ListFileObjectInfo.Value
		/// (if it exists) to request more.
		/// </param>	
		/// <param name="callback">The callback that is used to listen for the asynchronous operation to end.</param>
		/// <param name="callbackArg">A context argument that is passed back when the operation is finished.</param>
		/// <remarks>
		/// The answer will be a concatenated list of DirectoryEntry objects.
		/// Only one line will exist for each actual file or directory. Although
		/// case does not play any role in filename comparison in this function, case
		/// information is preserved.
		/// </remarks>
		void ListFileObject(string path, ListFileObjectInfo requestedInfo, ListFileObjectCallback callback, object callbackArg);

		/// <summary>
		/// Deletes a file or directory at the specified path from the handheld.
		/// </summary>
		/// <param name="path">The path that is to be deleted.</param>
		/// <remarks>
		/// Will remove all, this allows to recursively delete entire directories
		/// using this call.
		/// </remarks>
		void DeleteFileObject(string path);

		void SendAndUncompressFile(string localPath, bool remoteOverwrite, UncompressFileCheckSumCallback resCallback, UncompressFileCheckSumCallback dataCallback);
	}	

	/// <summary>
	/// Specifies a ListFileObject callback.
	/// </summary>
	/// <param name="callbackArg">The argument provided by the caller of ListFileObject.</param>
	/// <param name="fileObjects">The list of objects for which information has been requested.</param>
	public delegate void ListFileObjectCallback(object callbackArg, ListOfFileObjects fileObjects);
    /// <summary>
    /// Specifies a progress event handler.
    /// </summary>
    /// <param name="callbackArg">The argument provided by the caller.</param>
    /// <param name="progress">The progress in percent.</param>
    public delegate void ProgressCallback(object callbackArg, int progress);
	/// <summary>
	/// Specifies a callback that is being called when a file has finished reading.
	/// </summary>
	/// <param name="file">The file from which the data were read.</param>
	/// <param name="data">The data that have been read. If not the exact number of bytes that were requested
	/// are returned, the file has been truncated during reading, most likely because it reached its end.</param>
	/// <param name="callbackArg">The argument that was given to IFile.Read.</param>
	public delegate void ReadFileCallback(IFile file, byte[] data, object callbackArg);
	public delegate void UncompressFileCheckSumCallback(int checksum);
	
	internal delegate void MessageCallback(string message, object callbackArg);
	
	/// <summary>
	/// This flag specifies what information is requested when a call to ListFileObject is made.
	/// </summary>
	/// <remarks>
	/// The following entries are always returned for each entry in a directory:
	/// - Name
	/// - Type
	/// </remarks>
	[Flags()]
	public enum ListFileObjectInfo {
	/// <summary>
	/// Requests only the minimum information from Hermes. Practically spoken, this means not requesting Size.
	/// </summary>
		Minimum = 0,
	/// <summary>
	/// Specifies that the file size should be returned for each file object.
	/// This is not valid for directories. Does not work on Series 25 Hermes readers.
	/// </summary>
		Size = 1,
	/// <summary>
	/// Currently not used and not implemented.
	/// </summary>
		Checksum = 2,
	/// <summary>
	/// Specifies that owner rights information should be returned for each file system object.
	/// </summary>
		OwnerRights = 4
	}

	/// <summary>
	/// This flag specifies what information is requested when a call to ListDir() is made.
	/// </summary>
	/// <remarks>
	/// The following entries are always returned for each entry in a directory:
	/// - Name
	/// - Type
	/// </remarks>
	[Flags()]
	internal enum LsDirMode {
		ListMinimum = 0,
		ListSize = 1,
		ListCheckSum = 2,
		ListOwnerRights = 4
	}

	internal delegate void LsDirCallback(DirectoryEntry[] entries, object callbackArg);
}
