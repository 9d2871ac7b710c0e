/*
 * Drives memory chip cards through the WinSCard functions wrapped by ModWinsCard, for two reader
 * kinds (ACS and EZ100). Initialize establishes a context and fills the reader list. Connect then
 * picks a reader and card type, configures ACS readers and reconnects with a reset. PIN, read and
 * write calls branch on reader type and card type. They either build an APDU in the shared send
 * buffer and pass it to SendAPDU, or call vendor SLE functions with the card handle. Every command
 * shares one response code, one pair of buffers and their lengths. Public methods throw when a
 * step's response Type is not Info, and Disconnect resets the card and releases the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;


namespace ChipCardReader
{
    /// <summary>
    /// One instance holds a single context, a single card handle and one pair of send/receive
    /// buffers with their lengths. Each command overwrites that state, so commands on an instance
    /// run one after another, and the order Initialize, Connect, commands, Disconnect is what fills
    /// that state.
    /// </summary>
    public class ChipCardRd
    {

        #region Constructor

            /// <summary>
            /// Costruttore della libreria
            /// </summary>
            public ChipCardRd()
            {
            }

            /// <summary>
            /// Runs on the finalizer thread. Release swallows any exception from the native call,
            /// so the finalizer itself does not throw. The reader list is then emptied and a full
            /// collection is forced.
            /// </summary>
            ~ChipCardRd()
            {
                Release();
                _CardReadersList.Clear();
                System.GC.Collect();
            }

        #endregion

        #region Initialize

            /// <summary>
            /// Inizializza il lettore di smartcard
            /// </summary>
            public void Initialize()
            {
                // Besides creating the context, this call fills CardReadersList, which Connect and
                // IsCardPresent index into.
                Utils.CommandResponse cresponse = this.EstablishContext();
                // Only a response of Type Info passes. Any other Type becomes an exception
                // carrying the native code and the step's message.
                if (cresponse.Type != Utils.CommandResponseType.Info)
                {
                    throw new Exception("Errore durante l''inizializzazione del lettore. " + cresponse.Code + ": " + cresponse.Message);
                }
                 
                    
            }

            /// <summary>
            /// Rilascia il contesto ottenuto dall'inizializzazione
            /// </summary>
            public void Release()
            {
                // Release is also reached from the finalizer, including when Initialize never ran
                // and _iContext is still 0, so any exception from the native call is discarded.
                try
                {
                    // Release the context 
                    ModWinsCard.SCardReleaseContext(_iContext);
                }
                catch
                {
                }
            }

            /// <summary>
            /// Recupera il contesto dall'inizializzazione del lettore
            /// </summary>
            private Utils.CommandResponse EstablishContext()
            {
                // Establish the Context
                _iResponseCode = ModWinsCard.SCardEstablishContext(0, 0, 0, ref _iContext);
                // On failure the reader list is not queried, so CardReadersList keeps whatever it
                // held before.
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "SCardEstablishContext Fail");
                }

                // Recupero l'elenco dei lettori
                _iBufferLen = _Buffer.Length / 2;
                // The length passed in counts characters, not bytes: 262 bytes / 2 = 131 UTF-16
                // characters. It is passed by ref, so the native call can update it.
                _iResponseCode = ModWinsCard.SCardListReaders(_iContext, null, _Buffer, ref _iBufferLen);
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "SCardListReaders Fail");
                }

                // The response is built before parsing, so its Type and message do not depend on
                // how many readers the buffer holds.
                Utils.CommandResponse cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Initialization completed");
                // Names are appended to the existing list, which is not cleared here.
                ParseReaderList(ref _CardReadersList, _Buffer);

                return cresponse;
            }

            /// <summary>
            /// Converte il buffer con i lettori in un elenco comprensibile
            /// </summary>
            /// <param name="cardreaderlist"></param>
            /// <param name="buffer"></param>
            private void ParseReaderList(ref List<string> cardreaderlist, byte[] buffer)
            {
                // The reader list arrives as zero-separated names. The buffer is re-encoded from
                // UTF-16 to UTF-8 so each ASCII character occupies one byte, then scanned byte by
                // byte.
                string readerName = "";

                // Trasforma il buffer in un byte[] a carattere
                buffer = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8, buffer, 0, buffer.Length);

                // Scorri l'array e recupera i lettori
                for (int i = 0; i < buffer.Length; i++)
                {
                    // A zero byte ends a name. Runs of zeros, such as the list's closing
                    // terminator or the unused tail of the buffer, give empty names, which are
                    // skipped. For example, "A\0B\0\0\0" yields ["A", "B"].
                    if (buffer[i] == 0)
                    {
                        if (readerName != "")
                        {
                            cardreaderlist.Add(readerName);
                        }

                        readerName = "";
                    }
                    else
                    {
                        // Each byte is turned into one char by a plain cast, so a name is built
                        // one byte at a time.
                        readerName += ((char)buffer[i]).ToString();
                    }
                }
            }

        #endregion

        #region Connect

            /// <summary>
            /// Connessione al lettore
            /// </summary>
            /// <param name="cardreader">Nome del lettore di smartcard da utilizzare</param>
            public void Connect(ChipCardReaderType type, Utils.SmartCardType cardtype, string cardreader)
            {
                // Both this index and the one below throw ArgumentOutOfRangeException when the
                // list is empty, so Initialize must have found at least one reader.
                if (cardreader == "") { cardreader = CardReadersList[0]; }

                // The name is matched case-insensitively using the current culture. A name not in
                // the list silently falls back to the first reader instead of failing.
                if (!CardReadersList.Contains(cardreader, StringComparer.CurrentCultureIgnoreCase))
                {
                    cardreader = CardReadersList[0];
                }
                // Reader type and card type are stored before connecting, because ConnectCard and
                // every later read, write and PIN call branch on them. They stay stored even if
                // the connection fails.
                this._CardReadertype = type;
                this._Cardtype = cardtype;

                // Like Initialize, any result whose Type is not Info raises an exception.
                Utils.CommandResponse cresponse = ConnectCard(cardreader, cardtype);
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la connessione alla card. " + cresponse.Code + ": " + cresponse.Message); }
            }

            /// <summary>
            /// Connessione alla card
            /// </summary>
            /// <param name="cardreader">Nome del lettore di smartcard da utilizzare</param>
            /// <returns>restituisce un oggetto CommandResponse</returns>
            private Utils.CommandResponse ConnectCard(string cardreader, Utils.SmartCardType cardtype)
            {
                // Refuses a second connection while the flag is set. Disconnect is the only code
                // here that clears it again through ConnectionActive.
                if (_bConnectionActive) { return new Utils.CommandResponse(Utils.CommandResponseType.Error, 0, "Connection already active"); }

                // Connect to a smart card in the reader
                _iResponseCode = ModWinsCard.SCardConnect(_iContext, cardreader, 2, 3, ref _ulCard, ref _dwActProtocol);
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    _bConnectionActive = false;
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "SCardConnect Fail");
                }

                // Se è un lettore ACS, serve un passaggio aggiuntivo
                ClearBuffers();
                // This is the receive capacity for the SCardControl call below; _dwBytesRet
                // receives how much was actually returned.
                _dwRecLen = 262;
                // Only ACS readers get the extra control step. EZ100 readers go straight to the
                // reset-and-reconnect sequence below.
                switch (CardReadertype)
                {
                    case ChipCardReaderType.ACS:
                        _dwSendLen = 4;
                        // Only the first of the four input bytes is set, from the card type. A
                        // card type outside these three cases leaves it at zero, because
                        // ClearBuffers has just allocated a zero-filled array.
                        switch (cardtype)
                        {
                            case Utils.SmartCardType.SLE_4432:
                                _bSendBuffer[0] = 0x11; 
                            break;

                            case Utils.SmartCardType.SLE_4442_5542:
                                _bSendBuffer[0] = 0x12; 
                            break;

                            case Utils.SmartCardType.GEMCLUB_MEMO:
                                _bSendBuffer[0] = 0x13; 
                            break;
                        }
                        // The control code and the 4-byte input are passed as given. A failure
                        // here leaves the card handle from the first SCardConnect open and the
                        // connection flag false.
                        _iResponseCode = ModWinsCard.SCardControl(_ulCard, 3219504, ref _bSendBuffer[0], _dwSendLen, ref _bRecBuffer[0], _dwRecLen, ref _dwBytesRet);
                        if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                        {
                            _bConnectionActive = false;
                            return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "SCardControl Fail");
                        }
                        break;
                }

                // Riconnessione per rendere effettiva la selezione del tipo di memoria
                _iResponseCode = ModWinsCard.SCardDisconnect(_ulCard, ModWinsCard.SCARD_RESET_CARD);
                // Disconnecting with a card reset and connecting again is what makes the
                // memory-type selection take effect. Both readers go through it, and both steps
                // must succeed.
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    _bConnectionActive = false;
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }

                // Same reader, share mode and protocols as the first connect. The new handle and
                // the negotiated protocol overwrite _ulCard and _dwActProtocol, which SendAPDU
                // relies on.
                _iResponseCode = ModWinsCard.SCardConnect(_iContext, cardreader, 2, 3, ref _ulCard, ref _dwActProtocol);
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    _bConnectionActive = false;
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "SCardConnect Fail");
                }

                // The flag is set only after every step has succeeded. Each failure path above
                // leaves it false.
                _bConnectionActive = true;
                return new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Successful connection to " + cardreader);
            }

            /// <summary>
            /// Pulisce i buffer di invio/ricezione
            /// </summary>
            private void ClearBuffers()
            {
                // Fresh zero-filled 262-byte arrays are created before each command. Bytes left
                // from an earlier command therefore cannot leak into header or data positions the
                // new command does not set.
                _bRecBuffer = null;
                _bSendBuffer = null;
                _bSendBuffer = new byte[262];
                _bRecBuffer = new byte[262];
            }

            /// <summary>
            /// Invia il comando APDU alla card
            /// </summary>
            private void SendAPDU()
            {
                // The protocol from the last SCardConnect is copied into the request before each
                // call. The same structure is passed as both send and receive protocol
                // information.
                _ioRequest.dwProtocol = _dwActProtocol;
                // _dwRecLen goes by ref: on entry it is the receive capacity the caller chose, and
                // on return it holds the number of bytes received. GetResponseData depends on that
                // returned count. Callers must check _iResponseCode, because this method reports
                // nothing else.
                _ioRequest.cbPciLength = Marshal.SizeOf(typeof(ModWinsCard.SCARD_IO_REQUEST));

                // Send Select APDU
                _iResponseCode = ModWinsCard.SCardTransmit(_ulCard, ref _ioRequest, ref _bSendBuffer[0], _dwSendLen, ref _ioRequest, ref _bRecBuffer[0], ref _dwRecLen);
            }

        #endregion

        #region PIN

            /// <summary>
            /// Invia il codice PIN per verifica
            /// </summary>
            /// <param name="PIN">PIN Assegnato alla card</param>
            public void VerifyPIN(byte[] PIN)
            {
                // ACS readers verify with an APDU and EZ100 readers with the vendor SLE functions.
                // Either way, a result not of Type Info throws.
                switch (CardReadertype)
                {
                    case ChipCardReaderType.ACS:
                        Utils.CommandResponse cresponse = SubmitCodeACS(PIN);
                        if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante l''autenticazione. " + cresponse.Code + ": " + cresponse.Message); }
                        break;
                    case ChipCardReaderType.EZ100:
                        Utils.CommandResponse cresponse1 = SubmitCodeEZ100(PIN);
                        if (cresponse1.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante l''autenticazione. " + cresponse1.Code + ": " + cresponse1.Message); }
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Invia il codice PIN per verifica GEMCLUB MEMO
            /// </summary>
            /// <param name="PIN">PIN Assegnato alla card</param>
            public void VerifyPINGemClubMemo(byte[] PIN)
            {
                // The value 59 is passed as P2 (buffer byte 3) of the verify APDU built by
                // SubmitCodeGemClubMemo.
                Utils.CommandResponse cresponse = SubmitCodeGemClubMemo(59, PIN);
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante l''autenticazione. " + cresponse.Code + ": " + cresponse.Message); }
            }

            /// <summary>
            /// Invia il codice PIN per verifica
            /// </summary>
            /// <param name="Code">PIN Assegnato alla card</param>
            /// <returns>restituisce un oggetto CommandResponse</returns>
            private Utils.CommandResponse SubmitCodeACS(byte[] Code)
            {
                int index = 0;

                // Preparo il buffer di invio
                ClearBuffers();
                // Bytes 0–4 form the APDU header, with byte 4 giving the data length, here fixed
                // at 3.
                _bSendBuffer[0] = 0xFF;
                _bSendBuffer[1] = 0x20;
                _bSendBuffer[2] = 0x00;
                _bSendBuffer[3] = 0x00;
                _bSendBuffer[4] = 0x03;

                // All bytes of Code are placed from offset 5. Because the length byte stays 3,
                // only the first three are sent: a 4-byte Code is written to offset 8 but not
                // transmitted.
                for (index = 0; index < Code.Length; index++)
                {
                    _bSendBuffer[index + 5] = Code[index];
                }

                // 5 header bytes + 3 data bytes = 8 bytes sent.
                _dwSendLen = 5 + _bSendBuffer[4];
                // Room for 6 response bytes. After SendAPDU this holds the count actually
                // received, which decides where GetResponseData finds the status word.
                _dwRecLen = 6;

                // Invio il comando
                SendAPDU();
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }

                // Recupero e verifico la RESPONSE
                byte[] bSW = GetResponseData(Utils.ResponseDataType.SW);
                Utils.CommandResponse cresponse;
                // The parses yield 0x90 and 0x00, so the status must be 90 00 exactly before the
                // further checks run.
                if (bSW[0] ==uint.Parse("90", System.Globalization.NumberStyles.HexNumber) && bSW[1] == uint.Parse("00", System.Globalization.NumberStyles.HexNumber))
                {
                    byte[] ErrCnt = GetResponseData(Utils.ResponseDataType.ErrCnt);
                    // Byte 0 of the response must be exactly 0x07. Any other value is reported
                    // with that byte rendered as text in the message.
                    if (ErrCnt[0] == uint.Parse("07", System.Globalization.NumberStyles.HexNumber))
                    {
                        // Bytes 1–3 of the response are compared with Code. Since CompareBytes
                        // checks lengths first, only a 3-byte Code can ever match.
                        byte[] CheckPIN = GetResponseData(Utils.ResponseDataType.CheckPIN);
                        if (CompareBytes(CheckPIN, Code))
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Submit Code successful");
                        }
                        else
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] PIN");
                        }
                    }
                    else
                    {
                        cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] ERRCNT: " + System.Text.Encoding.Default.GetString(ErrCnt, 0, ErrCnt.Length));
                    }
                }
                else
                {
                    cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] SW: " + System.Text.Encoding.Default.GetString(bSW, 0, bSW.Length));
                }

                return cresponse;
            }

            /// <summary>
            /// Header byte 3 carries cscMode, and the data length is fixed at 4. Code must hold at
            /// least four bytes, otherwise the copies below throw IndexOutOfRangeException. Any
            /// bytes past the fourth are ignored.
            /// </summary>
            private Utils.CommandResponse SubmitCodeGemClubMemo(byte cscMode, byte[] Code)
            {
                // Preparo il buffer di invio
                ClearBuffers();
                _bSendBuffer[0] = 0x00;
                _bSendBuffer[1] = 0x20;
                _bSendBuffer[2] = 0x00;
                _bSendBuffer[3] = cscMode;
                _bSendBuffer[4] = (byte)0x04;

                _bSendBuffer[5] = Code[0];
                _bSendBuffer[6] = Code[1];
                _bSendBuffer[7] = Code[2];
                _bSendBuffer[8] = Code[3];

                // 5 header bytes + 4 data bytes = 9 bytes sent.
                _dwSendLen = 9;
                _dwRecLen = 6;

                // Invio il comando
                SendAPDU();
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }

                // Recupero e verifico la RESPONSE
                byte[] bSW = GetResponseData(Utils.ResponseDataType.SW);
                Utils.CommandResponse cresponse;
                // Success depends on the status word alone. No further bytes of the response are
                // checked here.
                if (bSW[0] == 0x90 && bSW[1] == 0x00)
                {
                    cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Submit Code successful");
                }
                else
                {
                    cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] SW: " + System.Text.Encoding.Default.GetString(bSW, 0, bSW.Length));
                }

                return cresponse;
            }

            /// <summary>
            /// Invia il codice PIN per verifica
            /// </summary>
            /// <param name="PIN">PIN Assegnato alla card</param>
            /// <returns>restituisce un oggetto CommandResponse</returns>
            private Utils.CommandResponse SubmitCodeEZ100(byte[] PIN)
            {
                // The vendor functions take only the first three PIN bytes, so PIN needs at least
                // three. GEMCLUB_MEMO and any other type fall to the default branch and return an
                // error.
                Utils.CommandResponse cresponse = null;
                switch (Cardtype)
                {
                    case Utils.SmartCardType.SLE_4442_5542:
                        _iResponseCode = ModWinsCard.SLE4442_Compare_Verification_Data(_ulCard, PIN[0], PIN[1], PIN[2]);
                        if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                        }
                        else
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode);
                        }
                        break;
                    case Utils.SmartCardType.SLE_4432:
                        _iResponseCode = ModWinsCard.SLE4432_Compare_Verification_Data(_ulCard, PIN[0], PIN[1], PIN[2]);
                        if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                        }
                        else
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode);
                        }
                        break;
                    default:
                        cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, 0, "Tipo carta non riconosciuto.");
                        break;
                }
                return cresponse;
            }

        #endregion


        #region Lettura e Scrittura

            /// <summary>
            /// Copia da un byte[] all'altro
            /// </summary>
            /// <param name="bIn">Array da cui tirare fuori i dati</param>
            /// <param name="bResult">Array di output</param>
            /// <param name="from">Posizione da cui iniziare a copiare</param>
            /// <param name="length">Lunghezza da recuperare dall'array</param>
            /// <param name="start">Punto da cui iniziare a contare</param>
            private void CopyBytes(byte[] bIn, ref byte[] bResult, int from, int length, int start)
            {
                // length becomes an end index. For example, with from=1, length=3, start=0, length
                // becomes 4, and bIn[1], bIn[2], bIn[3] go to bResult[0], bResult[1], bResult[2].
                // bResult is always filled from index 0.
                length += from;
                int j = 0;
                for (; from < length; from++)
                {
                    bResult[j] = bIn[start + from];
                    j++;
                }
            }

            /// <summary>
            /// Legge la risposta
            /// </summary>
            /// <param name="dataType">Tipo di dato da leggere dal recdata</param>
            private byte[] GetResponseData(Utils.ResponseDataType dataType)
            {
                // Works on the first _dwRecLen bytes of the receive buffer. After SendAPDU that is
                // the number of bytes actually received, so each slice below is measured from the
                // real response length, not from the capacity requested.
                int j = 0;
                byte[] bResponse = new byte[_dwRecLen];
                byte[] data = null;

                // Recupero la risposta
                for (; j < _dwRecLen; j++)
                {
                    bResponse[j] = _bRecBuffer[j];
                }

                // Decido cosa restituire
                switch (dataType)
                {
                    // The last two received bytes: with 6 bytes received, bytes 4 and 5.
                    case Utils.ResponseDataType.SW:
                        data = new byte[2];
                        CopyBytes(bResponse, ref data, _dwRecLen - 2, 2, 0);
                        break;
                    // Everything except the last six received bytes. For example, 16 received
                    // bytes give a 10-byte array. Fewer than six received bytes would give a
                    // negative array size and throw.
                    case Utils.ResponseDataType.ReadResponse:
                        data = new byte[_dwRecLen - 6];
                        CopyBytes(bResponse, ref data, 0, _dwRecLen - 6, 0);
                        break;
                    // Bytes 1–3, the three bytes SubmitCodeACS compares with the PIN.
                    case Utils.ResponseDataType.CheckPIN:
                        data = new byte[3];
                        CopyBytes(bResponse, ref data, 1, 3, 0);
                        break;
                    // The first received byte only.
                    case Utils.ResponseDataType.ErrCnt:
                        data = new byte[1];
                        CopyBytes(bResponse, ref data, 0, 1, 0);
                        break;
                    // Four bytes starting six bytes before the end: with 10 received bytes, bytes
                    // 4–7.
                    case Utils.ResponseDataType.ProtMemory:
                        data = new byte[4];
                        CopyBytes(bResponse, ref data, _dwRecLen - 6, 4, 0);
                        break;
                }

                // A dataType with no case above returns null.
                return data;
            }

            /// <summary>
            /// Confronta i due array di byte
            /// </summary>
            /// <param name="b1"></param>
            /// <param name="b2"></param>
            /// <returns>true / false</returns>
            private bool CompareBytes(byte[] b1, byte[] b2)
            {
                // Arrays of different lengths are unequal, whatever their contents. Two empty
                // arrays compare equal.
                if (b1.Length != b2.Length)
                {
                    return false;
                }

                for (int i = 0; i < b1.Length; i++)
                {
                    if (b1[i] != b2[i])
                    {
                        return false;
                    }
                }

                return true;
            }

        #endregion

        #region I/O String/int

            /// <summary>
            /// Sent as an APDU regardless of reader type. A result not of Type Info throws.
            /// </summary>
            public void ChangePIN(byte[] NewPIN)
            {
                Utils.CommandResponse cresponse = ChangeCode(NewPIN);
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la modifica del PIN. " + cresponse.Code + ": " + cresponse.Message); }
            }

            private Utils.CommandResponse ChangeCode(byte[] NewCode)
            {
                int index = 0;
                byte[] bSW = null;

                // Preparo il buffer di invio
                ClearBuffers();
                // Header with data length 3. As in SubmitCodeACS, all NewCode bytes are copied but
                // only the first three are sent (5 + 3 = 8 bytes).
                _bSendBuffer[0] = 0xFF;
                _bSendBuffer[1] = 0xD2;
                _bSendBuffer[2] = 0x00;
                _bSendBuffer[3] = 0x01;
                _bSendBuffer[4] = 0x03;

                for (index = 0; index < NewCode.Length; index++)
                {
                    _bSendBuffer[index + 5] = NewCode[index];
                }

                _dwSendLen = 5 + _bSendBuffer[4];
                // With capacity 2, a 2-byte reply makes the status word bytes 0 and 1 of the
                // receive buffer.
                _dwRecLen = 2;

                // Invio il comando
                SendAPDU();
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }
                // Recupero e verifico la RESPONSE
                bSW = GetResponseData(Utils.ResponseDataType.SW);
                if (bSW[0] == 0x90 && bSW[1] == 0x00)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Change Code successful");
                }
                else
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] SW:" + System.Text.Encoding.Default.GetString(bSW, 0, bSW.Length));
                }
            }

            public void WriteString(int Start, int Length, string Data)
            {
                // Data is cut to Length characters first, so a string shorter than Length throws
                // ArgumentOutOfRangeException. The characters are then encoded with the system
                // default code page.
                Utils.CommandResponse cresponse = WriteBytes(Start, Length, System.Text.Encoding.Default.GetBytes(Data.Substring(0, Length)));
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la scrittura. " + cresponse.Code + ": " + cresponse.Message); }
            }

            private Utils.CommandResponse WriteBytes(int Start, int Length, byte[] Data)
            {
                Utils.CommandResponse cresponse = null;

                // Dispatch mirrors ReadBytes: ACS goes through APDUs, EZ100 through vendor calls,
                // except GEMCLUB_MEMO cards, which use 4-byte word APDUs.
                switch (CardReadertype)
                {
                    case ChipCardReaderType.ACS:
                        cresponse = WriteBytesACS(Start, Length, Data);
                        break;
                    case ChipCardReaderType.EZ100:
                        // For GEMCLUB_MEMO, Length is not used; the data array itself must be
                        // exactly four bytes.
                        if (Cardtype == Utils.SmartCardType.GEMCLUB_MEMO)
                        {
                            cresponse = WriteWordGemClubMemo(Start, Data);
                        }
                        else
                        {
                            cresponse = WriteBytesEZ100(Start, Length, Data);
                        }
                        break;
                    default:
                        cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, 0, "Tipo di lettore non riconosciuto.");
                        break;
                }

                return cresponse;
            }

            private Utils.CommandResponse WriteBytesEZ100(int Start, int Length, byte[] Data)
            {
                Utils.CommandResponse cresponse = null;
                switch (Cardtype)
                {
                    case Utils.SmartCardType.SLE_4442_5542:
                        // Data, start address and length go straight to the vendor function. The
                        // card handle comes from Connect.
                        _iResponseCode = ModWinsCard.SLE4442_Update_Main_MemoryA(_ulCard, Data, Start, Length);
                        if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                        }
                        else
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode);
                        }
                        break;
                    case Utils.SmartCardType.SLE_4432:
                        _iResponseCode = ModWinsCard.SLE4432_Update_Main_MemoryA(_ulCard, Data, Start, Length);
                        if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                        }
                        else
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode);
                        }
                        break;
                    default:
                        cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, 0, "Tipo di carta non riconosciuto.");
                        break;
                }
                return cresponse;
            }

            private Utils.CommandResponse WriteBytesACS(int Start, int Length, byte[] Data)
            {
                int index = 0;
                byte[] bSW = null;

                // Preparo il buffer di invio
                ClearBuffers();
                _bSendBuffer[0] = 0xFF;
                _bSendBuffer[1] = 0xD0;
                _bSendBuffer[2] = 0x00;
                // Start and Length are cast to byte and must stay within 0–255: only the low eight
                // bits reach the card, so 300 would become 44.
                _bSendBuffer[3] = (byte)Start;
                _bSendBuffer[4] = (byte)Length;

                // Data must hold at least Length bytes, or this copy throws
                // IndexOutOfRangeException.
                for (index = 0; index < Length; index++)
                {
                    _bSendBuffer[index + 5] = Data[index];
                }

                // For example, Length 4 gives 9 bytes sent.
                _dwSendLen = 5 + Length;

                _dwRecLen = 2;

                // Invio il comando
                SendAPDU();
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }

                // Recupero e verifico la RESPONSE
                bSW = GetResponseData(Utils.ResponseDataType.SW);
                if (bSW[0] == 0x90 && bSW[1] == 0x00)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Write successful");
                }
                else
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] SW:" + System.Text.Encoding.Default.GetString(bSW, 0, bSW.Length));
                }
            }

            private Utils.CommandResponse WriteWordGemClubMemo(int Start, byte[] Data)
            {
                byte[] bSW = null;

                // Only 4-byte words are accepted. WriteByte (1 byte), WriteShort (2 bytes) and any
                // WriteString with a length other than 4 therefore end in an exception on
                // GEMCLUB_MEMO cards.
                if (Data.Length != 4) { return new Utils.CommandResponse(Utils.CommandResponseType.Error, 0, "[Error] Attempt to write a non-four bytes word: " + System.Text.Encoding.Default.GetString(Data, 0, Data.Length)); } 

                ClearBuffers();

                _bSendBuffer[0] = 0x80;
                _bSendBuffer[1] = 0xDE;
                _bSendBuffer[2] = 0x00;
                // The word address is sent in header byte 3, truncated to its low eight bits.
                _bSendBuffer[3] = (byte)Start;
                _bSendBuffer[4] = 0x04;
                _bSendBuffer[5] = (byte)Data[0];
                _bSendBuffer[6] = (byte)Data[1];
                _bSendBuffer[7] = (byte)Data[2];
                _bSendBuffer[8] = (byte)Data[3];
                _dwSendLen = 9;
                _dwRecLen = 6;

                // Invio il comando
                SendAPDU();
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }

                // Recupero e verifico la RESPONSE
                bSW = GetResponseData(Utils.ResponseDataType.SW);
                if (bSW[0] == 0x90 && bSW[1] == 0x00)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Write successful");
                }
                else
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] SW:" + System.Text.Encoding.Default.GetString(bSW, 0, bSW.Length));
                }
            }

            public void WriteInteger(int Start, int Data)
            {
                // BitConverter uses the machine's byte order. On a little-endian machine 258
                // becomes 02 01 00 00, so ReadInteger on the same kind of machine restores it.
                byte[] dataBytes = System.BitConverter.GetBytes(Data);

                Utils.CommandResponse cresponse = WriteBytes(Start, 4, dataBytes);
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la scrittura. " + cresponse.Code + ": " + cresponse.Message); }
            }

            public void WriteShort(int Start, short Data)
            {
                // Two bytes in machine byte order. On little-endian, 258 becomes 02 01.
                byte[] dataBytes = System.BitConverter.GetBytes(Data);

                Utils.CommandResponse cresponse = WriteBytes(Start, 2, dataBytes);
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la scrittura. " + cresponse.Code + ": " + cresponse.Message); }
            }

            public void WriteByte(int Start, byte Data)
            {
                // A single-byte write. On a GEMCLUB_MEMO card it is rejected because the word
                // writer needs exactly four bytes.
                byte[] data = new byte[1];
                data[0] = Data;

                Utils.CommandResponse cresponse = WriteBytes(Start, 1, data);
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la scrittura. " + cresponse.Code + ": " + cresponse.Message); }
            }

            public string ReadString(int Start, int Length)
            {
                // The array is sized for EZ100 reads, which fill it in place. ACS and GEMCLUB_MEMO
                // reads replace it, so the returned text follows the replaced array's length.
                byte[] data = new byte[Length];
                Utils.CommandResponse cresponse = ReadBytes(Start, Length, ref data);
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la lettura. " + cresponse.Code + ": " + cresponse.Message); }

                // Bytes are decoded with the system default code page, matching the encoding
                // WriteString uses.
                return System.Text.Encoding.Default.GetString(data, 0, data.Length);
            }

            public int ReadInteger(int Start, int Length)
            {
                byte[] data = new byte[Length];
                Utils.CommandResponse cresponse = ReadBytes(Start, Length, ref data);
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la lettura. " + cresponse.Code + ": " + cresponse.Message); }

                // The length of data after the read decides the conversion: exactly 2 bytes give a
                // sign-extended Int16 (FF FF reads as -1), and any other length goes to ToInt32,
                // which needs at least four bytes.
                if (data.Length == 2)
                {
                    return System.BitConverter.ToInt16(data, 0);
                }
                else
                {
                    return System.BitConverter.ToInt32(data, 0);
                }
            }

            /// <summary>
            /// Data is passed by ref because the ACS and GEMCLUB_MEMO paths put a new array in its
            /// place, while the EZ100 path fills the caller's array.
            /// </summary>
            private Utils.CommandResponse ReadBytes(int Start, int Length, ref byte[] Data)
            {
                Utils.CommandResponse cresponse = null;
                switch (CardReadertype)
                {
                    case ChipCardReaderType.ACS:
                        cresponse = ReadBytesACS(Start, Length, ref Data);
                        break;
                    case ChipCardReaderType.EZ100:
                        if (Cardtype == Utils.SmartCardType.GEMCLUB_MEMO)
                        {
                            cresponse = ReadWordGemClubMemo(Start, ref Data);
                        }
                        else
                        {
                            cresponse = ReadBytesEZ100(Start, Length, ref Data);
                        }
                        break;
                    default:
                        cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, 0, "Tipo di lettore non riconosciuto.");
                        break;
                }

                return cresponse;
            }

            private Utils.CommandResponse ReadBytesEZ100(int Start, int Length, ref byte[] Data)
            {
                Utils.CommandResponse cresponse = null;
                switch (Cardtype)
                {
                    case Utils.SmartCardType.SLE_4442_5542:
                        // Length goes by ref to the vendor call, but any change to it stays local
                        // and is not returned to the caller.
                        _iResponseCode = ModWinsCard.SLE4442_Read_Main_Memory(_ulCard, Data, Start, ref Length);
                        if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                        }
                        else
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode);
                        }
                        break;
                    case Utils.SmartCardType.SLE_4432:
                        _iResponseCode = ModWinsCard.SLE4432_Read_Main_Memory(_ulCard, Data, Start, ref Length);
                        if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                        }
                        else
                        {
                            cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode);
                        }
                        break;
                    default:
                        cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, 0, "Tipo di carta non riconosciuto.");
                        break;
                }
                return cresponse;
            }

            /// <summary>
            /// Unlike the other read paths this one is public and returns the response rather than
            /// throwing. It always reads one 4-byte word at address Start, truncated to a byte.
            /// </summary>
            public Utils.CommandResponse ReadWordGemClubMemo(int Start, ref byte[] Data)
            {
                byte[] bSW = null;

                ClearBuffers();

                _bSendBuffer[0] = 0x80;
                _bSendBuffer[1] = 0xBE;
                _bSendBuffer[2] = 0x00;
                _bSendBuffer[3] = (byte)Start;
                _bSendBuffer[4] = 0x04;
                // Only the 5 header bytes are sent. The header's length byte 4 requests four data
                // bytes.
                _dwSendLen = 5;
                _dwRecLen = 6;

                // Invio il comando
                SendAPDU();
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }

                // Recupero e verifico la RESPONSE
                bSW = GetResponseData(Utils.ResponseDataType.SW);
                if (bSW[0] == 0x90 && bSW[1] == 0x00)
                {
                    // On success Data is replaced by a new 4-byte array holding the first four
                    // received bytes. On failure the caller's array is left untouched.
                    Data = new byte[4];
                    Data[0] = _bRecBuffer[0];
                    Data[1] = _bRecBuffer[1];
                    Data[2] = _bRecBuffer[2];
                    Data[3] = _bRecBuffer[3];

                    return new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Read successful");
                }
                else
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] SW:" + System.Text.Encoding.Default.GetString(bSW, 0, bSW.Length));
                }
            }

            private Utils.CommandResponse ReadBytesACS(int Start, int Length, ref byte[] Data)
            {
                byte[] bSW = null;

                ClearBuffers();

                _bSendBuffer[0] = 0xFF;
                _bSendBuffer[1] = 0xB0;
                _bSendBuffer[2] = 0x00;
                _bSendBuffer[3] = (byte)Start;
                _bSendBuffer[4] = (byte)Length;
                _dwSendLen = 5;
                // Receive capacity is the requested length plus 6, after the byte cast: Length 10
                // gives 16, while Length 300 becomes 44 + 6 = 50.
                _dwRecLen = _bSendBuffer[4] + 6;

                // Invio il comando
                SendAPDU();
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }

                // Recupero e verifico la RESPONSE
                bSW = GetResponseData(Utils.ResponseDataType.SW);
                if (bSW[0] == 0x90 && bSW[1] == 0x00)
                {
                    // Data is replaced by all but the last six received bytes. ReadBytes' caller
                    // therefore sees an array whose size comes from the reply, not from Length.
                    Data = GetResponseData(Utils.ResponseDataType.ReadResponse);

                    return new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Read successful");
                }
                else
                {
                    return new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode, "[Error] SW:" + System.Text.Encoding.Default.GetString(bSW, 0, bSW.Length));
                }
            }

        #endregion

        #region Disconnect

            public void Disconnect()
            {
                // A result not of Type Info throws. The context is released either way, because
                // DisconnectCard releases it before returning.
                Utils.CommandResponse cresponse = DisconnectCard();
                if (cresponse.Type != Utils.CommandResponseType.Info) { throw new Exception("Errore durante la disconnessione alla card. " + cresponse.Code + ": " + cresponse.Message); }
            }

            /// <returns>restituisce un oggetto CommandResponse</returns>
            private Utils.CommandResponse DisconnectCard()
            {
                // When no connection is active the disconnect is skipped. The result below then
                // reflects whatever code the previous native call left in _iResponseCode.
                if (ConnectionActive)
                {
                    // Reset the smart card
                    _iResponseCode = ModWinsCard.SCardDisconnect(_ulCard, ModWinsCard.SCARD_RESET_CARD);
                    // Clearing the flag here lets a later Connect pass the "already active" check.
                    ConnectionActive = false;
                }

                Utils.CommandResponse cresponse;
                if (_iResponseCode != ModWinsCard.SCARD_S_SUCCESS)
                {
                    cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);
                }
                else
                {
                    cresponse = new Utils.CommandResponse(Utils.CommandResponseType.Success, _iResponseCode, "Successful disconnected");
                }

                // Release the Context
                _iResponseCode = ModWinsCard.SCardReleaseContext(_iContext);
                
                // The result covers only the disconnect step. The release result is kept in
                // _iResponseCode but not reported, and since the context is gone, Initialize must
                // run again before another Connect.
                return cresponse;
            }

        #endregion

        #region Getter / Setter

            /// <summary>
            /// SLE_4442_5542 until Connect stores the chosen type.
            /// </summary>
            private Utils.SmartCardType _Cardtype = Utils.SmartCardType.SLE_4442_5542;
            /// <summary>
            /// Tipo di card in uso
            /// </summary>
            public Utils.SmartCardType Cardtype
            {
                get { return _Cardtype; }
            }

            /// <summary>
            /// Reader kinds the command paths branch on. A field of this type left unset holds
            /// EZ100, the value 0.
            /// </summary>
            public enum ChipCardReaderType
            {
                // Tipo di lettore smartcard supportati
                EZ100,
                ACS,
            }
            /// <summary>
            /// Unset before Connect, so it reads as EZ100 until Connect stores the chosen type.
            /// </summary>
            private ChipCardReaderType _CardReadertype;
            /// <summary>
            /// Tipo di lettore di smartcard in uso
            /// </summary>
            public ChipCardReaderType CardReadertype
            {
                get { return _CardReadertype; }
            }

            #region Variabili di funzionamento

                private bool _bConnectionActive;
                /// <summary>
                /// Variabile di stato di connessione
                /// </summary>
                public bool ConnectionActive
                {
                    get { return _bConnectionActive; }
                    // The setter is public, so outside code can change the flag that ConnectCard
                    // and DisconnectCard rely on.
                    set { _bConnectionActive = value; }
                }

                /// <summary>
                /// Result of the most recent native call, shared by every method. Each command
                /// checks it right after SendAPDU or the vendor call, before any later call
                /// overwrites it.
                /// </summary>
                private int _iResponseCode;

                /// <summary>
                /// Context handle set by EstablishContext and used by SCardConnect,
                /// SCardListReaders and SCardGetStatusChange.
                /// </summary>
                private int _iContext;

                /// <summary>
                /// Card handle set by each SCardConnect and used by every command and by the
                /// disconnect.
                /// </summary>
                private int _ulCard;

                /// <summary>
                /// Receives the raw reader list, up to 131 UTF-16 characters, for ParseReaderList.
                /// </summary>
                private byte[] _Buffer = new byte[262];

                /// <summary>
                /// Reused for every SendAPDU as both send and receive protocol information.
                /// </summary>
                private ModWinsCard.SCARD_IO_REQUEST _ioRequest;

                private byte[] _bSendBuffer = new byte[262];

                private byte[] _bRecBuffer = new byte[262];

                private int _iBufferLen;

                private int _dwActProtocol;

                private int _dwSendLen;

                /// <summary>
                /// Set before a command as receive capacity, updated by SCardTransmit to the
                /// received count, and then read by GetResponseData.
                /// </summary>
                private int _dwRecLen;

                /// <summary>
                /// Written by SCardControl in ConnectCard.
                /// </summary>
                private int _dwBytesRet;

            #endregion

            #region getter / setter elenco lettori

                /// <summary>
                /// Filled by Initialize. Connect and IsCardPresent use index 0 as the default
                /// reader.
                /// </summary>
                private List<string> _CardReadersList = new List<string>();
                /// <summary>
                /// Elenco lettori disponibili
                /// </summary>
                public List<string> CardReadersList
                {
                    get { return _CardReadersList; }
                    // A replacement list from outside code changes which names Connect accepts and
                    // which reader IsCardPresent checks.
                    set { _CardReadersList = value; }
                }

            #endregion

        #endregion

        #region Rilevamento card

        public bool IsCardPresent()
        {
            ModWinsCard.SCARD_READERSTATE[] readerStates = new ModWinsCard.SCARD_READERSTATE[1];
            readerStates[0] = new ModWinsCard.SCARD_READERSTATE();
            // Always checks the first listed reader, not the one passed to Connect. An empty list
            // throws ArgumentOutOfRangeException.
            readerStates[0].RdrName = CardReadersList[0];
            readerStates[0].RdrEventState = 0;
            readerStates[0].UserData = 0;
            readerStates[0].RdrCurrState = 16;
            readerStates[0].ATRLength = 0;
            readerStates[0].ATRValue = null;

            // A timeout of 0 makes the query return the current state immediately instead of
            // waiting for a change.
            _iResponseCode = ModWinsCard.SCardGetStatusChange(_iContext, 0, readerStates, 1);

            if (_iResponseCode == ModWinsCard.SCARD_S_SUCCESS)
            {
                // True when the present bit is set in the reported event state, whatever the other
                // bits hold.
                return ((readerStates[0].RdrEventState & ModWinsCard.SCARD_STATE_PRESENT) == ModWinsCard.SCARD_STATE_PRESENT);
            }
            else
            {
                new Utils.CommandResponse(Utils.CommandResponseType.Error, _iResponseCode);

                // Any failed status query also reports false, so false does not tell "no card"
                // apart from "query failed"; _iResponseCode keeps the failing code.
                return false;
            }
        }

        #endregion
    }
}
