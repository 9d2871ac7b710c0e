/*
 * Reads card codes from a serial transponder reader. Open creates the port on first use, sets it
 * to 9600 baud, 8 data bits, no parity and one stop bit, and opens it. Each DataReceived event
 * replaces the stored buffer with the bytes waiting at that moment and then raises OnDataReceived.
 * The card-code properties read bytes 2 to 6 of that last buffer, as a big-endian integer, as
 * text, or as a CRC32-masked string, so they should be read from the OnDataReceived handler or
 * after it, before the next chunk arrives.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.IO.Ports;
using System.Collections.Generic;

namespace Garverio.Mobile.Card
{
    public class TransponderIn4UCard
    {
        private const int CARDCODESTART = 2;
        private const int CARDCODEEND = 6;
        /// <summary>
        /// Works out to 5 bytes, indexes 2 through 6 inclusive.
        /// </summary>
        private const int CARDCODELENGTH = CARDCODEEND-CARDCODESTART + 1;

        public delegate void DataReceived(object sender);
        public event DataReceived OnDataReceived;

        private SerialPort _serialPort;
        private string _comPort;
        private byte[] _byteArrayData;

        public TransponderIn4UCard(string comPort)
        {
            _serialPort = null;
            _comPort = comPort;
            _byteArrayData = new byte[0];
        }

        public void Open()
        {
            if(_serialPort == null)
                InitSerialPort(_comPort);

            if(!_serialPort.IsOpen)
                _serialPort.Open();
        }

        public bool isOpen()
        {
            return (_serialPort != null) && _serialPort.IsOpen;
        }

        public void Close()
        {
            if(_serialPort == null) return;

            if(_serialPort.IsOpen)
                _serialPort.Close();
        }

        public Int64 CardCodeAsInt64
        {
            get
            {
                Int64 result = 0;
                // A buffer shorter than 8 bytes gives 0. For example, bytes 2 to 6 of 01 02 03 04
                // 05 give 0x0102030405, because byte i is shifted left by (4 - i) * 8 bits: 32 for
                // the first byte and 0 for the last.
                if(_byteArrayData.Length >= 8)
                {
                    var dataBytes = ExtractCardData(_byteArrayData);
                    for(int i = 0; i < CARDCODELENGTH; i++)
                        result += ((Int64)dataBytes[i]) << (4 - i) * 8;
                }
                return result;
            }
        }

        public string CardCodeAsCrc32MaskedString
        {
            get
            {
                var dataBytes = CardCodeAsString;
                var bytes = StringToBytes(dataBytes);
                var hash = Garverio.IO.Cryptography.CRC32.ComputeMasked(bytes);
                // When the buffer is shorter than 8 bytes, CardCodeAsString is empty and the hash
                // covers no bytes.
                return Convert.ToString(hash);
            }
        }

        public string CardCodeAsString
        {
            get
            {
                var result = "";
                if(_byteArrayData.Length >= 8)
                {
                    var dataBytes = ExtractCardData(_byteArrayData);
                    for(int i = 0; i < CARDCODELENGTH; i++)
                        result = result + (char)dataBytes[i];
                }
                return result;
            }
        }

        /// <summary>
        /// Keeps only the low 8 bits of each char, so text built from bytes in CardCodeAsString
        /// turns back into the same bytes.
        /// </summary>
        byte[] StringToBytes(string data)
        {
            byte[] bytes = new byte[data.Length];
            for(int i = 0; i < data.Length; i++)
                bytes[i] = (byte)data[i];
            return bytes;
        }

        private byte[] ExtractCardData(byte[] responseBytes)
        {
            byte[] result = new byte[CARDCODELENGTH];
            int index = 0;
            for(int j = CARDCODESTART; j <= CARDCODEEND; j++)
                result[index++] = _byteArrayData[j];
            return result;
        }

        private void InitSerialPort(string comPort)
        {
            // Returning early keeps the DataReceived handler from being attached twice.
            if(_serialPort != null) return;

            _serialPort = new SerialPort(comPort);
            _serialPort.BaudRate = 9600;
            _serialPort.Parity = Parity.None;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            _serialPort.Handshake = Handshake.None;
            _serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
        }

        byte[] CopyBytes(byte[] tocopy)
        {
            List<byte> readBytes = new List<byte>(tocopy);
            return readBytes.ToArray();
        }

        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only the bytes waiting now are read, so a frame split over two events leaves just
            // the later, shorter part in the buffer. System.IO.Ports raises this event on a worker
            // thread, so OnDataReceived handlers run on that thread too.
            int bufferLength = _serialPort.BytesToRead;
            _byteArrayData = new byte[bufferLength];
            _serialPort.Read(_byteArrayData, 0, bufferLength);

            if(OnDataReceived != null)
                OnDataReceived(sender);
        }
    }
}
