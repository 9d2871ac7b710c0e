using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Implementation;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Commands;

namespace GALVONIA.WelraNor.Hermes.Commands
{
    /// <summary>
    /// HermesDeviceType.
    /// </summary>
    internal enum HermesDeviceType
    {
        SOL = 0
        , SolDevice = SOL
    }

    /// <summary>
    /// HermesService for CommandBlocks.
    /// </summary>
    internal enum HermesService
    {
        DEVICE = 0,
        FILE_IO,
        FRONTEND,
        CRYPTOGRAPHY,
        ANDROID,
        LOGGING = 7,
        BLUETOOTH = (7 + 9),
        SCRIPTING = 14,
        MAINTENANCE = 15,
        DIAGNOSTICS = 128,
        MACROS,
        UNKNOWN = 65535
    }

    /// <summary>
    /// Connection types.
    /// </summary>
    internal enum ConnectionType
    {
        RADIO = 0,
        ETHERNET = 1
    }

    /// <summary>
    /// Common interface for CommandBlocks.
    /// </summary>
    internal interface ICommandBlock : ICommand, ISerialization
    {
        /// <summary>
        /// Service that is the target of this command.
        /// </summary>
        HermesService Service { get; set; }

        /// <summary>
        /// Service that is the target of this command, when ret value/type is of no use.
        /// </summary>
        int ServiceByVal { get; set; }

        /// <summary>
        /// Command block id.
        /// </summary>
        int ID { get; set; }

        /// <summary>
        /// Commands included in the block.
        /// </summary>
        ICommandList Commands { get; }

        /// <summary>
        /// Command data included in the block.
        /// </summary>
        DataPackageView CommandData { get; }
    }
    internal interface ICreateWidgetCommand
    {
        string Name { get; set; }
        global::GALVONIA.WelraNor.Hermes.Forms.WidgetType Type { get; set; }
        int ID { get; set; }
        global::GALVONIA.WelraNor.Hermes.Forms.Widget Widget { get; }
    }
    /// <summary>
    /// Main interface for Hermes messaging.
    /// </summary>
    public interface IHermes : GALVONIA.WelraNor.OMCmdSequences.ICommands
    {
        /// <summary>
        /// Constructs a new CommandBlock that is added to the sending queue.
        /// </summary>
        /// <param name="serviceID">Service that is the target of the block.</param>
        /// <param name="targetID">Command block id.</param>
        /// <param name="data">Unencoded command data.</param>
        /// <returns>Command that has been added to the sending queue.</returns>
        ICommand AddCMDBlock(int serviceID, int targetID, ICommand data);

        /// <summary>
        /// Constructs a new CommandBlock that is added to the sending queue.
        /// </summary>
        /// <param name="serviceID">Service that is the target of the block.</param>
        /// <param name="targetID">Command block id.</param>
        /// <param name="sensitive">Shows if this command has to be treated sensitively or not.</param>
        /// <param name="data">Unencoded command data.</param>
        ICommand AddCMDBlock(int serviceID, int targetID, bool sensitive, ICommand data);
    }
}
