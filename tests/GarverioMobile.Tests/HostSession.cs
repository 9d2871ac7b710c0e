using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Threading;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Definitions;
using MobileHost;
using NUnit.Framework;

namespace GarverioMobile.Tests
{
    /// <summary>
    /// A terminal (012's ComCore) connected to the host stand-in on an ephemeral 127.0.0.1 port.
    /// </summary>
    public class HostSession : IDisposable
    {
        public readonly MobileHostServer Host;
        public readonly ComCore Com;
        public readonly BlockingCollection<string> Responses = new BlockingCollection<string>();

        public HostSession()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            Host = new MobileHostServer(HostData.Load(Path.Combine(TestContext.CurrentContext.TestDirectory, "hostdata.txt")));
            Host.Start(0);
            Com = new ComCore("127.0.0.1", Host.Port);
            Com.OnResponseReceived += delegate(object sender, string data) { Responses.Add(data); };
        }

        public string Connect()
        {
            Com.ConnectSocket();
            string frame = Next();
            Assert.AreEqual(CommunicationType.ResSocketConnect, ComUtils.ExtractComType(frame));
            return frame;
        }

        public string Next()
        {
            string frame;
            if (!Responses.TryTake(out frame, 5000))
                Assert.Fail("No response from the host");
            return frame;
        }

        public string Send(BaseRequest request)
        {
            Com.SendRequestObject(request);
            string frame = Next();
            Assert.AreEqual(request.Serial, ComUtils.ExtractSerial(frame), "the reply echoes the SNR");
            return frame;
        }

        public void Dispose()
        {
            Com.CloseSocket();
            Host.Stop();
        }
    }
}
