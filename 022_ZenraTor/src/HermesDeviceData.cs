/*
 * Keeps one device's state: the current session id and a FIFO queue of outgoing raw command
 * blocks.
 */
using System.Collections.Generic;
using GALVONIA.WelraNor.Utils.Hermes;

namespace ZenraTor
{
    class HermesDeviceData
    {
        private int _currentSessionId = 0;
        private bool _sessionStarted = false;
        private Queue<RawCommandBlock> _outData = new Queue<RawCommandBlock>();

        /// <summary>
        /// Returns false only when the same session is already running. StartSession(5) twice gives
        /// true and then false; StartSession(6) afterwards gives true.
        /// </summary>
        public bool StartSession(int sessionId)
        {
            if (_sessionStarted && sessionId == _currentSessionId)
                return false;

            _sessionStarted = true;
            _currentSessionId = sessionId;
            return true;
        }

        internal IEnumerable<RawCommandBlock> ClearOutCmds()
        {
            // Copies and then empties the queue, so the caller gets a snapshot in send order.
            var result = new List<RawCommandBlock>(_outData);
            _outData.Clear();
            return result;
        }

        internal void AddOutBlock(RawCommandBlock rawCommandBlock)
        {
            _outData.Enqueue(rawCommandBlock);
        }

        internal int GetOutBufferSize()
        {
            int size = 0;
            foreach (var item in _outData)
            {
                // Blocks holding 10 and 2 data bytes give (10+4)+(2+4)=20.
                size += item.Data.Count + 4; // 4 für den RawCommandBlock-Header
            }
            return size;
        }
    }
}
