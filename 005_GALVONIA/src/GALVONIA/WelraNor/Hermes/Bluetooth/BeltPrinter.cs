/*
 * Bridges a belt printer reached over Bluetooth to the rest of the device. Printer command bytes
 * are collected by the nested Commands class into protocol commands, each with a payload of at
 * most 231 bytes. Telegrams coming back are decoded into a confirm or error code and handed to
 * Result subscribers. Only one BeltPrinterJob can be open at a time. The open job is transmitted
 * whenever command blocks are about to be saved, and it releases its slot through its close event.
 */
using System;
using System.Collections.Generic;
using NLog;
using GALVONIA.Hermes.Basic;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Hermes.FileIO;


namespace GALVONIA.WelraNor.Hermes.Bluetooth
{
    internal class BeltPrinter : BaseBlueToothService, IBeltPrinter, IBTService
    {
        internal BeltPrinter(ISol device, BluetoothService bluetoothService, int subSystemId, byte flags, string deviceName) :
            base(bluetoothService, subSystemId, flags, deviceName)
        {
            // Each printer instance owns its own batch of pending printer commands.
            _commands = new Commands(subSystemId);
            _device = device;
        }

        /// <summary>
        /// Largest payload a single protocol command may carry. The two header bytes added later
        /// are not counted against this limit.
        /// </summary>
        private const int MAX_PRINTER_COMMANDS_LENGTH = 231;

        internal override void ClientTelegramReceived(ICommandBlock commandBlock)
        {
            // While the service is not usable, every incoming telegram is dropped without logging.
            if (!ThisIsUsable)
            {
                return;
            }
            if (commandBlock.ID == ID)
            {
                byte[] b = commandBlock.Commands.RawData;
                // The first byte selects the response kind. Anything other than 0x02 or 0x03 is
                // only logged.
                switch (b[0])
                {
                    case 0x02:          // command confirm
                    case 0x03:          // command error
                        {
                            int index = 1;
                            if (Result != null)
                            {
                                BeltprinterEventArgs e;
                                if (b[0] == 0x02)
                                {
                                    // A confirm carries a length byte at b[1], which must be at
                                    // least 2, followed by the code at b[2] and b[3].
                                    int length = b[index++];
                                    if (length < 2)
                                    {
                                        _logger.Error("Received bluetooth response containing less than 2 data bytes, excpected 2 byte result code");
                                        return;
                                    }
                                    // The low byte is read first, so the code is little-endian.
                                    // For example, b[2]=0x05 and b[3]=0x01 give 0x0105, which is
                                    // 261.
                                    BeltPrinterJobResultCode code = (BeltPrinterJobResultCode)(b[index++] + (b[index++] << 8));
                                    e = new BeltprinterEventArgs(code);
                                }
                                else
                                {
                                    // An error has no length byte, so the code is read straight
                                    // from b[1] and b[2], and the array needs at least 3 bytes.
                                    if (b.Length < 3)
                                    {
                                        _logger.Error("Received bluetooth response containing less than 2 data bytes, excpected 2 byte result code");
                                        return;
                                    }
                                    BeltPrinterGeneralErrorCode code = (BeltPrinterGeneralErrorCode)(b[index++] + (b[index++] << 8));
                                    e = new BeltprinterEventArgs(code);
                                }
                                // Each event args object carries one real code, and the other
                                // field holds its constructor default.
                                Result(this, e);
                            }
                            break;
                        }
                    default:
                        _logger.Error("Unhandled command " + b[0].ToString("X") + " received for Bluetooth-BeltPrinter");
                        break;
                }
            }
            else
            {
                _logger.Error("BeltPrinter " + ID + " received telegram for id " + commandBlock.ID);
            }
        }

        /// <summary>
        /// Packs whole printer commands into protocol commands without ever splitting a single
        /// printer command across two of them.
        /// </summary>
        private class Commands
        {
            private int _subSystemId;
            private ICommandList _commandList = ProtocolFactory.CreateCommandList();
            private List<byte> _currentCommand = new List<byte>();

            public Commands(int subSystemId)
            {
                _subSystemId = subSystemId;
            }

