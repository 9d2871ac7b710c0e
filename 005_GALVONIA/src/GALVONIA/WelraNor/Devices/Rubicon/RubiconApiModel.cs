/*
 * Drives a device over an IRubiconChannel using length-prefixed protobuf messages. Each public
 * call wraps one sub-request in a Request envelope, writes it with DoRequest, and then reads the
 * next Response with GetResponse. Replies are matched to requests only by this strict
 * write-then-read order, so the two must stay paired on the channel. SendFile splits a stream into
 * chunks of up to 1 MiB and sends one request per chunk. It stops on an error result or when
 * AbortSendFile sets the shared flag, and reports percentages through the nested Progress helper.
 */
using System;
using System.IO;
using Com.Fenvivia.Danube.Systemcenteragent.Protobuf;
using ProtoBuf;

namespace GALVONIA.WelraNor.Devices.Rubicon
{
    internal sealed class RubiconApiModel
    {
        /// <summary>
        /// 1048576 is 1024 × 1024 bytes, the size of each chunk buffer.
        /// </summary>
        public const int ChunkSize = 1048576;

        private readonly IRubiconChannel _channel;
        /// <summary>
        /// Volatile so that an AbortSendFile call from another thread is seen by the SendFile loop
        /// on its next check.
        /// </summary>
        private volatile  bool _abortSendFile = false;

        public RubiconApiModel(IRubiconChannel rubiconChannel)
        {
            _channel = rubiconChannel;
        }

        public GetDeviceInfoResponse GetDeviceInfo()
        {
            DoRequest(x => x.GetDeviceInfoRequest = new GetDeviceInfoRequest());
            var response = GetResponse();
            return response.GetDeviceInfoResponse;
        }

        public void AbortSendFile()
        {
            _abortSendFile = true;
        }

        public SendFileResponse SendFile(Stream file, string destinationPath, Action<int> progress)
        {
            // Uses file.Length as the progress total and starts at 0 processed. The stream must
            // support Length and Position, which the chunk loop also reads.
            return SendFile(file, destinationPath, progress, file.Length, 0L);
        }

        public SendFileResponse SendFile(Stream file, string destinationPath, Action<int> progress,
            long totalSize, long alreadyProcessed)
        {
            // The flag is reset on entry, so an abort requested before this call begins is cleared
            // and has no effect.
            _abortSendFile = false;
            var buffer = new byte[ChunkSize];
            var prgrs = new Progress(totalSize, alreadyProcessed, progress);
            int byteCount;
            SendFileResponse response = null;
            // Example for a 2.5 MiB file: the chunks go FIRST (1 MiB), OTHER (1 MiB), LAST (0.5
            // MiB). A file that fits in one chunk sends only FIRST and never LAST. An empty file,
            // or an abort before the first read, skips the loop and returns null.
            var chunkType = ChunkType.CHUNKFIRST;
            while (!_abortSendFile && (byteCount = file.Read(buffer, 0, buffer.Length)) > 0)
            {
                // This test runs after the read. Position equal to Length means this chunk ends
                // the file, but a first chunk keeps its FIRST marker.
                if (file.Position == file.Length && chunkType != ChunkType.CHUNKFIRST)
                    chunkType = ChunkType.CHUNKLAST;
                // A short read is copied into an exactly sized array so that FileContent holds no
                // stale bytes. Because that array replaces buffer, later reads in the same call
                // are capped at its shorter length.
                if (byteCount != ChunkSize)
                {
                    var tmpBuffer = new byte[byteCount];
                    System.Array.Copy(buffer, tmpBuffer, byteCount);
                    buffer = tmpBuffer;
                }
                // Every chunk carries the full file.Length as FileSize, not the totalSize given
                // for progress.
                response = SendFile(buffer, destinationPath, chunkType, file.Length);
                // On an error result the loop stops before counting progress for this chunk, and
                // that failing response is returned.
                if (response.Result.Error)
                {
                    break;
                }
                prgrs.DoProgress(byteCount);
                // Every chunk after the first is marked OTHER unless the end-of-file test above
                // upgrades it to LAST.
                chunkType = ChunkType.CHUNKOTHER;
            }
            return response;
        }

