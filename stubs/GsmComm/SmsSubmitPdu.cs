// Stand-in for GsmComm.PduConverter.SmsSubmitPdu of the GsmComm library: builds the SMS-SUBMIT
// PDU (GSM 03.40) that AT+CMGS hands to the phone, in 7-bit default alphabet or UCS2 as the data
// coding scheme asks.
using System;
using System.Text;

namespace GsmComm.PduConverter
{
    public class SmsSubmitPdu
    {
        private const string Gsm7 = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
            "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
        private const string Gsm7Ext = "\f^{}\\[~]|€";
        private static readonly byte[] Gsm7ExtCodes = { 0x0A, 0x14, 0x28, 0x29, 0x2F, 0x3C, 0x3D, 0x3E, 0x40, 0x65 };

        private readonly string _Pdu;
        private readonly int _SmscLength;

        public SmsSubmitPdu(string userDataText, string destinationAddress, string smscAddress)
            : this(userDataText, destinationAddress, smscAddress, 0)
        {
        }

        public SmsSubmitPdu(string userDataText, string destinationAddress, string smscAddress, byte dataCodingScheme)
        {
            UserDataText = userDataText ?? "";
            DestinationAddress = destinationAddress ?? "";
            DataCodingScheme = dataCodingScheme;

            string smsc = EncodeAddress(smscAddress ?? "", false);
            _SmscLength = smsc.Length / 2;
            StringBuilder sb = new StringBuilder(smsc);
            // SMS-SUBMIT with a relative validity period, message reference left to the phone.
            sb.Append("1100");
            sb.Append(EncodeAddress(DestinationAddress, true));
            sb.Append("00").Append(dataCodingScheme.ToString("X2")).Append("A7");
            if ((dataCodingScheme & 0x0C) == 0x08)
            {
                byte[] ucs2 = Encoding.BigEndianUnicode.GetBytes(UserDataText);
                if (ucs2.Length > 140)
                {
                    throw new ArgumentException("Message too long for UCS2: " + UserDataText.Length + " characters, at most 70.");
                }
                sb.Append(ucs2.Length.ToString("X2")).Append(Hex(ucs2));
            }
            else
            {
                byte[] septets = ToSeptets(UserDataText);
                if (septets.Length > 160)
                {
                    throw new ArgumentException("Message too long: " + septets.Length + " septets, at most 160.");
                }
                sb.Append(septets.Length.ToString("X2")).Append(Hex(Pack(septets)));
            }
            _Pdu = sb.ToString();
        }

        public string UserDataText { get; private set; }

        public string DestinationAddress { get; private set; }

        public byte DataCodingScheme { get; private set; }

        /// <summary>Octets after the SMSC part, the length that AT+CMGS takes.</summary>
        public int ActualLength
        {
            get { return _Pdu.Length / 2 - _SmscLength; }
        }

        public override string ToString()
        {
            return _Pdu;
        }

        /// <summary>
        /// SMSC: octet count of type and digits; destination: digit count. '+' makes the number
        /// international (91), otherwise unknown (81); digits go in swapped semi-octets.
        /// </summary>
        private static string EncodeAddress(string address, bool digitCount)
        {
            if (address == "")
            {
                return digitCount ? "0081" : "00";
            }
            string type = address.StartsWith("+") ? "91" : "81";
            string digits = address.TrimStart('+');
            string odd = digits.Length % 2 == 1 ? digits + "F" : digits;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < odd.Length; i += 2)
            {
                sb.Append(odd[i + 1]).Append(odd[i]);
            }
            int len = digitCount ? digits.Length : odd.Length / 2 + 1;
            return len.ToString("X2") + type + sb.ToString();
        }

        private static byte[] ToSeptets(string text)
        {
            StringBuilder s = new StringBuilder();
            foreach (char c in text)
            {
                int i = Gsm7.IndexOf(c);
                int e = Gsm7Ext.IndexOf(c);
                if (i >= 0)
                {
                    s.Append((char)i);
                }
                else if (e >= 0)
                {
                    s.Append((char)0x1B).Append((char)Gsm7ExtCodes[e]);
                }
                else
                {
                    s.Append((char)Gsm7.IndexOf('?'));
                }
            }
            byte[] ret = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                ret[i] = (byte)s[i];
            }
            return ret;
        }

        private static byte[] Pack(byte[] septets)
        {
            byte[] ret = new byte[(septets.Length * 7 + 7) / 8];
            for (int i = 0; i < septets.Length; i++)
            {
                int bit = i * 7;
                ret[bit / 8] |= (byte)(septets[i] << (bit % 8));
                if (bit % 8 > 1)
                {
                    ret[bit / 8 + 1] |= (byte)(septets[i] >> (8 - bit % 8));
                }
            }
            return ret;
        }

        private static string Hex(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "");
        }
    }
}
