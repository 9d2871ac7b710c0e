/*
 * Declares how a bon is saved, either whole or as newly appended commands, and how open and
 * archived bons are loaded back.
 */
using System.Collections.Generic;
using GALVONIA.POS.BusinessLayer.Commands;

namespace GALVONIA.POS.BusinessLayer.BonPersistor
{
    public interface IBonPersistor
    {
        void PersistBon(IBon bon, bool useThread);
        void PersistNewBonCommands(IBon bon, ICommand[] newCommands);
        IEnumerable<IBon> RestoreOpenBons();

        string[] GetArchivedBons();

        IBon RestoreBon(string bonPath);
    }
}
