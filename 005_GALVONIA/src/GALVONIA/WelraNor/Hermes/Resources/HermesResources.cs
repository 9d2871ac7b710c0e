using System;
using System.Collections.Generic;
using System.IO;
using GALVONIA.WelraNor.Devices.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.FileIO;

namespace GALVONIA.WelraNor.Hermes.Resources
{
    /// <summary>
    /// The resources of a terminal as the host keeps them in a folder: form layouts (forms/NAME.layout),
    /// record definitions (records.def), keyboards (keyboards.def) and images (images/N.png).
    /// </summary>
    internal class HermesResources : IResources
    {
        private readonly HermesDevice _device;
        private readonly Images _images = new Images();
        private RecordDefinitions _recordDefinitions = new RecordDefinitions();
        private KeyboardDefinitions _keyboardDefinitions = new KeyboardDefinitions();

        public HermesResources(HermesDevice device)
        {
            _device = device;
            Language = "(default)";
            Path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
        }

        public string Path { get; private set; }
        public string Language { get; set; }

        public Images Images
        {
            get { return _images; }
        }

        public RecordDefinitions RecordDefinitions
        {
            get { return _recordDefinitions; }
        }

        public KeyboardDefinitions KeyboardDefinitions
        {
            get { return _keyboardDefinitions; }
        }

        /// <summary>
        /// Reads the definitions from the folder.
        /// records.def: one definition a line, "NAME: cell:Type cell:Type ..." (Type of CellType).
        /// keyboards.def: one keyboard a line, "NAME: layer layer ...".
        /// </summary>
        public void Init(string path)
        {
            Path = path;
            RecordDefinitions records = new RecordDefinitions();
            string file = System.IO.Path.Combine(path, "records.def");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string l = line.Trim();
                    if (l.Length == 0 || l.StartsWith("#"))
                        continue;
                    int colon = l.IndexOf(':');
                    RecordDefinition definition = new RecordDefinition(l.Substring(0, colon).Trim());
                    foreach (string cell in l.Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = cell.Split(':');
                        definition.AddCell(parts[0], (CellType)Enum.Parse(typeof(CellType), parts[1], true));
                    }
                    records.Add(definition);
                }
            }
            KeyboardDefinitions keyboards = new KeyboardDefinitions();
            file = System.IO.Path.Combine(path, "keyboards.def");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string l = line.Trim();
                    if (l.Length == 0 || l.StartsWith("#"))
                        continue;
                    string[] parts = l.Split(new[] { ':' }, 2);
                    string[] layers = parts.Length > 1 ? parts[1].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                    keyboards.Add(new KeyboardDefinition(parts[0].Trim(), layers));
                }
            }
            _recordDefinitions = records;
            _keyboardDefinitions = keyboards;
        }

        internal string GetFormLayoutPath(string formName)
        {
            return System.IO.Path.Combine(System.IO.Path.Combine(Path, "forms"), formName + ".layout");
        }

        /// <summary>
        /// Sends every file of the resources folder to the terminal.
        /// </summary>
        public void Download(ProgressDelegate progress)
        {
            string[] files = Directory.Exists(Path) ? Directory.GetFiles(Path, "*", SearchOption.AllDirectories) : new string[0];
            for (int i = 0; i < files.Length; i++)
            {
                string relative = files[i].Substring(Path.Length).TrimStart(System.IO.Path.DirectorySeparatorChar).Replace(System.IO.Path.DirectorySeparatorChar, '/');
                FileTransfer.Queue(_device, "res/" + relative, File.ReadAllBytes(files[i]));
                if (progress != null)
                    progress((i + 1) * 100 / files.Length);
            }
            if (files.Length == 0 && progress != null)
                progress(100);
        }

        /// <summary>
        /// The terminal's checksum over its resources (files under res/).
        /// </summary>
        public void GetChecksum(ChecksumCallback callback)
        {
            ((FileIOService)_device.FileIO).GetChecksum("res/", callback);
        }
    }

    /// <summary>
    /// Writes a file on the terminal through its file service.
    /// </summary>
    internal static class FileTransfer
    {
        internal static void Queue(HermesDevice device, string devicePath, byte[] content)
        {
            using (IFile f = device.FileIO.OpenFile(devicePath, OpenFileMode.WriteErase))
                f.Write(content);
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Data
{
    using GALVONIA.WelraNor.Hermes.Forms;
    using GALVONIA.WelraNor.Hermes.Resources;

    internal class HermesData : IData
    {
        private readonly HermesDevice _device;

        public HermesData(HermesDevice device)
        {
            _device = device;
        }

        public void Download(IDataObject obj)
        {
            using (Stream s = obj.SourceStream)
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                FileTransfer.Queue(_device, obj.DeviceDataPath, ms.ToArray());
            }
        }

        public void SetStringTable(RecordSet recSet)
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.SET_STRING_TABLE);
            CommandBlock.AddShort((ushort)recSet.Id, data);
            _device.AddCommandBlock(HermesCommandBuilder.CreateCMDBlock(HermesService.FRONTEND, 0, data));
        }

        /// <summary>
        /// The terminal's checksum over its data (files under data/).
        /// </summary>
        public void GetChecksum(ChecksumCallback callback)
        {
            ((FileIOService)_device.FileIO).GetChecksum("data/", callback);
        }

        public void Dispose()
        {
        }
    }
}
