using System;
using GALVONIA.WelraNor.OMEvtSequences;
using System.Collections.Generic;

namespace GALVONIA.WelraNor.Hermes.FileIO
{
    /// <summary>
    /// OMFileIO as alternative to .Net IO. Usage in UserApps.
    /// </summary>
    public interface IFile : IDisposable
    {
        void Seek(SeekOffsetType offsetType, int offset);

        /// <summary>
        /// Reads <paramref name="length"/> bytes from file.
        /// </summary>
        /// <param name="length">Length of data parameter (bytes), set to zero to close read
        /// file at Omanage side.</param>
        void Read(int length, ReadFileCallback callback, object callbackArg);

        /// <summary>
        /// Write/add data to a file.
        /// </summary>
        void Write(IList<byte> data);

        /// <summary>
        /// Closes and upload a write file
        /// </summary>
        void Close();
    }
}
