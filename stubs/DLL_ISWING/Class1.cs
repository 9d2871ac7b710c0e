// Stand-in for DLL_ISWING.Class1 of the iSwing vendor assembly (IS_DLLw.dll), which is not served.
// It keeps the state of the line to the register (open or closed) and the journal of the commands
// it accepted; SendXONXOFF answers "OK" for a command sent on an open line, "ERROR" otherwise.
using System;
using System.Collections.Generic;

namespace DLL_ISWING
{
    public delegate void DirectIOEventHandler(string response);

    public class Class1
    {
        public delegate void LANSocketEventHandler(string message);

        public event DirectIOEventHandler DirectIOEvent;
        public event LANSocketEventHandler LANSocketEvent;

        private bool _opened;
        private readonly List<string> _journal = new List<string>();

        public bool IsServer { get; set; }

        public List<string> Journal
        {
            get { return _journal; }
        }

        public void Open()
        {
            _opened = true;
            if (LANSocketEvent != null)
                LANSocketEvent(IsServer ? "LISTENING" : "CONNECTED");
        }

        public void Close()
        {
            _opened = false;
            if (LANSocketEvent != null)
                LANSocketEvent("CLOSED");
        }

        public string SendXONXOFF(string command)
        {
            if (!_opened || string.IsNullOrEmpty(command))
                return "ERROR";
            lock (_journal)
                _journal.Add(command);
            if (DirectIOEvent != null)
                DirectIOEvent(_journal.Count.ToString("0000") + " " + command);
            return "OK";
        }
    }
}