            private void FinalizeCurrentCommand()
            {
                // The count is taken before any insert, and the two inserts at index 0 leave the
                // layout as [1, count, payload...]. For example, a 3-byte payload becomes [1, 3,
                // b0, b1, b2].
                _currentCommand.Insert(0, (byte)(_currentCommand.Count));
                _currentCommand.Insert(0, (byte)1);         // cmd = 1
                _commandList.Add(ProtocolFactory.CreateCommand(_currentCommand));
                // Starts a fresh buffer for the next batch.
                _currentCommand = new List<byte>();
            }
            /// <summary>
            /// True only when nothing has been finalized and nothing is pending.
            /// </summary>
            public bool Empty
            {
                get { return _commandList.Count == 0 && _currentCommand.Count == 0; }
            }

            public void AddPrinterCommand(List<byte> printerCommand)
            {
                // For example, with 200 bytes pending, adding 40 gives 240, which is more than
                // 231. The 200 bytes are sealed as one command and the 40 bytes start a new
                // buffer.
                if (_currentCommand.Count + printerCommand.Count > MAX_PRINTER_COMMANDS_LENGTH)
                {
                    FinalizeCurrentCommand();
                }
                _currentCommand.AddRange(printerCommand);
            }

            public void Clear()
            {
                _commandList.Clear();
            }

            /// <summary>
            /// Reading this property flushes any pending bytes into the list first. A second read
            /// adds nothing more, because the buffer is then empty.
            /// </summary>
            public ICommandList CommandList
            {
                get
                {
                    if (_currentCommand.Count > 0)
                    {
                        FinalizeCurrentCommand();
                    }
                    return _commandList;
                }
            }
        }

        internal event EventHandler Result;

        /// <summary>
        /// The open job, if there is one, sends its commands before the blocks are saved.
        /// </summary>
        internal override void PreSaveCommandBlocks()
        {
            if (_runningJob != null)
            {
                _runningJob.Transmit();
            }
        }

        #region printer commands

        /// <summary>
        /// Routed through the batching rules of the nested Commands class.
        /// </summary>
        internal void AddPrinterCommand(List<byte> printerCommand)
        {
            _commands.AddPrinterCommand(printerCommand);
        }

        #endregion

        #region IBTService Members
        BTServiceType IBTService.BTServiceType
        {
            get { return BTServiceType.BELTPRINTER; }
        }
        #endregion

        #region IBeltPrinter Members

        [Obsolete("Use GALVONIA.WelraNor.Hermes.Bluetooth.BeltPrinter.CreateBeltPrinterMacro2 instead", false)]
        public IBeltPrinterMacro CreateBeltPrinterMacro()
        {
            BeltPrinterMacro m = new BeltPrinterMacro(_device, this);
            return m;
        }

        /// <summary>
        /// Both factory methods build the same macro type, bound to this device and printer.
        /// </summary>
        public IBeltPrinterMacro2 CreateBeltPrinterMacro2()
        {
            BeltPrinterMacro m = new BeltPrinterMacro(_device, this);
            return m;
        }

        private static readonly Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.Hermes.Bluetooth.BeltPrinter");
        private const int MAX_NUMBER_TABS = 10;
        private ISol _device;
        private BeltPrinter.Commands _commands;
        private BeltPrinterJob _runningJob;

        /// <summary>
        /// Throws while a job is open. The slot frees up only when that job raises its close event.
        /// </summary>
        public IBeltPrinterJob CreateBeltPrinterJob()
        {
            if (_runningJob != null)
            {
                throw new InvalidOperationException("Job may only be created once");
            }
            _runningJob = new BeltPrinterJob(this, _device, this);
            _runningJob.JobClosedEventHandler += mc_JobClosedEventHandler;
            // The command set starts with a buffer-clear command.
            _runningJob.Commands = new BeltPrinterCommands(this, _device);
            ((BeltPrinterCommands)_runningJob.Commands).ClearBuffer();
            return _runningJob;
        }

        /// <summary>
        /// Unsubscribes before dropping the reference so that a new job can be created.
        /// </summary>
        private void mc_JobClosedEventHandler(object sender, EventArgs e)
        {
            _runningJob.JobClosedEventHandler -= mc_JobClosedEventHandler;
            _runningJob = null;
        }

        public bool SupportsQRCodes
        {
            get
            {
                // Bit 0 of the flags passed to the constructor.
                return (this._flags & 1) != 0;
            }
        }
        #endregion

    }

}
