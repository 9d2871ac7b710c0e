/*
 * Groups a socket, a fixed 1024-byte buffer and a StringBuilder into one object, so they can be
 * passed around together.
 */
using System.Text;
using System.Net.Sockets;

namespace Garverio.Mobile.Communications
{
    public class StateObject
    {
        public const int BufferSize = 1024;
        public byte[] buffer = new byte[BufferSize];
        public StringBuilder sb = new StringBuilder();
        public Socket workSocket = null;        
    }    
}
