// Stand-in for a Galvonia 7 handheld terminal's system center agent (a device): answers the
// maintenance requests of the SDK's Galvonia7 uploader (protobuf, length-prefixed, TCP port 7005)
// from a file store in a local folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Com.Fenvivia.Danube.Systemcenteragent.Protobuf;

namespace Galvonia7Terminal
{
    public class Galvonia7Terminal : IDisposable
    {
        public const int DefaultPort = 7005;

        private readonly TcpListener _listener;
        private readonly string _storeRoot;
        private readonly Dictionary<string, long> _expectedSizes = new Dictionary<string, long>();
        private Thread _thread;
        private volatile bool _stopping;

        public Galvonia7Terminal(string storeRoot, string serialNumber, int port = DefaultPort)
        {
            _storeRoot = storeRoot;
            SerialNumber = serialNumber;
            Directory.CreateDirectory(storeRoot);
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public string SerialNumber { get; private set; }

        /// <summary>Firmware package, belt printer images (by number) and menu card in use.</summary>
        public string InstalledFirmware { get; private set; }
        public Dictionary<int, string> BeltprinterImages { get; } = new Dictionary<int, string>();
        public string Menucard { get; private set; }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "Galvonia7Terminal" };
            _thread.Start();
        }

        public string LocalPath(string devicePath)
        {
            return Path.Combine(_storeRoot, devicePath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        private void Serve()
        {
            while (!_stopping)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    try
                    {
                        Request request;
                        while ((request = ProtoBuf.Serializer.DeserializeWithLengthPrefix<Request>(stream, ProtoBuf.PrefixStyle.Base128)) != null)
                        {
                            ProtoBuf.Serializer.SerializeWithLengthPrefix(stream, Answer(request), ProtoBuf.PrefixStyle.Base128);
                        }
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private Response Answer(Request request)
        {
            Response response = new Response();
            if (request.GetDeviceInfoRequest != null)
                response.GetDeviceInfoResponse = new GetDeviceInfoResponse { SerialNumber = SerialNumber, DeviceName = "Galvonia7-" + SerialNumber };
            else if (request.SendFileRequest != null)
                response.SendFileResponse = new SendFileResponse { Result = ReceiveChunk(request.SendFileRequest) };
            else if (request.InstallFirmwareRequest != null)
                response.InstallFirmwareResponse = new InstallFirmwareResponse { Result = Use(request.InstallFirmwareRequest.PackageUrl, p => InstalledFirmware = p) };
            else if (request.SetEmulationBeltprinterImageRequest != null)
                response.SetEmulationBeltprinterImageResponse = new SetEmulationBeltprinterImageResponse { Result = Use(request.SetEmulationBeltprinterImageRequest.Path, p => BeltprinterImages[request.SetEmulationBeltprinterImageRequest.Number] = p) };
            else if (request.SetEmulationMenuCardRequest != null)
                response.SetEmulationMenuCardResponse = new SetEmulationMenuCardResponse { Result = Use(request.SetEmulationMenuCardRequest.Path, p => Menucard = p) };
            return response;
        }

        private Result ReceiveChunk(SendFileRequest chunk)
        {
            if (string.IsNullOrEmpty(chunk.DestinationPath))
                return new Result { Error = true, ErrorText = "No destination path" };
            string path = LocalPath(chunk.DestinationPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            bool first = chunk.ChunkType == ChunkType.CHUNKFIRST;
            if (!first && !_expectedSizes.ContainsKey(chunk.DestinationPath))
                return new Result { Error = true, ErrorText = "Chunk without a first chunk: " + chunk.DestinationPath };
            using (FileStream fs = new FileStream(path, first ? FileMode.Create : FileMode.Append))
                fs.Write(chunk.FileContent ?? new byte[0], 0, chunk.FileContent == null ? 0 : chunk.FileContent.Length);
            _expectedSizes[chunk.DestinationPath] = chunk.FileSize;
            if (new System.IO.FileInfo(path).Length > chunk.FileSize)
                return new Result { Error = true, ErrorText = "File larger than announced: " + chunk.DestinationPath };
            return new Result();
        }

        private Result Use(string devicePath, Action<string> apply)
        {
            long size;
            string path = LocalPath(devicePath ?? string.Empty);
            if (!_expectedSizes.TryGetValue(devicePath ?? string.Empty, out size) || !File.Exists(path))
                return new Result { Error = true, ErrorText = "File not found: " + devicePath };
            if (new System.IO.FileInfo(path).Length != size)
                return new Result { Error = true, ErrorText = "File incomplete: " + devicePath };
            apply(devicePath);
            return new Result();
        }

        public void Dispose()
        {
            _stopping = true;
            _listener.Stop();
            if (_thread != null)
                _thread.Join(2000);
        }

        public static void Main(string[] args)
        {
            string store = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "galvonia7-store");
            string serial = args.Length > 1 ? args[1] : "G7-0001";
            using (Galvonia7Terminal terminal = new Galvonia7Terminal(store, serial))
            {
                terminal.Start();
                Console.WriteLine("Galvonia 7 stand-in {0} on 127.0.0.1:{1}, store {2}. Enter quits.", serial, DefaultPort, store);
                Console.ReadLine();
            }
        }
    }
}
