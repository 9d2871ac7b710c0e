/*
 * Declares the byte values for file open modes, seek origins, and the command and reply codes of
 * the Hermes file I/O exchange. A reply code can equal its request code, as listing (0x03) and
 * checksum (0x81) show.
 */
using System;

namespace GALVONIA.WelraNor.Hermes.FileIO
{
    [Flags]
    public enum OpenFileMode : byte
	{	
		Read = 0x01,
		ReadWrite = 0x03,
		WriteErase = 0x06,
		/// <summary>
		/// ReadWriteErase is 0x07, the union of Read 0x01 and WriteErase 0x06.
		/// </summary>
		ReadWriteErase = 0x07,
	};

	public enum SeekOffsetType : byte
	{
		BeginningOfFile = 0x01,
		CurrentPositionToLeft = 0x02,
		CurrentPositionToRight = 0x03,
		EndOfFile = 0x04,
	}
}

namespace GALVONIA.WelraNor.Hermes.Forms
{
	internal enum HermesFileIOCommand: byte
	{
		//UART & USB
		OpenFile								= 0x01,
		CloseFile								= 0x02,
		ListFileObject							= 0x03,
		DeleteFileObject						= 0x04,
		UncompressFile							= 0x05,
		
		//UART
		Seek									= 0x10,
		Read									= 0x11,
		Write									= 0x12,
		GetCheckSum								= 0x80+0x01,
	}

	internal enum HermesFileIOEvent : byte
	{
		//UART and USB
		ListOfFileObject						= 0x03,
		
		//UART only
		ReadSucceeded							= 0x21,
		CheckSum								= 0x80+0x01,
	}
}
