// Stand-in for ModWinsCard, the P/Invoke declarations of winscard.dll (PC/SC) and of the EZ100
// reader's SLE4442/SLE4432 memory-card DLL. Neither library can be loaded here (under Mono the int
// handles cannot bind pcsclite), so this managed class plays one PC/SC reader that holds one memory
// card - SLE4442/5542, SLE4432 or GemClub-Memo - with its main memory, protection bits, secret code
// and error counter, and answers the ACS pseudo-APDUs, the GemClub-Memo APDUs and the EZ100 SLE
// calls by the card's rules. The card in the reader is ModWinsCard.Card (null: no card), seeded
// from the environment variable MODWINSCARD_CARD (SLE4442, SLE4432, GemClubMemo or none; default
// SLE4442, blank and with the transport code FF FF FF).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace ChipCardReader
{
    public class ModWinsCard
    {
        public const int SCARD_S_SUCCESS = 0;
        public const int SCARD_RESET_CARD = 1;
        public const int SCARD_STATE_CHANGED = 0x0002;
        public const int SCARD_STATE_EMPTY = 0x0010;
        public const int SCARD_STATE_PRESENT = 0x0020;
        public const int SCARD_E_INVALID_HANDLE = unchecked((int)0x80100003);
        public const int SCARD_E_INVALID_PARAMETER = unchecked((int)0x80100004);
        public const int SCARD_E_INSUFFICIENT_BUFFER = unchecked((int)0x80100008);
        public const int SCARD_E_UNKNOWN_READER = unchecked((int)0x80100009);
        public const int SCARD_E_TIMEOUT = unchecked((int)0x8010000A);
        public const int SCARD_E_NO_SMARTCARD = unchecked((int)0x8010000C);
        public const int SCARD_E_UNSUPPORTED_FEATURE = unchecked((int)0x80100022);
        public const int SCARD_W_UNRESPONSIVE_CARD = unchecked((int)0x80100066);
        public const int SCARD_W_REMOVED_CARD = unchecked((int)0x80100069);
        public const int SCARD_W_SECURITY_VIOLATION = unchecked((int)0x8010006A);
        public const int SCARD_W_WRONG_CHV = unchecked((int)0x8010006B);
        public const int SCARD_W_CHV_BLOCKED = unchecked((int)0x8010006C);
        private const int IOCTL_SMARTCARD_SET_CARD_TYPE = 0x312030;

        public const string ReaderName = "Memory Card Reader 0";

        [StructLayout(LayoutKind.Sequential)]
        public struct SCARD_IO_REQUEST
        {
            public int dwProtocol;
            public int cbPciLength;
        }

        public struct SCARD_READERSTATE
        {
            public string RdrName;
            public int UserData;
            public int RdrCurrState;
            public int RdrEventState;
            public int ATRLength;
            public byte[] ATRValue;
        }

        /// <summary>Card kinds, numbered as the ACS card type selection names them</summary>
        public enum CardKind { SLE4432 = 0x11, SLE4442 = 0x12, GemClubMemo = 0x13 }

        /// <summary>Memory card: 256 bytes (GemClub-Memo: 64 words of 4 bytes)</summary>
        public class MemoryCard
        {
            public const int CscWord = 0x3B;    // GemClub-Memo: word holding the secret code

            public readonly CardKind Kind;
            public readonly byte[] Memory = new byte[256];
            public uint Protection = 0xFFFFFFF0;  // bit i at 0: byte i (0..31) can no longer change
            public byte[] Code = { 0xFF, 0xFF, 0xFF };
            public int ErrorCounter;              // SLE4442: bits 111 -> 011 -> 001 -> 000; GemClub: tries left
            public bool Unlocked;

            public MemoryCard(CardKind kind)
            {
                Kind = kind;
                if (kind == CardKind.GemClubMemo)
                {
                    for (int i = 0; i < 4; i++) { Memory[CscWord * 4 + i] = 0xFF; }
                    ErrorCounter = 3;
                    return;
                }
                for (int i = 0; i < Memory.Length; i++) { Memory[i] = 0xFF; }
                new byte[] { 0xA2, 0x13, 0x10, 0x91 }.CopyTo(Memory, 0);   // ATR header, protected
                ErrorCounter = 7;
                Unlocked = kind == CardKind.SLE4432;    // no secret code on the SLE4432
            }

            public int Verify(byte[] code)
            {
                if (Kind == CardKind.SLE4432) { return SCARD_S_SUCCESS; }
                if (ErrorCounter == 0) { return SCARD_W_CHV_BLOCKED; }
                ErrorCounter >>= 1;
                Unlocked = code[0] == Code[0] && code[1] == Code[1] && code[2] == Code[2];
                if (!Unlocked) { return SCARD_W_WRONG_CHV; }
                ErrorCounter = 7;
                return SCARD_S_SUCCESS;
            }

            public int Update(int start, byte[] data, int offset, int length)
            {
                if (start < 0 || length < 0 || start + length > Memory.Length) { return SCARD_E_INVALID_PARAMETER; }
                if (!Unlocked) { return SCARD_W_SECURITY_VIOLATION; }
                for (int i = 0; i < length; i++)
                {
                    int addr = start + i;
                    if (addr >= 32 || (Protection & (1u << addr)) != 0) { Memory[addr] = data[offset + i]; }
                }
                return SCARD_S_SUCCESS;
            }

            public int Read(int start, byte[] data, int length)
            {
                if (start < 0 || length < 0 || start + length > Memory.Length) { return SCARD_E_INVALID_PARAMETER; }
                if (data.Length < length) { return SCARD_E_INSUFFICIENT_BUFFER; }
                Array.Copy(Memory, start, data, 0, length);
                return SCARD_S_SUCCESS;
            }

            /// <summary>Answers a command APDU with its data followed by SW1 SW2</summary>
            public byte[] Apdu(byte[] cmd)
            {
                if (cmd.Length < 5) { return Sw(0x67, 0x00); }
                byte ins = cmd[1], p2 = cmd[3], lc = cmd[4];
                if (cmd[0] == 0xFF && Kind != CardKind.GemClubMemo)
                {
                    switch (ins)
                    {
                        case 0xB0:  // READ: data, the 4 protection bytes, SW
                            byte[] rd = new byte[lc + 6];
                            if (Read(p2, rd, lc) != SCARD_S_SUCCESS) { return Sw(0x6A, 0x82); }
                            BitConverter.GetBytes(Protection).CopyTo(rd, lc);
                            rd[lc + 4] = 0x90;
                            return rd;
                        case 0xD0:  // UPDATE
                            int rc = Update(p2, cmd, 5, lc);
                            return rc == SCARD_S_SUCCESS ? Sw(0x90, 0x00) : (rc == SCARD_W_SECURITY_VIOLATION ? Sw(0x69, 0x82) : Sw(0x6A, 0x82));
                        case 0x20:  // SUBMIT CODE: the security memory as it reads after the try
                            if (Kind != CardKind.SLE4442) { break; }
                            Verify(new byte[] { cmd[5], cmd[6], cmd[7] });
                            return new byte[] { (byte)ErrorCounter, Unlocked ? Code[0] : (byte)0, Unlocked ? Code[1] : (byte)0, Unlocked ? Code[2] : (byte)0, 0x90, 0x00 };
                        case 0xD2:  // CHANGE CODE
                            if (Kind != CardKind.SLE4442) { break; }
                            if (!Unlocked) { return Sw(0x69, 0x82); }
                            Code = new byte[] { cmd[5], cmd[6], cmd[7] };
                            return Sw(0x90, 0x00);
                    }
                    return Sw(0x6D, 0x00);
                }
                if ((cmd[0] == 0x80 || cmd[0] == 0x00) && Kind == CardKind.GemClubMemo)
                {
                    if (p2 >= 64) { return Sw(0x6A, 0x82); }
                    switch (ins)
                    {
                        case 0x20:  // VERIFY the secret code
                            if (p2 != CscWord) { return Sw(0x6A, 0x86); }
                            if (ErrorCounter == 0) { return Sw(0x69, 0x83); }
                            Unlocked = true;
                            for (int i = 0; i < 4; i++) { Unlocked &= cmd[5 + i] == Memory[CscWord * 4 + i]; }
                            ErrorCounter = Unlocked ? 3 : ErrorCounter - 1;
                            return Unlocked ? Sw(0x90, 0x00) : Sw(0x63, (byte)(0xC0 + ErrorCounter));
                        case 0xBE:  // READ WORD
                            if (p2 == CscWord) { return Sw(0x69, 0x82); }
                            byte[] word = new byte[6];
                            Array.Copy(Memory, p2 * 4, word, 0, 4);
                            word[4] = 0x90;
                            return word;
                        case 0xDE:  // WRITE WORD
                            if (!Unlocked) { return Sw(0x69, 0x82); }
                            Array.Copy(cmd, 5, Memory, p2 * 4, 4);
                            return Sw(0x90, 0x00);
                    }
                    return Sw(0x6D, 0x00);
                }
                return Sw(0x6E, 0x00);
            }

            private static byte[] Sw(byte sw1, byte sw2)
            {
                return new byte[] { sw1, sw2 };
            }
        }

        /// <summary>Card in the reader, null when the reader is empty</summary>
        public static MemoryCard Card = SeedCard();

        private static int _nextHandle = 0x1000;
        private static readonly List<int> _contexts = new List<int>();
        private static readonly Dictionary<int, MemoryCard> _connections = new Dictionary<int, MemoryCard>();

        private static MemoryCard SeedCard()
        {
            string kind = Environment.GetEnvironmentVariable("MODWINSCARD_CARD");
            if (string.IsNullOrEmpty(kind)) { return new MemoryCard(CardKind.SLE4442); }
            if (kind.Equals("none", StringComparison.OrdinalIgnoreCase)) { return null; }
            return new MemoryCard((CardKind)Enum.Parse(typeof(CardKind), kind, true));
        }

        private static int Connected(int hCard, out MemoryCard card)
        {
            if (!_connections.TryGetValue(hCard, out card)) { return SCARD_E_INVALID_HANDLE; }
            return card == Card ? SCARD_S_SUCCESS : SCARD_W_REMOVED_CARD;
        }

        private static int Connected(int hCard, CardKind kind, out MemoryCard card)
        {
            int rc = Connected(hCard, out card);
            if (rc == SCARD_S_SUCCESS && card.Kind != kind) { rc = SCARD_W_UNRESPONSIVE_CARD; }
            return rc;
        }

        #region winscard.dll

        public static int SCardEstablishContext(int dwScope, int pvReserved1, int pvReserved2, ref int phContext)
        {
            phContext = ++_nextHandle;
            _contexts.Add(phContext);
            return SCARD_S_SUCCESS;
        }

        public static int SCardReleaseContext(int hContext)
        {
            return _contexts.Remove(hContext) ? SCARD_S_SUCCESS : SCARD_E_INVALID_HANDLE;
        }

        /// <summary>Wide variant: the reader names as a UTF-16 multi-string, lengths in characters</summary>
        public static int SCardListReaders(int hContext, byte[] mszGroups, byte[] mszReaders, ref int pcchReaders)
        {
            if (!_contexts.Contains(hContext)) { return SCARD_E_INVALID_HANDLE; }
            byte[] names = Encoding.Unicode.GetBytes(ReaderName + "\0\0");
            int cch = names.Length / 2;
            if (mszReaders != null && pcchReaders < cch) { return SCARD_E_INSUFFICIENT_BUFFER; }
            if (mszReaders != null) { names.CopyTo(mszReaders, 0); }
            pcchReaders = cch;
            return SCARD_S_SUCCESS;
        }

        public static int SCardConnect(int hContext, string szReader, int dwShareMode, int dwPrefProtocol, ref int phCard, ref int ActiveProtocol)
        {
            if (!_contexts.Contains(hContext)) { return SCARD_E_INVALID_HANDLE; }
            if (!string.Equals(szReader, ReaderName, StringComparison.OrdinalIgnoreCase)) { return SCARD_E_UNKNOWN_READER; }
            if (Card == null) { return SCARD_E_NO_SMARTCARD; }
            phCard = ++_nextHandle;
            ActiveProtocol = 1;
            _connections[phCard] = Card;
            return SCARD_S_SUCCESS;
        }

        public static int SCardDisconnect(int hCard, int Disposition)
        {
            MemoryCard card;
            if (!_connections.TryGetValue(hCard, out card)) { return SCARD_E_INVALID_HANDLE; }
            _connections.Remove(hCard);
            if (Disposition != 0 && card.Kind != CardKind.SLE4432) { card.Unlocked = false; }
            return SCARD_S_SUCCESS;
        }

        /// <summary>Only the ACS card type selection (IOCTL_SMARTCARD_SET_CARD_TYPE)</summary>
        public static int SCardControl(int hCard, int dwControlCode, ref byte SendBuff, int SendBuffLen, ref byte RecvBuff, int RecvBuffLen, ref int pcbBytesReturned)
        {
            MemoryCard card;
            int rc = Connected(hCard, out card);
            if (rc != SCARD_S_SUCCESS) { return rc; }
            if (dwControlCode != IOCTL_SMARTCARD_SET_CARD_TYPE || SendBuffLen < 1) { return SCARD_E_UNSUPPORTED_FEATURE; }
            pcbBytesReturned = 0;
            return SendBuff == (byte)card.Kind ? SCARD_S_SUCCESS : SCARD_W_UNRESPONSIVE_CARD;
        }

        public static unsafe int SCardTransmit(int hCard, ref SCARD_IO_REQUEST pioSendRequest, ref byte SendBuff, int SendBuffLen, ref SCARD_IO_REQUEST pioRecvRequest, ref byte RecvBuff, ref int RecvBuffLen)
        {
            MemoryCard card;
            int rc = Connected(hCard, out card);
            if (rc != SCARD_S_SUCCESS) { return rc; }
            byte[] cmd = new byte[SendBuffLen];
            fixed (byte* p = &SendBuff) { Marshal.Copy((IntPtr)p, cmd, 0, SendBuffLen); }
            byte[] resp = card.Apdu(cmd);
            if (resp.Length > RecvBuffLen) { return SCARD_E_INSUFFICIENT_BUFFER; }
            fixed (byte* p = &RecvBuff) { Marshal.Copy(resp, 0, (IntPtr)p, resp.Length); }
            RecvBuffLen = resp.Length;
            return SCARD_S_SUCCESS;
        }

        /// <summary>Answers at once: SCARD_E_TIMEOUT when no reader differs from the state the caller knows</summary>
        public static int SCardGetStatusChange(int hContext, int dwTimeout, SCARD_READERSTATE[] rgReaderStates, int cReaders)
        {
            if (!_contexts.Contains(hContext)) { return SCARD_E_INVALID_HANDLE; }
            bool changed = false;
            for (int i = 0; i < cReaders; i++)
            {
                if (!string.Equals(rgReaderStates[i].RdrName, ReaderName, StringComparison.OrdinalIgnoreCase)) { return SCARD_E_UNKNOWN_READER; }
                int state = Card != null ? SCARD_STATE_PRESENT : SCARD_STATE_EMPTY;
                bool differs = state != (rgReaderStates[i].RdrCurrState & (SCARD_STATE_PRESENT | SCARD_STATE_EMPTY));
                rgReaderStates[i].RdrEventState = state | (differs ? SCARD_STATE_CHANGED : 0);
                changed |= differs;
            }
            return changed ? SCARD_S_SUCCESS : SCARD_E_TIMEOUT;
        }

        #endregion

        #region EZ100 memory-card DLL

        public static int SLE4442_Compare_Verification_Data(int hCard, byte b1, byte b2, byte b3)
        {
            MemoryCard card;
            int rc = Connected(hCard, CardKind.SLE4442, out card);
            return rc != SCARD_S_SUCCESS ? rc : card.Verify(new byte[] { b1, b2, b3 });
        }

        public static int SLE4442_Update_Main_MemoryA(int hCard, byte[] data, int start, int length)
        {
            MemoryCard card;
            int rc = Connected(hCard, CardKind.SLE4442, out card);
            return rc != SCARD_S_SUCCESS ? rc : card.Update(start, data, 0, length);
        }

        public static int SLE4442_Read_Main_Memory(int hCard, byte[] data, int start, ref int length)
        {
            MemoryCard card;
            int rc = Connected(hCard, CardKind.SLE4442, out card);
            return rc != SCARD_S_SUCCESS ? rc : card.Read(start, data, length);
        }

        public static int SLE4432_Compare_Verification_Data(int hCard, byte b1, byte b2, byte b3)
        {
            MemoryCard card;
            int rc = Connected(hCard, CardKind.SLE4432, out card);
            return rc != SCARD_S_SUCCESS ? rc : card.Verify(new byte[] { b1, b2, b3 });
        }

        public static int SLE4432_Update_Main_MemoryA(int hCard, byte[] data, int start, int length)
        {
            MemoryCard card;
            int rc = Connected(hCard, CardKind.SLE4432, out card);
            return rc != SCARD_S_SUCCESS ? rc : card.Update(start, data, 0, length);
        }

        public static int SLE4432_Read_Main_Memory(int hCard, byte[] data, int start, ref int length)
        {
            MemoryCard card;
            int rc = Connected(hCard, CardKind.SLE4432, out card);
            return rc != SCARD_S_SUCCESS ? rc : card.Read(start, data, length);
        }

        #endregion
    }
}
