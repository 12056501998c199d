using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Parts.Tests.DeviceDriver
{
    /// <summary>
    /// A serial device stand-in: socat joins two pseudo-terminals. The driver opens Device as its serial port;
    /// the test plays the device by writing to the other end.
    /// </summary>
    internal sealed class PtyPair : IDisposable
    {
        private readonly TempFolder folder = new TempFolder();
        private readonly Process socat;
        private readonly FileStream peer;
        private readonly string peerPath;

        public readonly string Device;

        public PtyPair()
        {
            Device = folder.File("device");
            peerPath = folder.File("peer");
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Device + " pty,raw,echo=0,link=" + peerPath) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(Device) && File.Exists(peerPath)); i++)
            {
                Thread.Sleep(20);
            }
            peer = new FileStream(peerPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        public void Send(byte[] bytes)
        {
            peer.Write(bytes, 0, bytes.Length);
            peer.Flush();
        }

        /// <summary>
        /// Collects what the driver writes to the device, in the background, until the pair is disposed.
        /// </summary>
        public void ReadInto(StringBuilder text)
        {
            FileStream reader = new FileStream(peerPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            Thread thread = new Thread(() =>
            {
                byte[] buffer = new byte[256];
                try
                {
                    int count;
                    while ((count = reader.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (text)
                            text.Append(Encoding.ASCII.GetString(buffer, 0, count));
                    }
                }
                catch (IOException)
                {
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            peer.Dispose();
            if (!socat.HasExited)
            {
                socat.Kill();
            }
            socat.WaitForExit();
            folder.Dispose();
        }
    }
}
