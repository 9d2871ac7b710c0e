/*
 * Drives a Galvonia 7 device over a TCP connection using length-prefixed protobuf messages, and
 * defines the event argument types that report an upload's start, percentage progress and final
 * result. RubiconChannel opens the socket to a fixed port when it is constructed, and hands out
 * the same network stream for writing requests and for reading responses. RubiconApiModel builds
 * each Request through a callback, writes it, then blocks until it reads one Response, so every
 * command is one strictly ordered round trip. SendFile streams a file as a sequence of 1 MiB chunk
 * requests, each waiting for its own response, and another thread can stop it through
 * AbortSendFile.
 */
using System;
using System.IO;
using System.Net;
using GALVONIA.WelraNor.Settings;
using Com.Fenvivia.Danube.Systemcenteragent.Protobuf;
using GALVONIA.WelraNor.Devices.Rubicon;

namespace GALVONIA.WelraNor.Devices.Galvonia7
{
    internal class UploaderStartedEventArgs : EventArgs
    {
        private readonly RubiconUpgradeType _upgradeType;
        public UploaderStartedEventArgs( RubiconUpgradeType upgradeType )
        {
            _upgradeType = upgradeType;
        }
        public RubiconUpgradeType UpgradeType
        {
            get
            {
                return _upgradeType;
            }
        }
    }

    internal class UploaderInProgressEventArgs : EventArgs
    {
        private readonly int _progress;
        public UploaderInProgressEventArgs( int progress )
        {
            _progress = progress;
        }
        public int Progress
        {
            get
            {
                return _progress;
            }
        }
    }

    internal class UploaderEventArgs : EventArgs
    {
        private readonly Galvonia7UploaderResult _result;
        private readonly string _error = string.Empty;

        /// <summary>
        /// Used for outcomes that carry no message, so Error keeps the empty string from the field
        /// initializer.
        /// </summary>
        public UploaderEventArgs( Galvonia7UploaderResult result )
        {
            _result = result;
        }

        /// <summary>
        /// A failure described by text always forces Result to Error, so consumers can branch on
        /// Result alone and read Error for the detail.
        /// </summary>
        public UploaderEventArgs( string error )
        {
            _result = Galvonia7UploaderResult.Error;
            _error = error;
        }


        public Galvonia7UploaderResult Result
        {
            get
            {
                return _result;
            }
        }

        public string Error
        {
            get
            {
                return _error;
            }
        }
    }

    internal sealed class RubiconApiModel
    {
        /// <summary>
        /// Maximum payload per SendFile request is 1048576 bytes (1 MiB), so a file needs
        /// ceil(length / ChunkSize) requests; for example, a 2.5 MiB file takes three.
        /// </summary>
        public const int ChunkSize = 1048576;
        /// <summary>
        /// Callers receive the whole file length and the byte count of the chunk just sent, not a
        /// running total, so they must add up the processed bytes themselves.
        /// </summary>
        public delegate void SendFileProgressDelegate( long total, long processed );

        private readonly IRubiconChannel _channel;

        /// <summary>
        /// Turns byte increments into whole-percent notifications and fires the callback only when
        /// the integer percentage changes.
        /// </summary>
        private class Progress
        {
            private long total;
            private Action<int> progress;
            private long totalProcessed;
            private int lastProgress = -1;

            public Progress( long total, Action<int> progress )
            {
                this.total = total;
                this.progress = progress;
            }

            /// <summary>
            /// Starts the running total at a non-zero offset, so the percentages count bytes that
            /// were handled earlier.
            /// </summary>
            public Progress( long total, long alreadyProcessed, Action<int> progress )
                : this( total, progress )
            {
                totalProcessed = alreadyProcessed;
            }

            /// <summary>
            /// Adds the increment to the running total and truncates the percentage. With a total
            /// of 4000, increments of 1000 and then 30 give 25 and then 25 (1030/4000 = 25.75), so
            /// the second call is suppressed. A negative total disables reporting, and because
            /// lastProgress starts at -1 the first computed value is always reported, even 0.
            /// </summary>
            public void DoProgress( long processed )
            {
                totalProcessed += processed;
                if ( this.progress != null && this.total > -1 )
                {
                    int percent = ( int )( ( ( float )totalProcessed / ( float )this.total ) * 100 );
                    if ( percent != lastProgress )
                    {
                        this.progress( percent );
                        lastProgress = percent;
                    }
                }
            }
        }

        /// <summary>
        /// Volatile so that a write from AbortSendFile on another thread is seen by the SendFile
        /// loop, which rereads the flag before each chunk and before each progress callback.
        /// </summary>
        private volatile bool _abortSendFile;

