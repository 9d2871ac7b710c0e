using System.IO;

namespace GALVONIA.POS.BusinessLayer.Commands
{
    public interface ICommand
    {
        /// <summary>
        /// Execute the command with a parameter object.
        /// </summary>
        void Execute(object parameter);

        void DoPrint(StreamWriter printOutStream);
    }
}