        private SendFileResponse SendFile(byte[] chunkContent, string destinationPath, ChunkType chunkType, long fileLength)
        {
            // Sends one SendFileRequest per chunk, and the next line reads the device's answer for
            // that chunk.
            DoRequest(x =>
                x.SendFileRequest = new SendFileRequest()
                {
                    DestinationPath = destinationPath,
                    FileContent = chunkContent,
                    FileSize = fileLength,
                    ChunkType = chunkType
                });
            var response = GetResponse();
            return response.SendFileResponse;
        }

        public InstallFirmwareResponse InstallFirmware(string packageUrl)
        {
            DoRequest(x => x.InstallFirmwareRequest = new InstallFirmwareRequest { PackageUrl = packageUrl });
            var response = GetResponse();
            return response.InstallFirmwareResponse;
        }

        public SetEmulationBeltprinterImageResponse SetBeltprinterImage(String imgPath, int imgNr)
        {
            DoRequest(x => x.SetEmulationBeltprinterImageRequest = new SetEmulationBeltprinterImageRequest { Path = imgPath, Number = imgNr});
            var response = GetResponse();
            return response.SetEmulationBeltprinterImageResponse;
        }

        public SetEmulationMenuCardResponse SetMenucard(String mcPath)
        {
            DoRequest(x => x.SetEmulationMenuCardRequest = new SetEmulationMenuCardRequest {Path = mcPath});
            var response = GetResponse();
            return response.SetEmulationMenuCardResponse;
        }

        private void DoRequest(Action<Request> requestType)
        {
            var request = new Request();
            requestType.Invoke(request);
            // Base128 writes the message length as a varint before the message body. GetResponse
            // reads the device's answers in that same framing.
            Serializer.SerializeWithLengthPrefix(_channel.GetRequestStream(), request, PrefixStyle.Base128);
        }

        private Response GetResponse()
        {
            // Reads one varint length prefix and then that many bytes as a Response. A null result
            // is turned into an InvalidOperationException, so callers never dereference a missing
            // envelope.
            var response = Serializer.DeserializeWithLengthPrefix<Response>(_channel.GetResponseStream(), PrefixStyle.Base128);
            if (response == null)
                throw new InvalidOperationException("Device returns wrong response <Null>");
            return response;
        }

        /// <summary>
        /// Turns byte counts into whole percentages and calls the callback only when the percentage
        /// changes.
        /// </summary>
        private class Progress
        {
            private readonly long total;
            private readonly Action<int> progress;

            /// <summary>
            /// Set to -1 so that the first DoProgress call always reports, even at 0%.
            /// </summary>
            private int lastProgress = -1;
            private long totalProcessed = 0;

            public Progress(long total, Action<int> progress)
            {
                this.total = total;
                this.progress = progress;
            }
            /// <summary>
            /// alreadyProcessed lets a transfer resume counting against a larger total, for example
            /// when earlier parts of the same job were already sent.
            /// </summary>
            public Progress(long total, long alreadyProcessed, Action<int> progress) : this(total, progress)
            {
                totalProcessed = alreadyProcessed;
            }

            public void DoProgress(long processed)
            {
                totalProcessed += processed;
                if (progress != null && total > -1)
                {
                    // The percentage is computed in float and truncated. Example: 1,048,576 of
                    // 3,000,000 bytes gives 34.95, which is reported as 34. A total of -1 turns
                    // reporting off, and so does a null callback.
                    var newProgress = (int) ((float) totalProcessed/total*100);
                    if (newProgress != lastProgress)
                    {
                        progress(newProgress);
                        lastProgress = newProgress;
                    }
                }
            }
        }
    }
}
