using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;
using System;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Hermes.FileIO
{
    public delegate void ChecksumCallback(int checksum);
    public delegate void CopyFileCallback(object callbackArg);

    internal enum FileIOAction : byte
    {
        // Note FileIOAction.ReadFile can also be used for CloseReadFile
        // by giving length to read as zero, which results in hermes
        // just closing the read file
        ReadFile = 0,
        ListDirectory,
        GetStatus,
        GetFWUpdateErrorMessage,
    }

    [Flags]
    internal enum DirEntryAccessRights
    {
        None = 0,
        Execute = 1 << 0,
        Write = 1 << 1,
        Read = 1 << 2
    }

    internal enum DirEntryType
    {
        File = 1,
        Directory = 2
    }

    internal delegate void GetStatusCallback(StatusEntry[] entries, object callbackArg);

    [Flags]
    public enum HermesFileObjectOwnerRights
    {
        None = 0,
        Execute = 1 << 0,
        Write = 1 << 1,
        Read = 1 << 2
    }

    public enum HermesFileObjectType
    {
        File = 1,
        Directory = 2
    }
}
