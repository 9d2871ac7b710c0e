/*
 * Command contract naming a bon plus a source and a receiver account, none marked PrimKeyRef.
 */
using GALVONIA.Runtime.Serialization;

namespace GALVONIA.POS.BusinessLayer.Commands
{
    public interface IBonTransferCmd : ICommand
    {
        IBon Bon { get; set; }

        IAccount Receiver { get; set; }

        IAccount Source { get; set; }
    }
}
