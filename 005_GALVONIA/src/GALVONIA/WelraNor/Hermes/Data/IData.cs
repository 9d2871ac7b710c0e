using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Hermes.FileIO;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;

namespace GALVONIA.WelraNor.Hermes.Data
{
    public interface IData : System.IDisposable
    {
        /// <summary>
        /// Performs a download of an dataobject to hermes devices.
        /// </summary>
        /// <param name="obj">Dataobject to download.</param>
        void Download(IDataObject obj);

        /// <summary>
        /// Sets a new record set to stringtable.
        /// </summary>
        void SetStringTable(RecordSet recSet);

        void GetChecksum(ChecksumCallback callback);
    }
}
