/*
 * Runs a TCP server that accepts framed telegram connections from devices, keeps one session per
 * device serial number and passes received telegrams up through the ReceivedData event. Open
 * starts a listener thread, and that thread starts a reader thread for each accepted socket. Each
 * reader parses a four-byte header plus its payload, lets ProcessHeader open, resume or
 * acknowledge a session, forwards new telegrams and lets ProcessTelegram send window
 * acknowledgements. Outgoing telegrams from SendTelegram and control headers from SendHeader share
 * a per-session send queue that TcpWriteDone drains, so only one asynchronous write runs per
 * socket. Session state lives in mDictSerialToClientData under dictLock, with per-session SendSync
 * and TcpSendBufferSync locks, and Close stops the listener before it tears down the sessions and
 * threads.
 */
using Brotli;
using NLog;
using GALVONIA.WelraNor.ProtocolLayer.Compression;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GALVONIA.WelraNor.ProtocolLayer
{
    /// <summary>
    /// Object encapsulates all your Framer functionality
    /// </summary>
    internal class ProtocolFramer20Rubicon : ICommunication, IDisposable
    {
        /// <summary>
        /// The logger name is fixed text, so this class logs under that name and not under its own
        /// type name.
        /// </summary>
        private static Logger logger = LogManager.GetLogger("GALVONIA.WelraNor.ProtocolLayer.ProtocolFramer20");

        /// <summary>
        /// Port used by the single-argument constructor; the listener binds it on every local
        /// address.
        /// </summary>
        const int DEFAULT_PORT = 24999;

        // This discribes how many unacknowledged messages are allowed
        const int RX_WINDOW_SIZE = 8;

        /// <summary>
        /// Helper class to be able to dispose a resource
        /// </summary>
        internal class TcpWriteDoneParam
        {
            /// <summary>
            /// Bundles the socket and its session so that TcpWriteDone, which only receives the
            /// IAsyncResult state, can end the write, drain that session's TcpSendBuffer and clear
            /// IsSending.
            /// </summary>
            public TcpWriteDoneParam(TcpClient tcpClient, ThreadTcpClientData clientData)
            {
                this.TcpClient = tcpClient;
                this.ClientData = clientData;
            }
            public TcpClient TcpClient { get; set; }
            public ThreadTcpClientData ClientData { get; set; }
        }

		/// <summary>
		/// Reference to TCP port (openned port number).
		/// </summary>
		private int mPort;

		/// <summary>
		/// Indicate whether TCP server is running.
		/// </summary>
		private bool mIsTcpServerRunning;


		/// <summary>
		/// Indicate if TCP server should stop.
		/// </summary>
		private bool mStopTcpServer;

		/// <summary>
		/// Signal every client thread has stoped.
		/// </summary>
		private ManualResetEvent mEventServerHasStopped;

		/// <summary>
		/// Tcp server thread.
		/// </summary>
		private Thread mTcpServerThread;

        /// <summary>
        /// Optional telegram log writers. Each Do...TeleLog helper does nothing while its writer is
        /// null, and the property setters dispose the old writer before replacing it.
        /// </summary>
        private IZalmetroTeleLogfileWriter _teleLogFile;
        private IZalmetroTeleLogfileWriter _serialTeleLogFile;
		/// <summary>
		/// Receives the Connected notification once the listener is up.
		/// </summary>
		private ProtocolHandler _handler;

        const int ROUTER_SNR = 60000;

        /// <summary>
        /// Guards Dispose so that Close and the writer shutdown run only on the first call.
        /// </summary>
        private bool _disposed = false;
        
        /// <summary>
        /// Constructs framer object with the default port
        /// </summary>
        /// <param name="handler">protocol handler</param>
        public ProtocolFramer20Rubicon(ProtocolHandler handler)
            : this(handler, DEFAULT_PORT)
        {
        }

		/// <summary>
		/// dictLock guards mDictSerialToClientData and the reads and swaps of session fields done
		/// while it is held; listLock guards mClientThreads.
		/// </summary>
		private object dictLock = new object();
		private object listLock = new object();//Lock for mClientThreads-List

		/// <summary>
		/// Dictionary with Tcp Clients by Serial
		/// </summary>
		private Dictionary<int, ThreadTcpClientData> mDictSerialToClientData = new Dictionary<int,ThreadTcpClientData>();

		/// <summary>
		/// Threads for Tcp-client-handling
		/// </summary>
		private List<Thread> mClientThreads = new List<Thread>();

		/// <summary>
		/// Constructs framer object
		/// </summary>
		/// <param name="handler">protocol handler</param>
		/// <param name="port">port number of the TCP interface</param>
		public ProtocolFramer20Rubicon(ProtocolHandler handler, int port)
        {
			// Only stores settings; nothing listens until Open starts the server thread.
			mPort = port;

            _handler = handler;
		}

		/// <summary>
		/// Thread function. Opens a port and tracks its opening and closing.
		/// 
		/// </summary>
        /// <param name="o">Object not used</param>
		private void ThreadProcTcpServer(object o)
		{
			TcpListener tcpListener = null;
			Int32 clientCount = 0;

			try
			{
				logger.Debug("ProtocolFramer20Rubicon: Starting Thread {0}", Thread.CurrentThread.Name);
				// One listener on the IPv6 wildcard address serves every local interface on mPort.
				// A bind failure jumps to the catch, which still sets mEventServerHasStopped so
				// that Close does not block.
				tcpListener = new TcpListener(IPAddress.IPv6Any, this.mPort);
				tcpListener.Server.DualMode = true; // IPv4 devices connect as well
				tcpListener.Start();
				// IsOpen reports true from here until the loop exits or an exception is caught.
				mIsTcpServerRunning = true;

                // Together with the second sleep this spaces startup by about one second:
                // Connected is raised first, then a synthetic telegram is delivered through
                // ReceivedData, and only then are sockets accepted.
                System.Threading.Thread.Sleep(500);
				
				// Signal to the upper-level. TCP connection opened!
				_handler.RiseConnected_Event(EventArgs.Empty);

                //1st connect siganls could also be the host login WakeUp telegram that initiates the auto upload
                //since target software revision 2.20.1 (short LOGIN telegrams of type 0 = MMD2 version 1)
                Thread.Sleep(500);
                // The synthetic telegram carries the fixed serial 60000 and the HOST_LOGIN
                // instruction, and it is raised on this server thread rather than on a client
                // thread.
                TelegramType0Impl tele = new TelegramType0Impl(60000, Type0_Instruction.HOST_LOGIN_INSTR);
                if (ReceivedData != null)
                {
                    ReceivedData(this, new ReceivedTelegram_EventArgs(tele));
                }

				while (true)
				{
					// Pending is polled instead of blocking in AcceptTcpClient so the loop can see
					// mStopTcpServer. The flag is checked only when no connection is waiting, so a
					// steady stream of connects keeps the loop accepting.
					Boolean accepted = tcpListener.Pending();

					if (accepted)
					{
						TcpClient tcpClient = tcpListener.AcceptTcpClient();
						// clientCount only numbers the thread names and feeds the final log line;
						// it is never decremented.
						clientCount++;
						logger.Debug("ProtocolFramer20Rubicon: TcpClient{0} connected", clientCount);

						Thread t = new Thread(new ParameterizedThreadStart(ThreadProcTcpClientHandler));
						t.Name = "TcpClient" + clientCount;
						// The thread is registered under listLock before it starts, so Close can
						// find it, and the thread's own removal at exit can never come before its
						// addition.
						lock (listLock)
						{
							this.mClientThreads.Add(t);
						}
						t.Start(tcpClient);
					}
					else
					{
						if (mStopTcpServer) break;
						Thread.Sleep(5);
					}
				}

				// Normal shutdown path. Close waits on mEventServerHasStopped, so the event must
				// be set both here and in the catch.
				tcpListener.Stop();
				mIsTcpServerRunning = false;
				mEventServerHasStopped.Set();
            }
            catch(Exception e)
			{
				// Stop is called only when Start had succeeded; a failure in the constructor or in
				// Start leaves the flag false.
				if (mIsTcpServerRunning)
				{
					tcpListener.Stop();
					mIsTcpServerRunning = false;
				}
                logger.Error("ProtocolFramer20Rubicon: " + e.ToString());
				mEventServerHasStopped.Set();
			}

			logger.Debug("ProtocolFramer20Rubicon: Thread {0} stopping. Total clients served: {1}", Thread.CurrentThread.Name, clientCount);
		}

		/// <summary>
		/// Runs on its own thread for each accepted socket and reads frames until a read fails. The
		/// socket is bound to a device serial only once a CON or RCON header sets
		/// serialNoThisConnection through ProcessHeader. After the loop the socket is closed, the
		/// serial's named mutex is released, and ClientGone is raised only if the session still
		/// points at this socket.
		/// </summary>
		private void ThreadProcTcpClientHandler(Object o)
		{
			Int32 serialNoThisConnection = -1;//a device can reconnect with another tcp connection, so remember the serial no this connection is bound to
			TcpClient tcpClient = o as TcpClient;
			
			try
            {
				logger.Debug("ProtocolFramer20Rubicon: Client connected on thread {0}", Thread.CurrentThread.Name);

                NetworkStream networkStream = tcpClient.GetStream();

				Boolean ret = false;
				// forwardData starts true and is set false only by ProcessHeader, when an RCON
				// arrives for an unknown serial. It is never reset, so no telegram on that socket
				// is forwarded afterwards.
				Boolean forwardData = true;
                while (true)
                {

				    // A false return covers end of stream, a CON or RCON payload of the wrong
				    // length and any exception inside the read. Each of these ends this
				    // connection.
				    ret = this.ReadTelegramType0FromNetworkStream(networkStream, out ITelegramType0 teleGram, out ProtocolFramer20RubiconHeader protocolHeader, serialNoThisConnection);
                    if (!ret)
                    {
                        logger.Debug("ProtocolFramer20Rubicon: Read Telegram failed");
                        break;
                    }

                    logger.Debug("ProtocolFramer20Rubicon: Header read from Network Stream: Opcode: " + (int)protocolHeader.Opcode + " Opcode Param: " + protocolHeader.OpcodeParam + " Serial: "
                        + protocolHeader.Serial + " Sequence: " + protocolHeader.Sequence);

					// ProcessHeader runs before the payload is handled, so a CON or RCON in this
					// frame has already bound the serial and created or updated the session when
					// the lookups below run. It may also close tcpClient, which makes the next
					// read fail and ends the loop.
					ProcessHeader(protocolHeader, ref serialNoThisConnection, ref tcpClient, ref forwardData);

					//Normal operation
					if (teleGram == null)
                    {
						logger.Debug("ProtocolFramer20Rubicon: Header only has been received (no telegram)");
                    }
                    else
					{
						logger.Debug("ProtocolFramer20Rubicon: Telegram read from Network Stream, Telegram Number is: " + teleGram.TelegramNumber + ", Telegram Serial is: " + teleGram.SerialNumber);

						// Forward telegrams to outer layer, skip telegrams for forwarding that have already been received (this can happen after sender resend attempts)
						if (ReceivedData != null && forwardData)
						{
							//Zur doppler-vermeidung: Schau im "Rx-Slider", ob wir dgt Seq schon empfangen haben...
								Boolean isOldDoubleTransmission;
							lock (dictLock)
							{
								// A sequence already in NotAckedSequenceNumbers was received
								// before and has not yet been cleared by DoAck. The telegram is
								// forwarded only when its sequence is absent, and ProcessTelegram
								// adds it afterwards. Example: sequence 5 arrives, is forwarded
								// and then queued; a resend of 5 that arrives before the ACK
								// cleanup finds 5 in the queue and is not forwarded.
								isOldDoubleTransmission = !mDictSerialToClientData[serialNoThisConnection].NotAckedSequenceNumbers.Contains(protocolHeader.Sequence);
							}

						if (isOldDoubleTransmission)
							{
							// Both logs and the event receive only telegrams that passed the
							// duplicate check.
							DoTeleLogForReceivedTele(teleGram);
							DoSerialTeleLogForReceivedTele(teleGram);
							ReceivedData(this, new ReceivedTelegram_EventArgs(teleGram));
							logger.Debug("ProtocolFramer20Rubicon: Telegram forwarded to outer layer - Telegram Number is: " + teleGram.TelegramNumber + ", Telegram Serial is: " + teleGram.SerialNumber);
							}
							else
							{
							logger.Debug("ProtocolFramer20Rubicon: Telegram NOT forwarded to outer layer - Telegram Number is: " + teleGram.TelegramNumber + ", Telegram Serial is: " + teleGram.SerialNumber);
							}
							//else ignore o l d Telegram!! das kommt vor, wenn das Telegram zur Bestätigung des Empfangs nich angekommen ist...

						}
					
					// Send ACK if not connection request or reset
						ProcessTelegram(protocolHeader, serialNoThisConnection, tcpClient);
					}
				}

				// The socket is closed before SyncPointExit and NotifyClientGone. NotifyClientGone
				// compares the session's stored client with this socket, so a device that has
				// already reconnected on another socket does not trigger ClientGone.
				tcpClient.Close();
				this.SyncPointExit(serialNoThisConnection);
				this.NotifyClientGone(serialNoThisConnection, tcpClient);
			}
			catch (Exception e)
			{
				logger.Error("ProtocolFramer20Rubicon: " + e.ToString());

				// The exception path does the same cleanup, but Close is called only while the
				// socket still reports Connected.
				this.SyncPointExit(serialNoThisConnection);
				this.NotifyClientGone(serialNoThisConnection, tcpClient);
				if (tcpClient != null && tcpClient.Connected)
				{
					tcpClient.Close();
				}
			}

			logger.Debug("ProtocolFramer20Rubicon: Exit Tcp Client Thread {0}", Thread.CurrentThread.Name);
			// Removing itself lets Close skip threads that have already ended; Close also clears
			// the list afterwards.
			lock(listLock)
			{
                this.mClientThreads.Remove(Thread.CurrentThread);
			}
		}

        /// <summary>
        /// Logs the savings as a percentage of the uncompressed size, truncated to an integer.
        /// Example: 200 bytes uncompressed and 50 compressed give 150 / 200 * 100 = 75.
        /// </summary>
        private void LogCompressionStats(int iBytesUncompressed, int iBytesCompressed, long lMsElapsed, string strCompDecomp)
        {
            int iCompRatio=iBytesUncompressed-iBytesCompressed;
            double dRatio=((double)iCompRatio)/((double)iBytesUncompressed) * 100;
            
            string strTmp = "{0}: Uncompressed: {1} Compressed: {2} Ratio: {3} Time: {4} ms";
            logger.Debug(
                strTmp, 
                strCompDecomp,
                iBytesUncompressed, 
                iBytesCompressed, 
                (int)dRatio, 
                lMsElapsed);
        }

        /// <summary>
        /// BitConverter.ToString renders the bytes as dash-separated hex pairs, and the whole
        /// buffer is formatted before logger.Debug decides whether to write it.
        /// </summary>
        private void LogByteData(byte[] bData, String strMsg)
        {
            string strBytes = BitConverter.ToString(bData);
            logger.Debug("{0}: {1}",strMsg,strBytes);
        }

		/// <summary>
		/// Reads one frame: four header bytes (payload length, opcode, sequence, opcode parameter),
		/// then PayloadLength bytes. A CON or RCON payload holds only the device serial. Any other
		/// payload is a telegram body, which is decompressed with the session's compressor when the
		/// opcode is COMPRESSEDACK and then wrapped in a TelegramType0Impl. iSerial selects that
		/// session; the dictionary indexer throws for a serial with no session, and the catch turns
		/// that into a false return.
		/// </summary>
		private Boolean ReadTelegramType0FromNetworkStream(NetworkStream networkStream, out ITelegramType0 teleGram, out ProtocolFramer20RubiconHeader header, int iSerial)
        {
			teleGram = null;
			header = new ProtocolFramer20RubiconHeader();

            try
            {
				//Erstmal nur den Header lesen
                header.PayloadLength = networkStream.ReadByte();
                // ReadByte returns -1 at end of stream. Each header byte is checked, so a peer
                // that closes in the middle of a header ends the connection.
                if (header.PayloadLength == -1)
                    return false;
                // An opcode byte outside the enum leaves OpcodeUNKNOWN, and ProcessHeader answers
                // that by closing the socket. The frame itself is still read in full first.
                header.Opcode = ProtocolFramer20RubiconHeaderOpcode.OpcodeUNKNOWN;
                Int32 iOpcode = networkStream.ReadByte();
                if (iOpcode == -1)
                    return false;
                if (Enum.IsDefined(typeof(ProtocolFramer20RubiconHeaderOpcode), (ProtocolFramer20RubiconHeaderOpcode)iOpcode))
                    header.Opcode = (ProtocolFramer20RubiconHeaderOpcode)iOpcode;
                header.Sequence = networkStream.ReadByte();
                if (header.Sequence == -1)
                    return false;
                header.OpcodeParam = networkStream.ReadByte();
                if (header.OpcodeParam == -1)
                    return false;

				//Beispielschnsprung: Request-Connection
				if (header.PayloadLength == 0)
					return true;

				//Sonst gibts noch die Payload
				if (header.Opcode == ProtocolFramer20RubiconHeaderOpcode.OpcodeCON
					|| header.Opcode == ProtocolFramer20RubiconHeaderOpcode.OpcodeRCON)
                {
					// A CON or RCON with any payload length other than SERIAL_PAYLOAD_LENGTH is
					// rejected. A zero length has already returned above as a header-only frame,
					// with Serial left unset.
					if (header.PayloadLength == ProtocolFramer20RubiconHeader.SERIAL_PAYLOAD_LENGTH)
					{
						//Serial is Little-Endian here
						Int32 LoByte = networkStream.ReadByte();
						if (LoByte == -1)
							return false;

						Int32 HiByte = networkStream.ReadByte();
						if (HiByte == -1)
							return false;
						// Little-endian assembly: the bytes 0x39 then 0x30 give 0x3039 = 12345.
						header.Serial = (HiByte << 8 | LoByte);
					}
					else
					{
						return false;
					}
                }
				else//(header.Opcode == ProtocolFramer20RubiconHeaderOpcode::OpcodeACK) OR (header.Opcode == ProtocolFramer20RubiconHeaderOpcode::OpcodeCOMPRESSEDACK)
				{	
					// teleData is sized from the single length byte, so a data payload is at most
					// 255 bytes.
					Byte[] teleData = new byte[header.PayloadLength];

					Int32 iNumBytes = header.PayloadLength;
					Int32 totalBytesRead = 0;
					Int32 bytesRead = 0;

					// NetworkStream.Read may return fewer bytes than requested, so the loop keeps
					// reading into the remaining slice until the payload is complete. A return of
					// 0 means the peer closed.
					while (iNumBytes != 0)
					{
						// bytesRead will be zero at end of stream
						bytesRead = networkStream.Read(teleData, totalBytesRead, iNumBytes);
						if (bytesRead == 0)
							return false;
						totalBytesRead += bytesRead;
						iNumBytes -= bytesRead;
					}

					ICompressor compressor = null;
					lock(dictLock)
					{
						// The compressor is chosen per session at CON time and replaced on RCON,
						// so it has to be read from the session here.
						compressor = mDictSerialToClientData[iSerial].Compressor;
					}

                    //If we have receive a COMPRESSEDACK message then decompress the data
                    //else just use the uncompressed data
                    byte[] uncompressedData;
                    // Only COMPRESSEDACK payloads are decompressed; ACK and any other opcode
                    // carrying a payload is used as received.
                    if (header.Opcode==ProtocolFramer20RubiconHeaderOpcode.OpcodeCOMPRESSEDACK)
                    {
                        Stopwatch stopWatch = new Stopwatch();
                        LogByteData(teleData, "Compressed");
                        stopWatch.Start();
						uncompressedData = compressor.Decompress(teleData);
                        stopWatch.Stop();
                        LogByteData(uncompressedData, "Uncompressed");

                        Int64 msElapsed = stopWatch.ElapsedMilliseconds;
                        LogCompressionStats(uncompressedData.Length,teleData.Length, msElapsed, "Decompressing");
                    }
                    else
                    {
                        uncompressedData = teleData;
                    }

                    // The payload is placed at offset 2 with two zero bytes on each side. This
                    // mirrors SendTelegram, which strips the first two and the last two bytes of
                    // the built telegram before sending.
                    byte[] buffer = new Byte[uncompressedData.Length + 4]; // + 4 for length and serial
                    Array.Copy(uncompressedData, 0, buffer, 2, uncompressedData.Length);
					// Create a telegram and have the payload attached
					teleGram = TelegramType0Impl.CreateTeleOutOfReceivedData(buffer);
				}
                
            }
            catch (Exception e)
            {
                // Any exception, including a decompression failure or a missing session, becomes a
                // false return and ends the connection.
                logger.Error("ProtocolFramer20Rubicon: " + e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the first two bytes as a little-endian 16-bit value and reports compression
        /// whenever that value differs from iSerial. Example: with serial 12345, the leading bytes
        /// 0x39, 0x30 give 12345 and so false; any other pair gives true.
        /// </summary>
        private bool IsCompressed(int iSerial, Byte[] bTele)
        {
            int iSerialAndFlags = bTele[1] << 8 | bTele[0];
            //If serial number is the same as the telegram serial number then
            //the telegram is uncompressed otherwise the flags are inverted and
            //the telegram is compressed.
            return !(iSerial == iSerialAndFlags);
        }

		/// <summary>
		/// Applies a header's session-level meaning on the reading thread. serialNoThisConnection
		/// and bForwardData are passed by ref so that CON and RCON can bind the connection to a
		/// serial and an unknown RCON can stop forwarding; tcpClient is also passed by ref but is
		/// never reassigned here. Closing tcpClient in a branch ends the reader loop on its next
		/// read.
		/// </summary>
		private void ProcessHeader(ProtocolFramer20RubiconHeader header, ref Int32 serialNoThisConnection, ref TcpClient tcpClient, ref Boolean bForwardData)
		{
			Boolean containsKey;

			//Remember last Telegram Seq received for building Ack TCP Telegram
			lock(dictLock)
			{
				// Every header, whatever its opcode, records its sequence as LastReceivedSEQ. That
				// value later fills the acknowledgement parameter in ProcessTelegram and
				// SendTelegram.
				if (mDictSerialToClientData.ContainsKey(serialNoThisConnection))
				{
					mDictSerialToClientData[serialNoThisConnection].LastReceivedSEQ = header.Sequence;
				}
			}

			containsKey = false;
			//Process known Header Opcodes
			switch (header.Opcode)
			{
				// An ACK from the device updates LastReceivedACK and trims the queues in DoAck; an
				// ACK on a socket without a session closes that socket.
				case ProtocolFramer20RubiconHeaderOpcode.OpcodeACK:
                case ProtocolFramer20RubiconHeaderOpcode.OpcodeCOMPRESSEDACK:
                    lock (dictLock)
					{
						containsKey = mDictSerialToClientData.ContainsKey(serialNoThisConnection);
					}

					if (containsKey)
					{
						lock (dictLock)
						{
							mDictSerialToClientData[serialNoThisConnection].LastReceivedACK = header.OpcodeParam;
						}

						this.DoAck(header, serialNoThisConnection);
						return;//No more actions, do not send
					}
					else
					{
						tcpClient.Close();
					}
					
					break;

				case ProtocolFramer20RubiconHeaderOpcode.OpcodeCON:
					// Serial 0 is refused by closing the socket.
					if (header.Serial != 0)
					{
						//if a device reconnects with another ip, restart session
						serialNoThisConnection = header.Serial;

						ThreadTcpClientData dataOfOldConnection;
						lock(dictLock)
						{
							containsKey = mDictSerialToClientData.TryGetValue(serialNoThisConnection,out dataOfOldConnection);
						}

						// Any previous session for this serial is discarded. Its old socket is
						// closed unless it is this same socket, and its unacknowledged sent
						// telegrams are dropped instead of resent, unlike with RCON.
						if (containsKey)
						{
                            //Clear input/output buffers
							lock (dataOfOldConnection.SendSync)
							{
								TcpClient client = dataOfOldConnection.Client;
								if (!client.Equals(tcpClient))
								{
									client.Close();
								}

								dataOfOldConnection.SentTelegrams.Clear();
							}

							lock (dictLock)
							{
								this.mDictSerialToClientData.Remove(serialNoThisConnection);
							}
						}

						// Blocks until any other thread holding the named mutex for this serial
						// releases it. Reader threads release it in SyncPointExit when they end,
						// and closing the old socket above makes that thread's read fail so it
						// exits.
						this.SyncPointEnter(header.Serial);

						// A fresh session starts every counter at 0, so the first telegram sent on
						// it uses sequence 0.
						ThreadTcpClientData clientData = new ThreadTcpClientData();
                        clientData.Client = tcpClient;
                        clientData.LastReceivedACK = 0;
                        clientData.LastReceivedSEQ = 0;
                        clientData.MySEQ = 0;
						clientData.SentTelegrams = new Queue<KeyValuePair<int, ICompressibleTelegram>>();
						clientData.NotAckedSequenceNumbers = new Queue<int>();
						clientData.LastSentACK = new List<KeyValuePair<int, int>>();
						clientData.IsSending = false;
						clientData.TcpSendBuffer = new Queue<byte[]>();
						// An OpcodeParam of 1 in the CON asks for Brotli, and any other value gets
						// the pass-through compressor. Only the Brotli case is answered with
						// COMPRESSEDSESSIONSTARTED.
						if (header.OpcodeParam == 1)
						{
							clientData.Compressor = new BrotliCompressor();
						}
						else
						{
							clientData.Compressor = new PassThroughCompressor();
						}
						
						//start a new session in Tcp-Layer, also if session was already open
						lock(dictLock)
						{
							// The old entry was removed above, so Add inserts the new session
							// under the serial.
							this.mDictSerialToClientData.Add(serialNoThisConnection, clientData);
						}

						//send OpcodeSessionStarted
						if (header.OpcodeParam == 1)
						{
							ProtocolFramer20RubiconHeader sessionStartedHeader = new ProtocolFramer20RubiconHeader();
							sessionStartedHeader.Opcode = ProtocolFramer20RubiconHeaderOpcode.OpcodeCOMPRESSEDSESSIONSTARTED;
							sessionStartedHeader.OpcodeParam = 0;
							sessionStartedHeader.Sequence = 0;

							SendHeader(tcpClient, sessionStartedHeader);
						}
					}
					else
					{
						tcpClient.Close();
					}

					break;

				case ProtocolFramer20RubiconHeaderOpcode.OpcodeRCON:
					// RCON resumes an existing session on a new socket instead of resetting it, so
					// the sequence counters and queues carry over.
					if (header.Serial != 0)
					{
						//if a device reconnects with another ip, restart session
						serialNoThisConnection = header.Serial;

                        ThreadTcpClientData dataOfOldConnection;
                        lock(dictLock)
						{
							containsKey = mDictSerialToClientData.TryGetValue(serialNoThisConnection,out dataOfOldConnection);
						}

						if (containsKey)
						{
							Queue<KeyValuePair <int, ICompressibleTelegram>> sentTelegrams;
							
							//TcpClient alten löschen, neuen setzen
							TcpClient client = dataOfOldConnection.Client;
							if (!client.Equals(tcpClient))
							{
								client.Close();
							}

							// Unlike CON, the sync point is entered after the old socket is closed
							// and before the session's client is swapped.
							this.SyncPointEnter(header.Serial);

							lock(dictLock)
							{
								dataOfOldConnection.Client = tcpClient;
							}

							//Acknowledge RCON
							this.DoAck(header, serialNoThisConnection);

							// A Brotli session gets a new BrotliCompressor instance and announces
							// it with COMPRESSEDSESSIONSTARTED. The header is queued before the
							// resends below, so it goes out first on the new socket; pass-through
							// sessions keep their compressor.
							lock(dictLock)
							{
								sentTelegrams = dataOfOldConnection.SentTelegrams;

                                if (dataOfOldConnection.Compressor is BrotliCompressor)
                                {
                                    dataOfOldConnection.Compressor = new BrotliCompressor();
                                    ProtocolFramer20RubiconHeader sessionStartedHeader = new ProtocolFramer20RubiconHeader();
                                    sessionStartedHeader.Opcode = ProtocolFramer20RubiconHeaderOpcode.OpcodeCOMPRESSEDSESSIONSTARTED;
                                    sessionStartedHeader.OpcodeParam = 0;
                                    sessionStartedHeader.Sequence = 0;

                                    SendHeader(tcpClient, sessionStartedHeader);
                                }
							}

							//Resend Telegrams
							lock(dataOfOldConnection.SendSync)
							{
								// Each unacknowledged telegram is resent with its original
								// sequence through the SEQ parameter, so SendTelegram neither
								// assigns a new sequence nor queues the telegram again in
								// SentTelegrams. SendTelegram takes SendSync again, and the same
								// thread can re-enter a Monitor lock.
								foreach (KeyValuePair<int, ICompressibleTelegram> pair in sentTelegrams)
								{
									logger.Debug("ProtocolFramer20Rubicon: Resending Telegram Number " + pair.Value.TelegramNumber + " to Device with Serial " + pair.Value.SerialNumber);
									this.SendTelegram(pair.Value, 0, pair.Key);
								}
							}
						}
						else
						{
							// An RCON for a serial with no session is answered with RST, and
							// bForwardData stays false for the rest of this socket.
							this.SyncPointEnter(header.Serial);

							//unknown client tries to reconnect, send reset
							ProtocolFramer20RubiconHeader rstHeader = new ProtocolFramer20RubiconHeader();
							rstHeader.Opcode = ProtocolFramer20RubiconHeaderOpcode.OpcodeRST;
							rstHeader.OpcodeParam = 0;
							rstHeader.Sequence = 0;
							rstHeader.Serial = serialNoThisConnection;

							this.SendHeader(tcpClient, rstHeader);
							bForwardData = false;
						}
					}
					else
					{
						tcpClient.Close();
					}

					break;
				
				case ProtocolFramer20RubiconHeaderOpcode.OpcodeSTARTSESSION:
				{
					// STARTSESSION is answered with SESSIONSTARTED, which echoes the request's
					// OpcodeParam; no session state changes.
					ProtocolFramer20RubiconHeader sessionStartedHeader = new ProtocolFramer20RubiconHeader();
					sessionStartedHeader.Opcode = ProtocolFramer20RubiconHeaderOpcode.OpcodeSESSIONSTARTED;
					sessionStartedHeader.OpcodeParam = header.OpcodeParam;
					sessionStartedHeader.Sequence = 0;
					sessionStartedHeader.Serial = serialNoThisConnection;

					this.SendHeader(tcpClient, sessionStartedHeader);
				}

				break;

				//case unknown
				case ProtocolFramer20RubiconHeaderOpcode.OpcodeUNKNOWN:
					// Opcode bytes outside the enum close the connection.
					tcpClient.Close();

					break;

				//not expected here
				case ProtocolFramer20RubiconHeaderOpcode.OpcodeRST:
				case ProtocolFramer20RubiconHeaderOpcode.OpcodeSESSIONSTARTED:
				case ProtocolFramer20RubiconHeaderOpcode.OpcodeCOMPRESSEDSESSIONSTARTED:
				// RST and the SESSIONSTARTED variants are headers this class sends, and they are
				// ignored when received.
				default:
					break;
			}//switch
		}//void ProcessHeader()

		/// <summary>
		/// Called only after a frame that carried a telegram. It records the telegram's sequence in
		/// NotAckedSequenceNumbers once and sends an ACK header when that queue holds
		/// RX_WINDOW_SIZE (8) or more entries. Below that count, acknowledgement travels on
		/// outgoing telegrams through their byte 3. It does nothing for a socket without a session.
		/// </summary>
		private void ProcessTelegram(ProtocolFramer20RubiconHeader header, Int32 serialNoThisConnection, TcpClient tcpClient)
		{
			//Ack Teles, Connection requests and Reset Telegrams are possible without a telegram
			Boolean containsKey = false;
			lock(dictLock)
			{
				containsKey = mDictSerialToClientData.ContainsKey(serialNoThisConnection);
			}

            if (containsKey)
            {
                ThreadTcpClientData serialMap;

                Queue<int> receivedTelegrams;
                lock (dictLock)
                {
                    serialMap = mDictSerialToClientData[serialNoThisConnection];
                    receivedTelegrams = serialMap.NotAckedSequenceNumbers;
                }

				//Add Telegram SEQ to "already received Telegrams"-List
				lock(serialMap.SendSync)
				{
					// Duplicates are skipped, so a resent sequence takes up only one slot.
					if (!receivedTelegrams.Contains(header.Sequence))
					{
						receivedTelegrams.Enqueue(header.Sequence);
					}
				}
				
                //Send ACK
                if (receivedTelegrams.Count >= RX_WINDOW_SIZE)
                {
                    lock (serialMap.SendSync)
				{
					// The ACK uses the current MySEQ without advancing it. It also records the
					// pair (MySEQ, LastReceivedSEQ) in LastSentACK, so DoAck can later clear the
					// received sequences once the device acknowledges that sequence.
					ProtocolFramer20RubiconHeader ackHeader = new ProtocolFramer20RubiconHeader();
					ackHeader.Opcode = ProtocolFramer20RubiconHeaderOpcode.OpcodeACK;

					Int32 lastReceivedTelegramSeq = serialMap.LastReceivedSEQ;
					Int32 telegramSeq = serialMap.MySEQ;

					ackHeader.Sequence = telegramSeq;

					serialMap.LastSentACK.Add(new KeyValuePair<int,int>(telegramSeq, lastReceivedTelegramSeq));

					// Example: a last received sequence of 255 gives the parameter (255 + 1) % 256
					// = 0. DoAck reverses this with (param + 255) % 256.
					ackHeader.OpcodeParam = (lastReceivedTelegramSeq + 1) % 256;//include Sequence of last received Telegram
					ackHeader.Serial = serialNoThisConnection;

					this.SendHeader(tcpClient, ackHeader);
				}
                }
            }
		} 

		/// <summary>
		/// Handles an acknowledgement whose OpcodeParam is one past the last sequence the device
		/// received. If that sequence is still in SentTelegrams, telegrams are dequeued from the
		/// front through it. For each one, the LastSentACK entries up to its matching sequence are
		/// dropped, and the received sequences up to the one stored with it are cleared from
		/// NotAckedSequenceNumbers. Finally the received list is capped at 10 entries.
		/// </summary>
		private void DoAck(ProtocolFramer20RubiconHeader header, Int32 serialNoThisConnection)
		{
			Queue<KeyValuePair<int, ICompressibleTelegram>> sentTelegrams;
			Queue<int> receivedTelegrams;
			ThreadTcpClientData serialMap;

			lock(dictLock)
			{
				sentTelegrams = mDictSerialToClientData[serialNoThisConnection].SentTelegrams;
				receivedTelegrams = mDictSerialToClientData[serialNoThisConnection].NotAckedSequenceNumbers;
				serialMap = mDictSerialToClientData[serialNoThisConnection];
			}
			
			lock (serialMap.SendSync)
			{
				//remove teles until LastAcked from sentTelegrams
				//first check if LastAcked (= Seq of the last received teleGram +1) is in List, this is important for the case that the Target restarts
				//and also due to TCP trouble nothing is removed
				Boolean isAnyAckedTele = false;
				foreach (KeyValuePair<int, ICompressibleTelegram> teleQueuePair in sentTelegrams)
				{
					// (param + 255) % 256 is param - 1 wrapped to the range 0..255: param 0 gives
					// 255 and param 6 gives 5.
					if (teleQueuePair.Key == (header.OpcodeParam + 255) % 256)
					{
						isAnyAckedTele = true;
						break;
					}
				}

				// With no match nothing is dequeued. A stale or foreign acknowledgement therefore
				// leaves the send queue intact, and its telegrams stay available for an RCON
				// resend.
				if (isAnyAckedTele)
				{
					while (true)
					{
						KeyValuePair<int, ICompressibleTelegram> teleQueuePair = sentTelegrams.Dequeue();

						logger.Debug("ProtocolFramer20Rubicon: Telegram with Sequence No " + teleQueuePair.Key + " has been ACKed, Telegram has been removed");

						List<KeyValuePair<int,int>> ackAusArchivEntfernen = new List<KeyValuePair<int,int>>();
						Boolean isValidAck = false;
						// Entries are scanned in insertion order, and every entry before the match
						// is collected as well, so older archive entries are discarded with it. If
						// no entry matches, none are removed.
						foreach (KeyValuePair<int,int> ackInArchiv in serialMap.LastSentACK)
						{
							logger.Debug("ProtocolFramer20Rubicon: Check if Sequence No " + ackInArchiv.Key + " has been ACKed with this Telegram...");
							ackAusArchivEntfernen.Add(ackInArchiv);
							if (teleQueuePair.Key == ackInArchiv.Key)
							{
								logger.Debug("ProtocolFramer20Rubicon: " + ackInArchiv.Key + " has been ACKed, clean up received Telegrams list...");
								// Dequeues received sequences from the front up to and including
								// the stored one. Example: a queue of 3,4,5,6 with stored value 5
								// leaves 6.
								if (receivedTelegrams.Contains(ackInArchiv.Value))
								{
									Int32 dequeuedTele;

									do
									{
										dequeuedTele = receivedTelegrams.Dequeue();
										logger.Debug("ProtocolFramer20Rubicon: removed " + dequeuedTele + " from received Telegrams");
									}
									while (dequeuedTele != ackInArchiv.Value);
								}

								isValidAck = true;
							}//if

							if (isValidAck) break;
						}//foreach

						if (isValidAck)
						{
							foreach (KeyValuePair<int,int> ackAusAchivEntf in ackAusArchivEntfernen)
							{
								serialMap.LastSentACK.Remove(ackAusAchivEntf);
							}
						}


						// Stops after dequeuing the acknowledged sequence, so telegrams sent after
						// it stay queued.
						if (teleQueuePair.Key == (header.OpcodeParam + 255) % 256)
						{
							break;
						}
					}
				}

				//Limit the number of remembered received sequence numbers
                while (receivedTelegrams.Count > 10)
				{
					// Keeps at most 10 received sequences. Each evicted sequence also removes the
					// LastSentACK entries that pointed at it.
					Int32 removedTele = receivedTelegrams.Dequeue();
					logger.Debug("ProtocolFramer20Rubicon: Received Telegrams limit EXCEEDED - removed " + removedTele + " from received Telegrams");
					//Check, if Sequence is in ACK-Archive, remove it then
					List<KeyValuePair<int,int>> helperList = new List<KeyValuePair<int,int>>();
					foreach (KeyValuePair<int,int> teleAckPair in serialMap.LastSentACK)
					{
						if (teleAckPair.Value == removedTele) helperList.Add(teleAckPair);
					}

					foreach (KeyValuePair<int,int> deleteAckPair in helperList)
					{
						logger.Debug("ProtocolFramer20Rubicon: Removed MySeq " + deleteAckPair.Key + " LastReceived Seq " + deleteAckPair.Value);
						serialMap.LastSentACK.Remove(deleteAckPair);
					}
				}

				logger.Debug("ProtocolFramer20Rubicon: ACK Summary: sentTelegrams.Count=" + sentTelegrams.Count + " receivedTelegrams.Count=" + receivedTelegrams.Count + "  mDictSerialToClientData[serialNoThisConnection].LastSentACK.Count=" + serialMap.LastSentACK.Count);
			}
		}

		/// <summary>
		/// Raises ReceivedData with a locally built ACK_INSTR telegram that carries the sent
		/// telegram's serial and number, before any reply comes from the device. SendTelegram calls
		/// it for first sends only, never for resends.
		/// </summary>
		private void SimulateAck(Int32 teleGramSerial, byte teleGramNumber)
		{
			//Call Event with Ack-Data
			CompressibleTelegram tele = new CompressibleTelegram(
                teleGramSerial, 
                Type0_Instruction.ACK_INSTR);
			tele.TelegramNumber = teleGramNumber;
            tele.CheckSumCalculator = CrcCheckSumCalculator.Instance;

			if (ReceivedData != null)
			{
				ReceivedData(this, new ReceivedTelegram_EventArgs(tele));
			}
		}

		/// <summary>
		/// Sends a bare four-byte header whose length byte is 0, which matches the header-only case
		/// in ReadTelegramType0FromNetworkStream. When header.Serial has a session, the buffer goes
		/// through that session's send queue; otherwise it is written synchronously on the calling
		/// thread. It returns false only when the write could not be started or failed.
		/// </summary>
		private Boolean SendHeader(TcpClient tcpClient, ProtocolFramer20RubiconHeader header)
		{
            logger.Debug("ProtocolFramer20Rubicon: SendHeader: Entering SendHeader for Device " + header.Serial);
						
			byte[] buffer = new byte[ProtocolFramer20RubiconHeader.HEADER_LENGTH];//includes the 1 byte length

			buffer[0] = 0;
			buffer[1] = (byte)header.Opcode;
			buffer[2] = (byte)header.Sequence;
			buffer[3] = (byte)header.OpcodeParam;
			
			ThreadTcpClientData clientData;
			Boolean containsKey;
			lock(dictLock)
			{
				// The lookup uses header.Serial rather than the socket, so a header whose Serial
				// does not name a session takes the synchronous path.
				containsKey = mDictSerialToClientData.TryGetValue(header.Serial, out clientData);
			}

			if(containsKey)//Fall wir nen zugehörigen Rx-Thread haben
			{
				bool sendRightNow = false;
				lock(clientData.TcpSendBufferSync)
				{
					// IsSending marks an outstanding BeginWrite. While it is set, buffers wait in
					// TcpSendBuffer and TcpWriteDone sends them in order, so frames from different
					// callers are not interleaved on the stream.
					if (clientData.IsSending)
					{
						//add to queue
						clientData.TcpSendBuffer.Enqueue(buffer);
                        logger.Debug("ProtocolFramer20Rubicon: SendHeader: Enqueing Header for Device " + header.Serial);
                    }
					else
					{
						clientData.IsSending = true;
						sendRightNow = true;
					}
					
				}

				if (sendRightNow)
				{
					try
					{
						NetworkStream netStream = tcpClient.GetStream();
						netStream.BeginWrite(buffer, 0, buffer.Length, new AsyncCallback(TcpWriteDone), new TcpWriteDoneParam(tcpClient, clientData));
                        logger.Debug("ProtocolFramer20Rubicon: SendHeader: BeginWrite invoked for Device " + header.Serial);
                    }
                    catch (Exception e)
					{
						// Clears the flag so that later sends start their own write instead of
						// queueing behind a write that never started.
						clientData.IsSending = false;
						tcpClient.Close();
                        logger.Debug("ProtocolFramer20Rubicon: SendHeader: Exception in GetStream()/BeginWrite(): " + e.Message);


						return false;
					}
				}//sendNow
				//else: Wait for Data to be sent

				return true;
			}
			else//Dann halt im Connect-Thread senden
			{	
				try
				{
					logger.Debug("ProtocolFramer20Rubicon: SendHeader - before send");
					// Blocking write; the catch only logs and leaves the socket open.
					tcpClient.GetStream().Write(buffer, 0, buffer.Length);
										
					logger.Debug("ProtocolFramer20Rubicon: Header sent with Opcode: " + (int)header.Opcode + " Opcode Param: " + header.OpcodeParam + " Sequence: " + header.Sequence);
				
					return true;
				}
				catch (Exception e)
				{
					logger.Error("ProtocolFramer20Rubicon: Exception in SendHeader: " + e.Message);
					return false;
				}
			}
		}

		/// <summary>
		/// Serializes session setup per device across threads with a named system mutex whose name
		/// is the serial number. Serials of 0 or less are skipped, which covers the initial -1.
		/// OpenExisting throws when no such mutex exists, and the catch then creates it unowned
		/// before the wait.
		/// </summary>
		private void SyncPointEnter(Int32 serial)
		{
			if (serial <= 0) return;

			String mutexName = serial.ToString();
			Mutex mtx = null;
			try 
			{ 
				mtx = Mutex.OpenExisting(mutexName); 
			}
			catch 
			{ 
				mtx = new Mutex(false, mutexName); 
			}
			// WaitOne blocks until the mutex is free, and the thread then owns it until it calls
			// SyncPointExit on that same thread.
			mtx.WaitOne();
		}

		/// <summary>
		/// Releases the serial's mutex. ReleaseMutex throws when the calling thread does not own
		/// the mutex, and the empty catch absorbs that as well as a missing mutex.
		/// </summary>
		private void SyncPointExit(Int32 serial)
		{
			try
			{
                if (serial <= 0) return;

                String mutexName = serial.ToString();
				Mutex mtx = Mutex.OpenExisting(mutexName); 
				mtx.ReleaseMutex();
			}
			catch {}
		}

		/// <summary>
		/// Opens Tcp interface for communication with wireless device.
		/// </summary>
		/// <returns>true if succesfull</returns>
		public bool Open()
		{
			//Open a network socket for processing connect requests
			mEventServerHasStopped = new ManualResetEvent(false);
			mStopTcpServer = false; // before the thread starts, so that a Close right after Open is not lost

			// Returns true as soon as the thread starts, so listener bind errors show up only in
			// the log and in IsOpen.
			mTcpServerThread = new Thread(new ParameterizedThreadStart(ThreadProcTcpServer));
			mTcpServerThread.Name="TcpServer";
			mTcpServerThread.Start();

			return true;
		}

		/// <summary>
		/// Close TCP listening port and disconnect currently connected device.
		/// </summary>
		public void Close()
		{
			// Close relies on Open having created mEventServerHasStopped. It blocks until the
			// server thread has left its accept loop, which checks the flag every 5 ms while idle.
			mStopTcpServer = true;
			mEventServerHasStopped.WaitOne();

			Thread[] threadArray=null;

			lock(dictLock)
			{
				// dictLock stays held while waiting, so new sends and reader threads that need it
				// block here. Each session waits at most 100 × 20 ms = 2 s for its write chain to
				// finish.
				foreach (ThreadTcpClientData data in this.mDictSerialToClientData.Values)
				{
					// the telegrams still queued for the terminal go out before its connection closes
					for (int i = 0; data.IsSending && i < 100; i++)
						Thread.Sleep(20);
					data.Client.Close();
				}

				// After the dictionary is cleared, NotifyClientGone finds no session, so threads
				// that end after this point raise no ClientGone.
				this.mDictSerialToClientData.Clear();
			}

			lock (listLock)
			{
				threadArray = this.mClientThreads.ToArray();
			}

			// Each live client thread gets 500 ms to exit after its socket was closed above; a
			// thread that has not exited by then is aborted.
			foreach (Thread t in threadArray)
			{
				logger.Debug("Thread {0} still in list. Alive: {1}", t.Name, t.IsAlive);
				if (t.IsAlive)
				{
                    bool exited = t.Join(500);
                    if (!exited)
                    {
                        t.Abort();
                    }
				}

			}
			// Threads that removed themselves in the meantime are already gone; this drops the
			// rest.
			lock (listLock)
			{
				this.mClientThreads.Clear();
			}
		}

		/// <summary>
		/// Returns TRUE if TCP server is running for connection with hermes.
		/// </summary>
		public bool IsOpen
		{
			get
			{
				return mIsTcpServerRunning;
			}
		}

        /// <summary>
        /// Each of the four logging helpers writes only when its writer is set. Received telegrams
        /// are logged after the duplicate check, and sent ones only on first sends.
        /// </summary>
        private void DoTeleLogForReceivedTele(ITelegramType0 tele)
        {
            if (_teleLogFile != null)
            {
                _teleLogFile.WriteReceivedTele(tele);
            }
        }

        private void DoTeleLogForSendTele(ITelegramType0 tele)
        {
            if (_teleLogFile != null)
            {
                _teleLogFile.WriteSendTele(tele);
            }
        }

        private void DoSerialTeleLogForReceivedTele(ITelegramType0 tele)
        {
            if (_serialTeleLogFile != null)
            {
                _serialTeleLogFile.WriteReceivedTele(tele);
            }
        }

        private void DoSerialTeleLogForSendTele(ITelegramType0 tele)
        {
            if (_serialTeleLogFile != null)
            {
                _serialTeleLogFile.WriteSendTele(tele);
            }
        }

        /// <summary>
        /// Setting a writer disposes the previous one through DisableTeleLogWriter, so a writer
        /// must not be used again after it has been replaced.
        /// </summary>
        public IZalmetroTeleLogfileWriter TeleLogWriter
        {
            get
            {
                return _teleLogFile;
            }
            set
            {
                DisableTeleLogWriter();
                _teleLogFile = value;
            }
        }
        
        /// <summary>
        /// Unlike TeleLogWriter, the setter writes an opening marker line with the current log time
        /// to the new writer. The disable path writes a matching closing line before it disposes
        /// the writer.
        /// </summary>
        public IZalmetroTeleLogfileWriter SerialTeleLogWriter
        {
            get
            {
                return _serialTeleLogFile;
            }
            set
            {
                DisableSerialTeleLogWriter();
                _serialTeleLogFile = value;

                //for DrvApi as well because this sets WelraNor.SetupCommx
                StringBuilder sb = new StringBuilder("****  ");
                OMTeleLogFormater.AppendLogTime(sb);
                sb.Append(" Opening SerialTeleLogWriter");
                _serialTeleLogFile.Write(sb.ToString());
            }
        }

		/// <summary>
		/// Send data through TCP.
		/// </summary>
		public void SendTelegram(ICompressibleTelegram data, int RetryCounter)
		{
			// Delegates with SEQ -1, which marks a first send: a new sequence is assigned, and the
			// telegram is logged and kept for resend.
			this.SendTelegram(data, RetryCounter, -1);
		}

		/// <summary>
		/// Send data through TCP.
		/// Special case: SendTelegram with SEQ != -1 is a resend. SEQ is the Sequence Number that has been used for the original send attempt.
		/// </summary>
		public void SendTelegram(ICompressibleTelegram data, int RetryCounter, Int32 SEQ = -1)
		{
            logger.Debug("ProtocolFramer20Rubicon: Entered SendTelegram");
            if (data == null)
			{
				return;
			}

			Boolean containsKey = false;
			lock(dictLock)
			{
				containsKey = mDictSerialToClientData.ContainsKey(data.SerialNumber);
			}
			
			if (!containsKey)
			{
				return;
			}

            ICompressor compressor = null;
            TcpClient tcpClient;
            lock (dictLock)
            {
				tcpClient = mDictSerialToClientData[data.SerialNumber].Client;
                compressor = mDictSerialToClientData[data.SerialNumber].Compressor;
            }
			
            try
			{
                // Builds the full telegram, undoes the DLE doubling and then drops two leading and
                // two trailing bytes; the receive side pads those positions back with zeros.
                // Example: a 30-byte unstuffed telegram yields a 26-byte payload.
                Byte[] buffer = data.BuildTelegram();
                byte[] buffer2 = TelegramBase.RemoveDLEDoubleing(buffer);
                byte[] teleType0PayloadData = new byte[buffer2.Length - 4];
                Array.Copy(buffer2, 2, teleType0PayloadData, 0, teleType0PayloadData.Length);
                
                Stopwatch stopWatch = new Stopwatch();
                Int32 uncompressedByteCount = teleType0PayloadData.Length;
                LogByteData(teleType0PayloadData, "Uncompressed");
                
                stopWatch.Start();
                // Compression uses the session's compressor, chosen at CON or RCON time, and the
                // length written below is the compressed length.
                teleType0PayloadData = compressor.Compress(teleType0PayloadData);
                stopWatch.Stop();
                LogByteData(teleType0PayloadData, "Compressed");

                Int64 msElapsed = stopWatch.ElapsedMilliseconds;
                LogCompressionStats(uncompressedByteCount, teleType0PayloadData.Length, msElapsed, "Compressing");

                //add room for length+opcode+sequence+copcparam
				byte[] tcpTelegramBuffer = new byte[teleType0PayloadData.Length + ProtocolFramer20RubiconHeader.HEADER_LENGTH];

				//copy payload for sending to tcp telegram buffer
				Array.Copy(teleType0PayloadData, 0, tcpTelegramBuffer, ProtocolFramer20RubiconHeader.HEADER_LENGTH, teleType0PayloadData.Length);

				// The length travels in one byte, which the other end reads back with a single
				// ReadByte.
				tcpTelegramBuffer[0] = (Byte)(teleType0PayloadData.Length);
				// Byte 1 is the opcode slot, as in SendHeader, so the session's compressor type
				// decides which opcode value goes out.
				if (compressor is BrotliCompressor)
				{
                    tcpTelegramBuffer[1] = 8;
                    
				}
				else
				{
                    tcpTelegramBuffer[1] = 1;
				}

				// Logs are written only for first sends; resends from RCON are not logged again.
				if (SEQ == -1)
				{
					DoTeleLogForSendTele(data);
					DoSerialTeleLogForSendTele(data);
				}

					ThreadTcpClientData dataOfConnection;
					lock(dictLock)
					{
						dataOfConnection = mDictSerialToClientData[data.SerialNumber];
					}

					// SendSync turns sequence assignment, the SentTelegrams and LastSentACK
					// updates and the hand-off to the send queue into one step, so telegrams enter
					// the stream in sequence order.
					lock(dataOfConnection.SendSync)
					{
						Int32 lastReceivedTelegramSeq = dataOfConnection.LastReceivedSEQ;

						if (SEQ == -1)
						{
							// Example: MySEQ 255 goes out as 255 and MySEQ wraps to 0. The pair
							// (sequence, LastReceivedSEQ) lets DoAck clear the received sequences
							// this telegram acknowledged once the device acknowledges it.
							Int32 telegramSeq = dataOfConnection.MySEQ;
							tcpTelegramBuffer[2] = (Byte)(telegramSeq);
							dataOfConnection.SentTelegrams.Enqueue(new KeyValuePair<int,ICompressibleTelegram>(telegramSeq, data));
							dataOfConnection.LastSentACK.Add(new KeyValuePair<int,int>(telegramSeq, lastReceivedTelegramSeq));
							dataOfConnection.MySEQ = (telegramSeq + 1)%256;
							// Key: Sequence Number of sent Telegram, Value: Sequence Number of last received Telegram
							


                            //Fire events for loggers immediately for Target-DevelovementWindows, etc.
							this.SimulateAck(data.SerialNumber, data.TelegramNumber);
						}
						else
						{
							// A resend reuses the original sequence and leaves MySEQ,
							// SentTelegrams and LastSentACK unchanged.
							tcpTelegramBuffer[2] = (Byte)(SEQ);
						}

                        // The byte cast wraps: a LastReceivedSEQ of 255 gives 256, which is sent
                        // as 0, the same value ProcessTelegram computes with % 256.
                        tcpTelegramBuffer[3] = (Byte)(lastReceivedTelegramSeq + 1);//include Sequence+1 Number of Telegram since last received Telegram

						bool sendRightNow = false;
						lock(dataOfConnection.TcpSendBufferSync)
						{
							// Same single-writer hand-off as SendHeader: the first caller starts
							// BeginWrite, and later callers queue until TcpWriteDone picks them
							// up.
							if (dataOfConnection.IsSending)
							{
								//add to queue
								dataOfConnection.TcpSendBuffer.Enqueue(tcpTelegramBuffer);
                                logger.Debug("ProtocolFramer20Rubicon: SendTelegram: Enqueing Telegram with Number " + data.TelegramNumber + " for Device " + data.SerialNumber);
                            }
							else
							{
								dataOfConnection.IsSending = true;
								sendRightNow = true;
							}
							
						}

						if (sendRightNow)
						{
							try
							{
								NetworkStream netStream = tcpClient.GetStream();
								netStream.BeginWrite(tcpTelegramBuffer, 0, tcpTelegramBuffer.Length, new AsyncCallback(TcpWriteDone), new TcpWriteDoneParam(tcpClient, dataOfConnection));
                                logger.Debug("ProtocolFramer20Rubicon: SendTelegram: BeginWrite for Telegram with Number " + data.TelegramNumber +" invoked for Device " + data.SerialNumber);
                            }
                            catch (Exception e)
							{
								// Returning here skips the outer catch, so the socket is closed
								// only once. On a first send the telegram is already in
								// SentTelegrams and stays there for a later RCON resend.
								dataOfConnection.IsSending = false;
								tcpClient.Close();
                                logger.Debug("ProtocolFramer20Rubicon: SendTelegram: Exception in GetStream()/BeginWrite(): " + e.Message);
                                return;
                            }
						}
					}//Ende: lock(SendSync)

                logger.Debug("Leaving ProtocolFramer20Rubicon - SendTelegram");
			}
			catch (Exception e)
			{
				logger.Error("ProtocolFramer20Rubicon: Exception in SendTelegram: " + e.ToString());
				// Any failure while building, compressing or framing closes the session's socket,
				// which ends its reader thread.
				tcpClient.Close();
			}
		}//Ende: SendTelegram 

		/// <summary>
		/// Async Send callback method
		/// </summary>
		/// <param name="ar">result of the asynchronous write</param>
		public void TcpWriteDone(IAsyncResult ar)
		{
			// Runs on a thread-pool thread when a BeginWrite finishes. It ends that write, then
			// under TcpSendBufferSync either takes the next queued buffer or clears IsSending. The
			// senders use the same lock, so on this path a buffer cannot be left in the queue
			// while IsSending is false.
			TcpWriteDoneParam param = ar.AsyncState as TcpWriteDoneParam;
			try
			{
				param.TcpClient.GetStream().EndWrite(ar);
                logger.Debug("ProtocolFramer20Rubicon: TcpWriteDone: Finished sending Telegram");
                //Now look in SendTelegram Buffer to see if we have to send another telegram
                byte[] nextEntry = null;

				lock(param.ClientData.TcpSendBufferSync)
				{
                    if (param.ClientData.TcpSendBuffer.Count > 0)
					{
                        logger.Debug("ProtocolFramer20Rubicon: TcpWriteDone: TcpSendBuffer queue has " + param.ClientData.TcpSendBuffer.Count + " Entries");
                        nextEntry = param.ClientData.TcpSendBuffer.Dequeue();
					}

					if (nextEntry == null)
					{
						param.ClientData.IsSending = false;
					}
				}//lock

				if (nextEntry != null)
				{
					// Starts the next write with the same param, so the chain continues until the
					// queue is empty.
					param.TcpClient.GetStream().BeginWrite(nextEntry, 0, nextEntry.Length, new AsyncCallback(TcpWriteDone), param);
                    logger.Debug("ProtocolFramer20Rubicon: TcpWriteDone: Invoking next BeginWrite");
                }
				//else done, nothing else to do
			}//try
			catch (Exception e)
			{
				//sollte nicht passieren
				param.ClientData.IsSending = false;
				// Closing the socket makes the reader thread's next read fail, which ends the
				// connection until the device reconnects.
				param.TcpClient.Close();

                logger.Error("ProtocolFramer20Rubicon: TcpWriteDone: Exception: " + e.Message);
            }
		}

        /// <summary>
        /// Event to inform upper layer when new packet was received
        /// </summary>
        public event ReceivedDataEventHandler ReceivedData;

        /// <summary>
        /// Event to inform upper layer when the connection of a device is gone (the device did not reconnect meanwhile)
        /// </summary>
        public event EventHandler<ClientGoneEventArgs> ClientGone;

        /// <summary>
        /// Raises ClientGone only when the serial still has a session whose client is this very
        /// socket. After a reconnect on a new socket, or after Close has cleared the sessions,
        /// nothing is raised. The event is raised outside dictLock, and the session itself stays in
        /// the dictionary.
        /// </summary>
        private void NotifyClientGone(Int32 serial, TcpClient tcpClient)
        {
            ThreadTcpClientData data;
            lock (dictLock)
            {
                if (!mDictSerialToClientData.TryGetValue(serial, out data) || data.Client != tcpClient)
                    return;
            }
            if (ClientGone != null)
                ClientGone(this, new ClientGoneEventArgs(serial));
        }

        /// <summary>
        /// Disposes and forgets the writer; a call made when no writer is set does nothing.
        /// </summary>
        public void DisableTeleLogWriter()
        {
            if (_teleLogFile != null)
            {
                _teleLogFile.Dispose();
                _teleLogFile = null;
            }
        }

        public void DisableSerialTeleLogWriter()
        {
            if (_serialTeleLogFile != null)
            {
                //for DrvApi as well because this sets WelraNor.SetupCommx
                StringBuilder sb = new StringBuilder("****  ");
                OMTeleLogFormater.AppendLogTime(sb);
                sb.Append(" Closing SerialTeleLogWriter");
                _serialTeleLogFile.Write(sb.ToString());

                _serialTeleLogFile.Dispose();
                _serialTeleLogFile = null;
            }
        }

        /// <summary>
        /// Returns the remote address of the serial's current socket, or null when the serial has
        /// no session or the endpoint is not an IPEndPoint. Only the lookup runs under dictLock.
        /// </summary>
        public IPAddress GetIPAddress(int serialNumber)
        {
            TcpClient client = null;
            lock (dictLock)
            {
                if (mDictSerialToClientData.ContainsKey(serialNumber))
                {
                    client = mDictSerialToClientData[serialNumber].Client;
                }
            }
            if (client != null)
            {
                IPEndPoint ep = client.Client.RemoteEndPoint as IPEndPoint;
                if (ep != null)
                {
                    return ep.Address;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Dispose calls Close, which needs Open to have run first; the _disposed flag turns any
        /// second call into a no-op.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                // make sure nothing can come after DisableTeleLogWriter
                Close();

                DisableTeleLogWriter();
                DisableSerialTeleLogWriter();
            }
        }
    }
}
