/*
 * Serializes a command source's command blocks into a macro file on the device. The file content
 * is a five-byte header followed by the raw data of each block in order. The file name is the
 * target path plus the macro id as four uppercase hex digits. The Write overloads chain down to
 * the three-argument version. Write() reuses the ID from an earlier call and throws
 * InvalidOperationException if none was set.
 */
using System;
using System.Collections.Generic;
using NLog;
using GALVONIA.Hermes.Basic;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.FileIO;

namespace GALVONIA.WelraNor.Hermes.Bluetooth
{
    internal class Macro<CMD_TYPE, CMD_TYPE_IF> : IMacro<CMD_TYPE_IF>, IMacro
        where CMD_TYPE : ICommandBlockSource, CMD_TYPE_IF
    {
        private static readonly Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.Hermes.Bluetooth.Macro");
        private ISol _device;
        private FileIOService _service;
        private CMD_TYPE _commands;

        internal Macro(ISol device, string defaultPath = "res/macros/")
        {
            _device = device;
            _service = _device.FileIO as FileIOService;
            TargetPath = defaultPath;
        }

        protected string DefaultPath { get; private set; }

        public CMD_TYPE_IF Commands
        {
            get { return _commands; }
            // The setter casts to CMD_TYPE, so a value that implements only the interface throws
            // InvalidCastException.
            set { _commands = (CMD_TYPE)value; }
        }

        public string TargetPath { get; private set; }
        public int? ID { get; private set; }
        public void Write()
        {
            Write(ID.Value);
        }
        public void Write(int macroId)
        {
            Write(macroId, TargetPath);
        }
        public void Write(int macroId, string targetPath)
        {
            // The range 0 to 0xFFFF keeps the id within four hex digits.
            if (macroId < 0 || macroId > 0xFFFF)
            {
                throw new Exception(string.Format("macroId out of range:{0}", macroId));
            }
            // The ID is stored before the empty check, so it is kept even when no file gets
            // written.
            ID = macroId;
            var commandBlocks = _commands.CommandBlocks;
            // With no blocks, only a warning is logged and no file is opened.
            if (commandBlocks.Count == 0)
            {
                _logger.Warn("Macro with id " + macroId + " cannot be written because it does not contain any data");
                return;
            }
            // For example, with the default path, id 26 produces "res/macros/001A".
            string targetFile = string.Format(targetPath + macroId.ToString("X4"), macroId);
            // create the macro file at the target location
            using (IFile f = _device.FileIO.OpenFile(targetFile, OpenFileMode.WriteErase))
            {
                // write the commands into the macro file
                List<byte> bytes = new List<byte>();
                // magic
                byte[] magic = new byte[] { 0x3a, 0x29, 0xa3, 0xc5, 0x01 };
                // The header comes first, ahead of all block data.
                bytes.AddRange(magic);

                foreach (CommandBlock commandBlock in commandBlocks)
                {
                    bytes.AddRange(commandBlock.RawData);
                }

                f.Write(bytes);
            }
        }
    }
}