        public RubiconApiModel( IRubiconChannel rubiconChannel )
        {
            _channel = rubiconChannel;
        }

        /// <summary>
        /// Sends a request whose only payload is an empty GetDeviceInfoRequest and returns just the
        /// GetDeviceInfoResponse member of the reply.
        /// </summary>
        public GetDeviceInfoResponse GetDeviceInfo()
        {
            DoRequest( ( x ) =>
                           {
                               x.GetDeviceInfoRequest = new GetDeviceInfoRequest();
                           } );
            var response = GetResponse();
            return response.GetDeviceInfoResponse;
        }

        public GetCradleInfoResponse GetCradleInfo()
        {
            DoRequest( ( x ) =>
                           {
                               x.GetCradleInfoRequest = new GetCradleInfoRequest();
                           } );
            var response = GetResponse();
            return response.GetCradleInfoResponse;
        }

        /// <summary>
        /// Only raises a flag. The chunk already in flight still completes, then SendFile skips
        /// that chunk's progress callback and stops before reading another.
        /// </summary>
        public void AbortSendFile()
        {
            _abortSendFile = true;
        }

        /// <summary>
        /// Needs a seekable stream because Position and Length are read for every chunk. Returns
        /// the response to the last chunk sent, or the first response that reports an error, or
        /// null when nothing was sent, as with an empty stream.
        /// </summary>
        public SendFileResponse SendFile( Stream file, string destinationPath, SendFileProgressDelegate progress )
        {
            // Clears any abort left from an earlier transfer, so an AbortSendFile call made before
            // this method starts has no effect.
            _abortSendFile = false;
            var chunk = new byte[ChunkSize];
            int readCounter;
            SendFileResponse result = null;
            ChunkType chunkType = ChunkType.CHUNKFIRST;

            while ( ( !_abortSendFile ) && ( ( readCounter = file.Read( chunk, 0, chunk.Length ) ) > 0 ) )
            {
                // Marks the chunk that ends the stream as last, unless it is also the first, so a
                // file of at most 1 MiB goes out as a single CHUNKFIRST. At exactly 2 MiB the
                // second chunk reaches Position == Length and is sent as CHUNKLAST; a 2.5 MiB file
                // goes out as FIRST, OTHER, LAST.
                if ( file.Position == file.Length && chunkType != ChunkType.CHUNKFIRST )
                {
                    chunkType = ChunkType.CHUNKLAST;
                }

                // Copies a short read into an array of exactly that size, so FileContent holds
                // only the bytes just read and none left over from the previous chunk.
                if ( readCounter != ChunkSize )
                {
                    var newChunk = new byte[readCounter];
                    Array.Copy( chunk, newChunk, readCounter );
                    chunk = newChunk;
                }

                result = SendFile( chunk, destinationPath, chunkType, file.Length );
                // Stops at the first error the device reports and returns that response, so no
                // further chunks are sent.
                if ( result.Result.Error ) break;

                if ( !_abortSendFile && progress != null )
                    progress( file.Length, readCounter );

                // Each chunk after the first is OTHER unless the end-of-stream check above turns
                // it into LAST.
                chunkType = ChunkType.CHUNKOTHER;
            }
            return result;
        }

        /// <summary>
        /// Each chunk carries the total file length along with its content and position marker, and
        /// the device's response is awaited before the next chunk is read.
        /// </summary>
        private SendFileResponse SendFile( byte[] chunkContent, string destinationPath, ChunkType chunkType, long fileLength )
        {
            DoRequest( ( x ) =>
                           {
                               x.SendFileRequest = new SendFileRequest
                                                       {
                                                           DestinationPath = destinationPath,
                                                           FileContent = chunkContent,
                                                           FileSize = fileLength,
                                                           ChunkType = chunkType
                                                       };
                           } );
            var response = GetResponse();
            return response.SendFileResponse;
        }

        public InstallFirmwareResponse InstallFirmware( string packageUrl )
        {
            DoRequest( ( x ) =>
                           {
                               x.InstallFirmwareRequest = new InstallFirmwareRequest { PackageUrl = packageUrl };
                           } );
            var response = GetResponse();
            return response.InstallFirmwareResponse;
        }

        /// <summary>
        /// Set beltprinter emulation image.
        /// </summary>
        /// <param name="imgPath">Image path in Galvonia 7.</param>
        /// <param name="imgNr">Image number 1-n.</param>
        /// <returns>Result of the beltprinter image set command.</returns>
        public SetEmulationBeltprinterImageResponse SetBeltprinterImage( string imgPath, int imgNr )
        {
            DoRequest( ( x ) =>
            {
                x.SetEmulationBeltprinterImageRequest = new SetEmulationBeltprinterImageRequest { Path = imgPath, Number = imgNr };
            } );
            var response = GetResponse();
            return response.SetEmulationBeltprinterImageResponse;
        }

