/*
 * Pairs a socket with a byte buffer that starts at 1024 bytes. Both can be replaced through their
 * setters, so the buffer size can change after construction.
 */
#region Use

using System;
using System.Net.Sockets;

#endregion

namespace Garverio.Mobile.Communications
{
    public class SocketPacket
    {
        private Socket socket;
        private byte[] buffer = new byte[1024];

        public Socket Socket
        {
            get { return socket; }
            set { socket = value; }
        }

        public byte[] Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }
    }
}
