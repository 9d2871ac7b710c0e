/*
 * Write-only Stream over a serial port set to XOn/XOff handshake and the system default encoding.
 * Writes go straight to the port, while reading, seeking, Length and Position throw
 * NotSupportedException. Open must be called before writing. The helpers write text lines or fixed
 * three-byte paper commands. Incoming data and port errors are only echoed to the console.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Ports;

namespace GALVONIA.POS.Helper
{
  public class TMT88 : Stream
  {
    SerialPort _port = null;

    public TMT88(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
    {
      _port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
      _port.Handshake = Handshake.XOnXOff;
      _port.Encoding = Encoding.Default;
      _port.ErrorReceived += new SerialErrorReceivedEventHandler(_port_ErrorReceived);
      _port.DataReceived += new SerialDataReceivedEventHandler(_port_DataReceived);
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
         throw new NotSupportedException();
    }
    
    public override void Write(byte[] buffer, int offset, int count)
    {
      _port.Write(buffer, offset, count);
      
    }
    
    public override bool CanSeek { get { return false; } }
    
    public override bool CanRead { get { return false; } }
    
    public override bool CanTimeout { get { return false; } }
    
    public override bool CanWrite { get { return true; } }
    
    public override long Length { get { throw new NotSupportedException(); } }
    
    public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    
    /// <summary>
    /// Writes are handed straight to the port, so this class holds nothing to flush.
    /// </summary>
    public override void Flush() { }
    
    public override long Seek(long offset, SeekOrigin origin) {  throw new NotSupportedException(); }
    
    public override void SetLength(long value) { throw new NotSupportedException(); }

    public override void Close()
    {
      _port.Close();
    }

    public bool IsOpen
    {
      get{return _port.IsOpen;}
    }

    public void Open()
    {
      _port.Open();
    }

    // custom methods

    public void WriteLine(string text)
    {
      // write text bytes in the port encoding to port
      byte[] buffer = _port.Encoding.GetBytes(text);
      this.Write(buffer, 0, buffer.Length);

      // write current port.NewLine
      buffer = _port.Encoding.GetBytes(_port.NewLine);
      this.Write(buffer, 0, buffer.Length);
    }

    public void FeedPaper(int lines)
    {
      // The line count is cast to byte, so values above 255 wrap; 256 sends 0.
      _port.Write(new byte[3] { 0x1B, 0x64, (byte)lines }, 0, 3);
    }

    public void CutPaper()
    {
      _port.Write(new byte[3] { 0x1D, 0x56, 0x31}, 0, 3);
    }

    private void _port_DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
      switch(e.EventType)
      {
        case SerialData.Chars:
          {
            // ReadExisting drains whatever is buffered so it can be logged; the port raises this
            // event on its own thread, not the caller's.
            Console.WriteLine("_port_DataReceived - " + _port.ReadExisting());
            break;
          }

        case SerialData.Eof:
          {
            break;
          }

      } // end switch
    }

    private void _port_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
    {
      Console.WriteLine("_port_ErrorReceived - {0}", e.EventType.ToString());     
    }

    /// <summary>
    /// This hides Stream.Dispose, so only a direct call on a TMT88 reference reaches it. A using
    /// block or a call through Stream or IDisposable runs Stream.Dispose instead, which reaches the
    /// port through the overridden Close.
    /// </summary>
    public void Dispose()
    {
      _port.Dispose();
      GC.SuppressFinalize(this);
    }
  }
}
