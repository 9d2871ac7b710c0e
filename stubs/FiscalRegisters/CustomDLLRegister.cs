// Stand-in for a fiscal register spoken to by Garverio.ECR.ECRCustomDLL over TCP.
// Each frame is STX, 2-digit counter, '0', command, 2-digit checksum (sum of the bytes % 100), ETX,
// in the registers' 8-bit code page (Windows-1252).
// The register answers ACK, or NAK followed by "ERRnn" with the ECRCustomDLLError code of the fault.
// It keeps the state of the fiscal receipt: 1109 opens it, 3001 (item) and 3004 (payment) need it open,
// 3011 closes it.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;

namespace FiscalRegisters
{
    public class CustomDLLRegister : RegisterBase
    {
        public const int ERR_INVALID_VALUE = 3;
        public const int ERR_OPERATION_NOT_POSSIBLE = 5;
        public const int ERR_UNKNOWN_CMD = 0x10000;
        public const int ERR_CHK_SUM = 0x10002;
        public const int ERR_PROT_NOT_OK = 0x10005;

        private bool _receiptOpen;
        public readonly List<string> Receipts = new List<string>();
        private long _amount;

        protected override void Serve(NetworkStream stream)
        {
            List<byte> frame = new List<byte>();
            byte[] buffer = new byte[1024];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    frame.Add(buffer[i]);
                    if (buffer[i] != 3)
                        continue;
                    byte[] reply = Answer(Encoding.GetEncoding(1252).GetString(frame.ToArray()));
                    frame.Clear();
                    stream.Write(reply, 0, reply.Length);
                }
            }
        }

        private byte[] Answer(string frame)
        {
            int start = frame.IndexOf('\x02');
            if (start < 0 || frame.Length - start < 7)
                return Nak(ERR_PROT_NOT_OK);
            string body = frame.Substring(start + 1, frame.Length - start - 4);
            string sum = frame.Substring(frame.Length - 3, 2);
            int s = 0;
            foreach (byte b in Encoding.GetEncoding(1252).GetBytes(body))
                s += b;
            if ((s % 100).ToString("00") != sum)
                return Nak(ERR_CHK_SUM);
            if (!char.IsDigit(body[0]) || !char.IsDigit(body[1]) || body[2] != '0')
                return Nak(ERR_PROT_NOT_OK);
            string command = body.Substring(3);
            Record(command);
            int err = Execute(command);
            return err == 0 ? new byte[] { 6 } : Nak(err);
        }

        private int Execute(string command)
        {
            if (command.Length < 4 || !IsDigits(command.Substring(0, 4)))
                return ERR_UNKNOWN_CMD;
            lock (Receipts)
            {
                switch (command.Substring(0, 4))
                {
                    case "1109":
                        if (_receiptOpen)
                            return ERR_OPERATION_NOT_POSSIBLE;
                        _receiptOpen = true;
                        _amount = 0;
                        return 0;
                    case "3001":
                    case "3004":
                        if (!_receiptOpen)
                            return ERR_OPERATION_NOT_POSSIBLE;
                        if (command.Length < 13 || !IsDigits(command.Substring(command.Length - 9)))
                            return ERR_INVALID_VALUE;
                        if (command.StartsWith("3001"))
                            _amount += long.Parse(command.Substring(command.Length - 9));
                        return 0;
                    case "3011":
                        if (!_receiptOpen)
                            return ERR_OPERATION_NOT_POSSIBLE;
                        _receiptOpen = false;
                        Receipts.Add((_amount / 100m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
                        return 0;
                    default:
                        return 0;
                }
            }
        }

        private static bool IsDigits(string s)
        {
            foreach (char c in s)
                if (!char.IsDigit(c))
                    return false;
            return true;
        }

        private static byte[] Nak(int err)
        {
            return Encoding.ASCII.GetBytes("\x15" + "ERR" + err.ToString("00"));
        }
    }
}
