// Stand-in for a Hermes/SOL handheld terminal (a device): connects to the host SDK over TCP
// (127.0.0.1, the framer's CON/ACK headers with Type0 telegrams of Hermes command blocks),
// powers on with a serial number, keeps a model of the screen from the commands the host sends,
// and turns taps, typed text, gestures and message box answers into the terminal's events.
// Telegrams of other (classic) instructions are answered with the same instruction, number and data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HermesTerminal
{
    public class ScreenWidget
    {
        public int Id;
        public int ParentId;
        public bool IsForm;
        public byte Type;
        public string Name = "";
        public string Text = "";
        public int X, Y, Width, Height;
        public bool Visible;
        public bool Enabled = true;
        public bool Checked;
        public byte EventType;
        public HashSet<int> DisabledRows = new HashSet<int>();
        public List<string> Rows = new List<string>();
        /// <summary>Child lines of a list by the path of their parent line ("1", "1.0"); items of a drop-down menu are its Rows.</summary>
        public Dictionary<string, List<string>> ChildRows = new Dictionary<string, List<string>>();
        public string SubGroup;

        public override string ToString()
        {
            return string.Format("{0}#{1} {2} '{3}' at {4},{5} {6}x{7}{8}{9}", IsForm ? "FORM " : "  " + TypeName(Type), Id, Name, Text,
                X, Y, Width, Height, Visible ? "" : " hidden", Enabled ? "" : " disabled")
                + RowsText("", Rows);
        }

        private string RowsText(string parent, List<string> rows)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < rows.Count; i++)
            {
                string path = parent + i;
                List<string> children;
                sb.Append("\n      [" + path + "] " + rows[i] + (DisabledRows.Contains(i) ? " (disabled)" : ""));
                if (ChildRows.TryGetValue(path, out children))
                    sb.Append(RowsText(path + ".", children));
            }
            return sb.ToString();
        }

        public static string TypeName(byte type)
        {
            switch (type)
            {
                case 0x00: return "Label";
                case 0x01: return "Button";
                case 0x02: return "ToggleButton";
                case 0x03: return "Panel";
                case 0x04: return "Keyboard";
                case 0x07: return "TabWidget";
                case 0x40: return "DropDownMenu";
                case 0x44: return "List";
                case 0x45: return "Textbox";
                case 0x46: return "ProgressBar";
                default: return "Widget" + type;
            }
        }
    }

    public class HermesTerminal : IDisposable
    {
        // services and codes of the Hermes protocol, as the SDK sends them
        const int SERVICE_DEVICE = 0, SERVICE_FILE_IO = 1, SERVICE_FRONTEND = 2, SERVICE_BLUETOOTH = 16;
        const int PRINTER_ID = 1;
        const byte INSTR_HERMES_DATA = 0x20;
        const byte OPCODE_ACK = 1, OPCODE_CON = 2;
        const byte CMD_START_SESSION = 0x01, SET_CONFIG = 0x03;
        const byte FILE_OPEN = 0x01, FILE_CLOSE = 0x02, FILE_WRITE = 0x12, FILE_GET_CHECKSUM = 0x81, OPEN_WRITE_ERASE = 0x06;
        const byte BT_GET_SERVICE_LIST = 1, BT_SERVICE_LIST = 2, BT_PRINTER_SEND = 1, BT_PRINTER_CONFIRM = 2;
        const byte SHOW = 0x10, ENABLE = 0x11, SET_SIZE = 0x12, SET_LOCATION = 0x13, DESTROY = 0x14, BRING_TO_FRONT = 0x15,
            SET_STYLE = 0x21, SET_ICON = 0x22, CLEAR_ICON = 0x24, SET_BUTTONS = 0x31, SET_TEXT = 0x41, SET_TEXT_BY_ID = 0x42,
            SET_MODE = 0x45, SET_ALIGNMENT = 0x48, SET_FOCUS = 0x50, SET_VALUE = 0x52, SET_MAXLENGTH = 0x53, CHECK = 0x56,
            SET_POSTBACK_BEHAVIOR = 0x57, SET_AUTOWRAP = 0x59, CREATE_FORM = 0x80, CREATE_WIDGET = 0x81, DO_POSTBACK = 0x82, SET_EVENT_TYPE = 0x83,
            SET_STRING_TABLE = 0x04, APPEND_RECORD = 0x90, SET_RECORD_DEFINITION = 0x91, CLEAR_RECORDS = 0x97,
            ENSURE_VISIBLE = 0x9d, SET_TOP_RECORD = 0x9f, ENABLE_SCROLLBAR = 0xae, CREATE_SUB_GROUP = 0xb1,
            TAB_WIDGET = 0x07, TAB_ORIENTATION = 0xe1, TAB_ADD = 0xe2, TAB_REMOVE = 0xe3, TAB_SELECT = 0xe4, TAB_TEXT = 0xe5, TAB_SIZE = 0xe6,
            TAB_AREA_SIZE = 0xe8, TAB_ICON = 0xe9, TAB_CLEAR_ICON = 0xea, EV_TAB_SELECTED = 0x30,
            CLEAR_MENU = 0x23, ADD_MENU_ITEM = 0x50, LOAD_MENU_FROM_RECORDSET = 0x51;
        const byte DROP_DOWN_MENU = 0x40;
        const byte EV_CLICKED = 0x01, EV_GESTURE = 0x03, EV_CELL_EVENT = 0x20, EV_MESSAGEBUTTONCLICKED = 0x10, EV_TEXT = 0x41, EV_POSTBACK_COMPLETE = 0x50;

        private readonly object _lock = new object();
        private readonly Dictionary<int, ScreenWidget> _widgets = new Dictionary<int, ScreenWidget>();
        private readonly Dictionary<string, List<byte>> _files = new Dictionary<string, List<byte>>();
        private readonly Dictionary<int, string> _openFiles = new Dictionary<int, string>();
        private TcpClient _client;
        private NetworkStream _stream;
        private Thread _reader;
        private int _mySeq;
        private byte _telegramNumber;
        private int _lastHostSeq = -1;

        public HermesTerminal(int serialNumber)
        {
            SerialNumber = serialNumber;
            SessionId = (ushort)new Random().Next(1, 0xFFFF);
        }

        public int SerialNumber { get; private set; }
        public ushort SessionId { get; private set; }
        public bool SessionStarted { get; private set; }
        public string MessageBoxText { get; private set; }
        public byte MessageBoxButtons { get; private set; }
        public bool MessageBoxVisible { get; private set; }
        public List<string> UnknownCommands { get; } = new List<string>();

        /// <summary>The belt printer paired with the terminal: its paper and what it printed.</summary>
        public bool PrinterOutOfPaper { get; set; }
        public List<string> Printouts { get; } = new List<string>();
        private readonly StringBuilder _printBuffer = new StringBuilder();

        public IDictionary<string, byte[]> Files
        {
            get { lock (_lock) return _files.ToDictionary(f => f.Key, f => f.Value.ToArray()); }
        }

        /// <summary>
        /// Connects to the host and sends the power-on event.
        /// </summary>
        public void PowerOn(string host, int port)
        {
            _client = new TcpClient(host, port);
            _stream = _client.GetStream();
            lock (_lock)
            {
                _widgets.Clear();
                SessionStarted = false;
            }
            Write(new byte[] { 2, OPCODE_CON, 0, 0, (byte)SerialNumber, (byte)(SerialNumber >> 8) });
            _reader = new Thread(ReadLoop) { IsBackground = true, Name = "HermesTerminal" + SerialNumber };
            _reader.Start();

            List<byte> pw = new List<byte> { 0x01, 0 /* SOL */, 1, 9 /* version 1.9 */ };
            pw.AddRange(BitConverter.GetBytes(SessionId));
            pw.AddRange(BitConverter.GetBytes((uint)Environment.TickCount));
            pw.AddRange(BitConverter.GetBytes(1u)); // hardware options: bluetooth
            pw.AddRange(BitConverter.GetBytes(0u));
            pw.AddRange(BitConverter.GetBytes(0u));
            pw.AddRange(BitConverter.GetBytes(Checksum("res/")));
            pw.AddRange(BitConverter.GetBytes(Checksum("data/")));
            pw.Add(1); // ETHERNET
            SendBlock(SERVICE_DEVICE, 0, pw);
        }

        private int Checksum(string prefix)
        {
            lock (_lock)
            {
                int sum = 0;
                foreach (var f in _files.Where(f => f.Key.StartsWith(prefix)).OrderBy(f => f.Key))
                    foreach (byte b in Encoding.UTF8.GetBytes(f.Key).Concat(f.Value))
                        sum = sum * 31 + b;
                return sum;
            }
        }

        #region link

        private void Write(byte[] data)
        {
            lock (_stream)
                _stream.Write(data, 0, data.Length);
        }

        private void SendBlock(int service, int address, IList<byte> data)
        {
            List<byte> payload = new List<byte> { (byte)SerialNumber, (byte)(SerialNumber >> 8), _telegramNumber++, INSTR_HERMES_DATA };
            payload.AddRange(new byte[] { (byte)service, (byte)(service >> 8), (byte)address, (byte)(address >> 8), 1, (byte)data.Count, (byte)(data.Count >> 8) });
            payload.AddRange(data);
            SendPayload(payload);
        }

        /// <summary>
        /// A telegram of a classic instruction (a classic terminal's telegram, as a VB6 host sends it
        /// through the comm server): the terminal answers it with a telegram of the same instruction
        /// and number that carries the data it received.
        /// </summary>
        private void AnswerClassic(byte[] received)
        {
            List<byte> payload = new List<byte> { (byte)SerialNumber, (byte)(SerialNumber >> 8), received[2], received[3] };
            payload.AddRange(received.Skip(4));
            SendPayload(payload);
        }

        private void SendPayload(List<byte> payload)
        {
            if (payload.Count > 255)
                throw new ArgumentException("Event too long for one telegram");
            List<byte> frame = new List<byte> { (byte)payload.Count, OPCODE_ACK, (byte)_mySeq, (byte)(_lastHostSeq + 1) };
            _mySeq = (_mySeq + 1) % 256;
            frame.AddRange(payload);
            Write(frame.ToArray());
        }

        private static byte[] ReadExactly(Stream s, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = s.Read(buffer, read, count - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        private void ReadLoop()
        {
            try
            {
                while (true)
                {
                    byte[] header = ReadExactly(_stream, 4);
                    if (header[0] == 0)
                        continue; // ACK, session or reset header
                    byte[] payload = ReadExactly(_stream, header[0]);
                    _lastHostSeq = header[2];
                    if (payload[3] == INSTR_HERMES_DATA)
                        Apply(payload.Skip(4).ToArray());
                    else
                        AnswerClassic(payload);
                    Write(new byte[] { 0, OPCODE_ACK, (byte)((_mySeq + 255) % 256), (byte)(_lastHostSeq + 1) });
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region screen model

        private void Apply(byte[] data)
        {
            int pos = 0;
            while (pos + 7 <= data.Length)
            {
                int service = data[pos] | data[pos + 1] << 8;
                int address = data[pos + 2] | data[pos + 3] << 8;
                int length = data[pos + 5] | data[pos + 6] << 8;
                byte[] block = data.Skip(pos + 7).Take(length).ToArray();
                pos += 7 + length;
                lock (_lock)
                {
                    if (service == SERVICE_DEVICE && block.Length > 0 && block[0] == CMD_START_SESSION)
                        SessionStarted = true;
                    else if (service == SERVICE_FILE_IO && block.Length > 0)
                        FileIO(address, block);
                    else if (service == SERVICE_FRONTEND)
                        ApplyFrontend(address, block);
                    else if (service == SERVICE_BLUETOOTH && address == 0 && block.Length > 0 && block[0] == BT_GET_SERVICE_LIST)
                        ThreadPool.QueueUserWorkItem(_ => SendBlock(SERVICE_BLUETOOTH, 0,
                            new byte[] { BT_SERVICE_LIST, 1, PRINTER_ID, 0, 0, 0, 1 }.Concat(Encoding.UTF8.GetBytes("BeltPrinter\0")).ToList()));
                    else if (service == SERVICE_BLUETOOTH && address == PRINTER_ID && block.Length > 1 && block[0] == BT_PRINTER_SEND)
                        Print(block.Skip(2).Take(block[1]).ToArray());
                }
                Monitor.Enter(_changed);
                Monitor.PulseAll(_changed);
                Monitor.Exit(_changed);
            }
        }

        private readonly object _changed = new object();

        /// <summary>
        /// The terminal's file service: open (handle = address), write, close, checksum of a folder.
        /// </summary>
        private void FileIO(int handle, byte[] block)
        {
            int p = 1;
            string path;
            switch (block[0])
            {
                case FILE_OPEN:
                    byte mode = block[p++];
                    path = Text(block, ref p);
                    _openFiles[handle] = path;
                    if (mode == OPEN_WRITE_ERASE || !_files.ContainsKey(path))
                        _files[path] = new List<byte>();
                    break;
                case FILE_WRITE:
                    if (_openFiles.TryGetValue(handle, out path))
                        _files[path].AddRange(block.Skip(3).Take(block[1] | block[2] << 8));
                    break;
                case FILE_CLOSE:
                    _openFiles.Remove(handle);
                    break;
                case FILE_GET_CHECKSUM:
                    path = Text(block, ref p);
                    int sum = Checksum(path);
                    ThreadPool.QueueUserWorkItem(_ => SendBlock(SERVICE_FILE_IO, 0, new byte[] { FILE_GET_CHECKSUM }.Concat(BitConverter.GetBytes(sum)).ToList()));
                    break;
                default:
                    UnknownCommands.Add(string.Format("file 0x{0:X2}", block[0]));
                    break;
            }
        }

        private static string Text(byte[] d, ref int p)
        {
            int start = p;
            while (p < d.Length && d[p] != 0) p++;
            string s = Encoding.UTF8.GetString(d, start, p - start);
            p++;
            return s;
        }

        private static short Short(byte[] d, ref int p)
        {
            short v = (short)(d[p] | d[p + 1] << 8);
            p += 2;
            return v;
        }

        private void ApplyFrontend(int address, byte[] d)
        {
            ScreenWidget w;
            _widgets.TryGetValue(address, out w);
            int p = 0;
            while (p < d.Length)
            {
                byte cmd = d[p++];
                if (address == 0 && w == null)
                {
                    // the terminal's message box and string table live at address 0
                    switch (cmd)
                    {
                        case SET_TEXT: MessageBoxText = Text(d, ref p); continue;
                        case SET_TEXT_BY_ID: MessageBoxText = "#" + (ushort)Short(d, ref p); continue;
                        case SET_BUTTONS: MessageBoxButtons = d[p++]; continue;
                        case SHOW: MessageBoxVisible = d[p++] != 0; continue;
                        case DESTROY: MessageBoxVisible = false; continue;
                        case SET_STRING_TABLE: p += 2; continue;
                        case SET_CONFIG: p += 2; continue;
                    }
                }
                if (w != null && w.Type == DROP_DOWN_MENU && MenuCommand(w, cmd, d, ref p))
                    continue;
                if (w != null && w.Type == TAB_WIDGET)
                {
                    // a tab widget's pages are its rows; Text is the selected page
                    switch (cmd)
                    {
                        case TAB_ADD: w.Rows.Add(Text(d, ref p)); continue;
                        case TAB_REMOVE: w.Rows.RemoveAt(d[p++]); continue;
                        case TAB_SELECT: w.Text = d[p++].ToString(); continue;
                        case TAB_TEXT: { int i = d[p++]; w.Rows[i] = Text(d, ref p); continue; }
                        case TAB_SIZE: p += 3; continue;
                        case TAB_ICON: p += 3; continue;
                        case TAB_ORIENTATION: case TAB_AREA_SIZE: case TAB_CLEAR_ICON: p++; continue;
                    }
                }
                switch (cmd)
                {
                    case CREATE_FORM:
                    case CREATE_WIDGET:
                        w = new ScreenWidget { IsForm = cmd == CREATE_FORM, Type = d[p++] };
                        w.Id = (ushort)Short(d, ref p);
                        w.Name = Text(d, ref p);
                        w.X = Short(d, ref p); w.Y = Short(d, ref p); w.Width = Short(d, ref p); w.Height = Short(d, ref p);
                        w.Visible = !w.IsForm;
                        if (cmd == CREATE_WIDGET) w.ParentId = (ushort)Short(d, ref p);
                        _widgets[w.Id] = w;
                        break;
                    case SHOW:
                        w.Visible = d[p++] != 0;
                        if (w.IsForm && w.Visible) _shownAt[w.Id] = ++_shows;
                        break;
                    case ENABLE: w.Enabled = d[p++] != 0; break;
                    case SET_SIZE: w.Width = Short(d, ref p); w.Height = Short(d, ref p); break;
                    case SET_LOCATION: w.X = Short(d, ref p); w.Y = Short(d, ref p); break;
                    case SET_TEXT: w.Text = Text(d, ref p); break;
                    case SET_TEXT_BY_ID: w.Text = "#" + (ushort)Short(d, ref p); break;
                    case SET_STYLE: Text(d, ref p); break;
                    case SET_ICON: case SET_MAXLENGTH: p += 2; break;
                    case CLEAR_ICON: case BRING_TO_FRONT: case SET_FOCUS: break;
                    case SET_ALIGNMENT: case SET_AUTOWRAP: case SET_MODE: case SET_VALUE: case SET_POSTBACK_BEHAVIOR: p++; break;
                    case CHECK: w.Checked = d[p++] != 0; break;
                    case SET_EVENT_TYPE: w.EventType = d[p++]; break;
                    case SET_RECORD_DEFINITION: Text(d, ref p); p++; break;
                    case CLEAR_RECORDS: w.Rows.Clear(); w.ChildRows.Clear(); w.SubGroup = null; break;
                    case CREATE_SUB_GROUP:
                        {
                            int depth = d[p++];
                            List<string> path = new List<string>();
                            for (int i = 0; i < depth; i++)
                                path.Add(((ushort)Short(d, ref p)).ToString());
                            w.SubGroup = string.Join(".", path);
                            w.ChildRows[w.SubGroup] = new List<string>();
                            break;
                        }
                    case ENSURE_VISIBLE: case SET_TOP_RECORD: p += 2; break;
                    case ENABLE_SCROLLBAR: p++; break;
                    case APPEND_RECORD:
                        {
                            string row = Text(d, ref p) + ":";
                            int cells = d[p++];
                            for (int i = 0; i < cells; i++)
                                row += " | " + (d[p++] == 1 ? "#" + (ushort)Short(d, ref p) : Text(d, ref p));
                            (w.SubGroup == null ? w.Rows : w.ChildRows[w.SubGroup]).Add(row);
                            break;
                        }
                    case DESTROY: RemoveWithChildren(address); return;
                    case DO_POSTBACK: Postback(address); break;
                    default:
                        UnknownCommands.Add(string.Format("0x{0:X2} at {1}", cmd, address));
                        return;
                }
            }
        }

        /// <summary>
        /// The items of a drop-down menu: added by text, then their icon, text and state by index.
        /// </summary>
        private static bool MenuCommand(ScreenWidget w, byte cmd, byte[] d, ref int p)
        {
            switch (cmd)
            {
                case CLEAR_MENU: w.Rows.Clear(); w.DisabledRows.Clear(); return true;
                case ADD_MENU_ITEM: w.Rows.Add(Text(d, ref p)); return true;
                case SET_ICON: p += 3; return true;
                case CLEAR_ICON: p++; return true;
                case SET_VALUE:
                    {
                        int index = d[p++];
                        if (d[p++] != 0) w.DisabledRows.Remove(index); else w.DisabledRows.Add(index);
                        return true;
                    }
                case SET_TEXT: { int index = d[p++]; w.Rows[index] = Text(d, ref p); return true; }
                case SET_TEXT_BY_ID: { int index = d[p++]; w.Rows[index] = "#" + (ushort)Short(d, ref p); return true; }
                case LOAD_MENU_FROM_RECORDSET: p += 2; return true;
                default: return false;
            }
        }

        /// <summary>
        /// Runs printer commands: texts collect in the buffer, PrintOutJob prints it and answers
        /// the job's result (OKAY 0xAAFF, or OUT_OF_PAPER 0xFE02).
        /// </summary>
        private void Print(byte[] c)
        {
            int p = 0;
            while (p < c.Length)
            {
                byte cmd = c[p++];
                switch (cmd)
                {
                    case 1: _printBuffer.Clear(); break;
                    case 2:
                        ushort result = PrinterOutOfPaper ? (ushort)0xFE02 : (ushort)0xAAFF;
                        if (!PrinterOutOfPaper)
                            Printouts.Add(_printBuffer.ToString());
                        _printBuffer.Clear();
                        ThreadPool.QueueUserWorkItem(_ => SendBlock(SERVICE_BLUETOOTH, PRINTER_ID, new byte[] { BT_PRINTER_CONFIRM, 2, (byte)result, (byte)(result >> 8) }));
                        break;
                    case 3:
                        {
                            int start = p;
                            while (c[p] != 0) p++;
                            _printBuffer.Append(Encoding.GetEncoding(1252).GetString(c, start, p - start)).Append('\n');
                            p++;
                            break;
                        }
                    case 28: case 0x8A: if (cmd == 0x8A) p++; while (c[p] != 0) p++; p++; break;
                    case 0x85: p++; while (c[p] != 0) p++; p++; break;
                    case 22: case 0x86: case 0x87: p += 1; break;
                    case 27: case 9: p += 2; break;
                    case 25: p += 5; break;
                    case 5: p += 9; break;
                    case 0x83: p += 1 + c[p]; break;
                    case 0x88: p += 12; break;
                    case 0x89: p += 11; break;
                    default:
                        UnknownCommands.Add(string.Format("printer 0x{0:X2}", cmd));
                        return;
                }
            }
        }

        private void RemoveWithChildren(int id)
        {
            foreach (ScreenWidget child in _widgets.Values.Where(c => c.ParentId == id && !c.IsForm).ToList())
                RemoveWithChildren(child.Id);
            _widgets.Remove(id);
        }

        /// <summary>
        /// The form's text boxes send their text, then the form reports the postback complete.
        /// </summary>
        private void Postback(int formId)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                List<ScreenWidget> boxes;
                lock (_lock)
                    boxes = _widgets.Values.Where(w => w.ParentId == formId && w.Type == 0x45).ToList();
                foreach (ScreenWidget box in boxes)
                {
                    byte[] text = Encoding.UTF8.GetBytes(box.Text);
                    List<byte> ev = new List<byte> { EV_TEXT, 3 /* first and last part */, (byte)text.Length };
                    ev.AddRange(text);
                    SendBlock(SERVICE_FRONTEND, box.Id, ev);
                }
                SendBlock(SERVICE_FRONTEND, formId, new byte[] { EV_POSTBACK_COMPLETE });
            });
        }

        #endregion

        #region user actions

        public IList<ScreenWidget> Screen
        {
            get { lock (_lock) return _widgets.Values.OrderBy(w => w.Id).Select(w => (ScreenWidget)w.MemberwiseCloneWidget()).ToList(); }
        }

        public ScreenWidget Find(string name)
        {
            lock (_lock)
            {
                ScreenWidget w = Named(name);
                return w == null ? null : w.MemberwiseCloneWidget();
            }
        }

        /// <summary>
        /// Forms use the same widget names: the one on the screen wins, on the form shown last.
        /// </summary>
        private ScreenWidget Named(string name)
        {
            Func<ScreenWidget, ScreenWidget> form = x => { ScreenWidget f; return _widgets.TryGetValue(x.ParentId, out f) && !x.IsForm ? f : x; };
            Func<ScreenWidget, int> shownAt = x => { int n; return _shownAt.TryGetValue(form(x).Id, out n) ? n : 0; };
            return _widgets.Values.Where(x => x.Name == name)
                .OrderByDescending(x => x.Visible && form(x).Visible).ThenByDescending(shownAt).ThenByDescending(x => x.Id).FirstOrDefault();
        }

        private readonly Dictionary<int, int> _shownAt = new Dictionary<int, int>();
        private int _shows;

        private ScreenWidget Visible(string name)
        {
            lock (_lock)
            {
                ScreenWidget w = Named(name);
                if (w == null)
                    throw new InvalidOperationException("No widget '" + name + "' on the screen");
                ScreenWidget form;
                if (!w.Visible || (_widgets.TryGetValue(w.ParentId, out form) && !form.Visible))
                    throw new InvalidOperationException("Widget '" + name + "' is not visible");
                return w;
            }
        }

        public void Tap(string name)
        {
            ScreenWidget w = Visible(name);
            if (!w.Enabled)
                throw new InvalidOperationException("Widget '" + name + "' is disabled");
            if (w.Type == 0x02)
            {
                lock (_lock) w.Checked = !w.Checked;
                SendBlock(SERVICE_FRONTEND, w.Id, new byte[] { EV_CLICKED, (byte)(w.Checked ? 1 : 0) });
            }
            else if (w.EventType != 2 /* POSTBACK */)
                SendBlock(SERVICE_FRONTEND, w.Id, new byte[] { EV_CLICKED });
            if (w.EventType == 2 || w.EventType == 3 /* CLICK_POSTBACK */)
                Postback(w.ParentId);
        }

        /// <summary>
        /// Types into a text box; the host gets the text with its next postback.
        /// </summary>
        public void Type(string name, string text)
        {
            ScreenWidget w = Visible(name);
            if (w.Type != 0x45)
                throw new InvalidOperationException("'" + name + "' is not a text box");
            lock (_lock) w.Text = text;
        }

        /// <summary>
        /// Taps a cell of a list line (kind 0 click, 1 gesture, 2 region click, 3 region gesture).
        /// </summary>
        public void TapCell(string listName, int line, int cell, byte kind = 0, int region = 0, byte gestureType = 3)
        {
            TapCell(listName, line.ToString(), cell, kind, region, gestureType);
        }

        /// <summary>
        /// Taps a cell of a line given by its path: "2" is the line 2 of the list, "2.0" its first child line.
        /// </summary>
        public void TapCell(string listName, string row, int cell, byte kind = 0, int region = 0, byte gestureType = 3)
        {
            ScreenWidget w = Visible(listName);
            int[] path = row.Split('.').Select(int.Parse).ToArray();
            int line = path[0];
            if (line < 0 || line >= w.Rows.Count)
                throw new InvalidOperationException("List '" + listName + "' has no line " + line);
            for (int level = 1; level < path.Length; level++)
            {
                List<string> children;
                string parent = string.Join(".", path.Take(level));
                if (!w.ChildRows.TryGetValue(parent, out children) || path[level] < 0 || path[level] >= children.Count)
                    throw new InvalidOperationException("List '" + listName + "' has no line " + row);
            }
            short x = (short)(w.X + 10), y = (short)(w.Y + line * 40 + 10);
            List<byte> ev = new List<byte> { EV_CELL_EVENT, kind, (byte)line, (byte)(line >> 8), (byte)cell, (byte)region,
                gestureType, (byte)x, (byte)(x >> 8), (byte)y, (byte)(y >> 8) };
            if (path.Length > 1)
            {
                ev.Add((byte)(path.Length - 1));
                foreach (int child in path.Skip(1))
                    ev.AddRange(new[] { (byte)child, (byte)(child >> 8) });
            }
            SendBlock(SERVICE_FRONTEND, w.Id, ev);
        }

        /// <summary>
        /// Opens a drop-down menu and taps its item.
        /// </summary>
        public void TapMenuItem(string menuName, int index)
        {
            ScreenWidget w = Visible(menuName);
            if (w.Type != DROP_DOWN_MENU || index < 0 || index >= w.Rows.Count)
                throw new InvalidOperationException("Menu '" + menuName + "' has no item " + index);
            if (!w.Enabled || w.DisabledRows.Contains(index))
                throw new InvalidOperationException("Item " + index + " of '" + menuName + "' is disabled");
            SendBlock(SERVICE_FRONTEND, w.Id, new byte[] { EV_CLICKED, (byte)index });
        }

        /// <summary>
        /// Taps the button showing this text on the form shown last (buttons made in code have no name).
        /// </summary>
        public void TapText(string text)
        {
            ScreenWidget w;
            lock (_lock)
            {
                Func<ScreenWidget, int> shownAt = x => { int n; return _shownAt.TryGetValue(x.ParentId, out n) ? n : 0; };
                ScreenWidget form;
                w = _widgets.Values.Where(x => !x.IsForm && x.Text == text && x.Visible && x.Type == 0x01
                        && _widgets.TryGetValue(x.ParentId, out form) && form.Visible)
                    .OrderByDescending(shownAt).FirstOrDefault();
            }
            if (w == null)
                throw new InvalidOperationException("No button '" + text + "' on the screen");
            SendBlock(SERVICE_FRONTEND, w.Id, new byte[] { EV_CLICKED });
        }

        /// <summary>
        /// Selects a page of a tab widget.
        /// </summary>
        public void TapTab(string tabsName, int index)
        {
            ScreenWidget w = Visible(tabsName);
            if (index < 0 || index >= w.Rows.Count)
                throw new InvalidOperationException("Tab widget '" + tabsName + "' has no page " + index);
            lock (_lock) w.Text = index.ToString();
            SendBlock(SERVICE_FRONTEND, w.Id, new byte[] { EV_TAB_SELECTED, (byte)index });
        }

        public void Gesture(string name, byte gestureType)
        {
            ScreenWidget w = Visible(name);
            SendBlock(SERVICE_FRONTEND, w.Id, new byte[] { EV_GESTURE, gestureType });
        }

        public void AnswerMessageBox(ushort reason)
        {
            lock (_lock)
            {
                if (!MessageBoxVisible)
                    throw new InvalidOperationException("No message box on the screen");
                MessageBoxVisible = false;
            }
            SendBlock(SERVICE_FRONTEND, 0, new byte[] { EV_MESSAGEBUTTONCLICKED, (byte)reason, (byte)(reason >> 8) });
        }

        public bool WaitFor(Func<HermesTerminal, bool> condition, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            lock (_changed)
            {
                while (!condition(this))
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0) return false;
                    Monitor.Wait(_changed, Math.Min(left, 100));
                }
            }
            return true;
        }

        public string Dump()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Terminal " + SerialNumber + (SessionStarted ? " (session " + SessionId + ")" : " (no session)"));
            lock (_lock)
            {
                foreach (ScreenWidget form in _widgets.Values.Where(w => w.IsForm).OrderBy(w => w.Id))
                {
                    sb.AppendLine(form.ToString());
                    foreach (ScreenWidget w in _widgets.Values.Where(w => w.ParentId == form.Id && !w.IsForm).OrderBy(w => w.Id))
                        sb.AppendLine(w.ToString());
                }
                if (MessageBoxVisible)
                    sb.AppendLine("MESSAGE BOX '" + MessageBoxText + "' buttons 0x" + MessageBoxButtons.ToString("X2"));
                foreach (string printout in Printouts)
                    sb.Append("PRINTED:\n" + printout);
            }
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// The terminal goes away (switched off, out of range).
        /// </summary>
        public void Dispose()
        {
            if (_client != null)
                _client.Close();
            if (_reader != null)
                _reader.Join(2000);
        }

        public static void Main(string[] args)
        {
            int serial = args.Length > 0 ? int.Parse(args[0]) : 4711;
            int port = args.Length > 1 ? int.Parse(args[1]) : 24999;
            using (HermesTerminal terminal = new HermesTerminal(serial))
            {
                terminal.PowerOn("127.0.0.1", port);
                Console.WriteLine("Hermes terminal {0} powered on at 127.0.0.1:{1}.", serial, port);
                Console.WriteLine("Commands: dump | tap NAME | type NAME TEXT | cell LIST LINE[.CHILD] CELL [KIND REGION GESTURE] | menu NAME ITEM | tab NAME INDEX | text BUTTON TEXT | gesture NAME TYPE | msg REASON | quit");
                string line;
                while ((line = Console.ReadLine()) != null && line != "quit")
                {
                    string[] p = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        switch (p.Length > 0 ? p[0] : "")
                        {
                            case "dump": Console.Write(terminal.Dump()); break;
                            case "tap": terminal.Tap(p[1]); break;
                            case "type": terminal.Type(p[1], p.Length > 2 ? p[2] : ""); break;
                            case "gesture": terminal.Gesture(p[1], byte.Parse(p[2])); break;
                            case "cell":
                                {
                                    string[] c = p[2].Split(' ');
                                    terminal.TapCell(p[1], c[0], int.Parse(c[1]), c.Length > 2 ? byte.Parse(c[2]) : (byte)0,
                                        c.Length > 3 ? int.Parse(c[3]) : 0, c.Length > 4 ? byte.Parse(c[4]) : (byte)3);
                                    break;
                                }
                            case "menu": terminal.TapMenuItem(p[1], int.Parse(p[2])); break;
                            case "msg": terminal.AnswerMessageBox(ushort.Parse(p[1])); break;
                            case "tab": terminal.TapTab(p[1], int.Parse(p[2])); break;
                            case "text": terminal.TapText(line.Substring(5)); break;
                            default: Console.WriteLine("?"); break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }
    }

    internal static class ScreenWidgetExtensions
    {
        internal static ScreenWidget MemberwiseCloneWidget(this ScreenWidget w)
        {
            return new ScreenWidget { Id = w.Id, ParentId = w.ParentId, IsForm = w.IsForm, Type = w.Type, Name = w.Name, Text = w.Text,
                X = w.X, Y = w.Y, Width = w.Width, Height = w.Height, Visible = w.Visible, Enabled = w.Enabled, Checked = w.Checked,
                Rows = new List<string>(w.Rows), ChildRows = w.ChildRows.ToDictionary(c => c.Key, c => new List<string>(c.Value)),
                EventType = w.EventType, DisabledRows = new HashSet<int>(w.DisabledRows) };
        }
    }
}