        /// <summary>
        /// Set menu card emulation.
        /// </summary>
        /// <param name="mcPath">Menucard path in Galvonia 7.</param>
        /// <returns>Result of the menu card set command.</returns>
        public SetEmulationMenuCardResponse SetMenucard( string mcPath )
        {
            DoRequest( ( x ) =>
            {
                x.SetEmulationMenuCardRequest = new SetEmulationMenuCardRequest { Path = mcPath };
            } );
            var response = GetResponse();
            return response.SetEmulationMenuCardResponse;
        }

        /// <summary>
        /// Sets the network configuration of Galvonia 7.
        /// </summary>
        /// <param name="ipAddress">IP address.</param>
        /// <param name="port">Port.</param>
        /// <returns>Result of the host configuration set request.</returns>
        public SetHostConfigurationResponse SetHostConfiguration( string ipAddress, int port )
        {
            DoRequest( ( x ) =>
            {
                x.SetHostConfigurationRequest = new SetHostConfigurationRequest { Address = ipAddress, Port = port };
            } );
            var response = GetResponse();
            return response.SetHostConfigurationResponse;
        }

        /// <summary>
        /// Gets the network configuration in Galvonia 7.
        /// </summary>
        /// <returns>Network configuration</returns>
        public GetNetworkConfigResponse GetNetworkConfig()
        {
            DoRequest( ( x ) =>
            {
                x.GetNetworkConfigRequest = new GetNetworkConfigRequest();
            } );
            var response = GetResponse();
            return response.GetNetworkConfigResponse;
        }

        /// <summary>
        /// Requests a zipped Galvonia 7 log which can be fetch from the default upload directory.
        /// </summary>
        public UploadLogFilesResponse UploadLogFiles()
        {
            DoRequest( ( x ) =>
            {
                x.UploadLogFilesRequest = new UploadLogFilesRequest();
            } );
            var response = GetResponse();
            return response.UploadLogFilesResponse;
        }

        /// <summary>
        /// The callback fills in one request member on a fresh Request, which is written with a
        /// Base128 varint length prefix so the reader can find message boundaries on the continuous
        /// TCP stream.
        /// </summary>
        private void DoRequest( Action<Request> requestType )
        {
            var request = new Request();
            requestType( request );
            ProtoBuf.Serializer.SerializeWithLengthPrefix( _channel.GetRequestStream(), request, ProtoBuf.PrefixStyle.Base128 );
        }

        /// <summary>
        /// Must follow a DoRequest on the same channel, and blocks until it reads one
        /// length-prefixed Response. A null result is turned into an InvalidOperationException, so
        /// callers never get a missing response back.
        /// </summary>
        private Response GetResponse()
        {
            var response = ProtoBuf.Serializer.DeserializeWithLengthPrefix<Response>( _channel.GetResponseStream(), ProtoBuf.PrefixStyle.Base128 );
            if ( response == null )
            {
                throw new InvalidOperationException( "Device returns wrong response <Null>" );
            }
            return response;
        }
    }

    internal class RubiconChannel : IRubiconChannel
    {
        /// <summary>
        /// Every connection goes to this fixed TCP port on the given address.
        /// </summary>
        private const int rubiconPort = 7005;

        private readonly IPEndPoint _endPoint;
        private readonly System.Net.Sockets.TcpClient _client = new System.Net.Sockets.TcpClient();

        /// <summary>
        /// Connects synchronously inside the constructor. If connecting throws, the TcpClient is
        /// disposed before the exception is rethrown, so a failed construction leaves no open
        /// socket.
        /// </summary>
        public RubiconChannel( IPAddress address )
        {
            _endPoint = new IPEndPoint( address, rubiconPort );
            try
            {
                Connect();
            }
            catch
            {
                ( ( IDisposable )_client ).Dispose();
                throw;
            }
        }

        void Connect()
        {
            _client.Connect( _endPoint );
        }

        /// <summary>
        /// Request and response use the same NetworkStream of the one connection; only the order of
        /// writes and reads tells them apart.
        /// </summary>
        public Stream GetRequestStream()
        {
            return _client.GetStream();
        }

        /// <summary>
        /// Reports the local address and port chosen for the connection, which exists only while
        /// connected.
        /// </summary>
        public IPEndPoint GetLocalEndpoint()
        {
            return ( IPEndPoint )_client.Client.LocalEndPoint;
        }

        public Stream GetResponseStream()
        {
            return _client.GetStream();
        }

        public void Dispose()
        {
            if ( _client != null )
                ( ( IDisposable )_client ).Dispose();
        }
    }
}
