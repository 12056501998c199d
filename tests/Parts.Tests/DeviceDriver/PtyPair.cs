using System;
using System.Diagnostics;
using System.IO;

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

        public readonly string Device;

        public PtyPair()
        {
            Device = folder.File("device");
            string peerPath = folder.File("peer");
            socat = Process.Start(new ProcessStartInfo("socat",
                "-d -d pty,raw,echo=0,link=" + Device + " pty,raw,echo=0,link=" + peerPath) { UseShellExecute = false, RedirectStandardError = true });
            // socat says when both ends are open (their links made) and it starts passing bytes; on an error it ends.
            string said;
            while ((said = socat.StandardError.ReadLine()) != null && !said.Contains("starting data transfer loop"))
            {
            }
            peer = new FileStream(peerPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        public void Send(byte[] bytes)
        {
            peer.Write(bytes, 0, bytes.Length);
            peer.Flush();
        }

        /// <summary>
        /// Reads what the driver wrote to the device; blocks until bytes come.
        /// </summary>
        public int Read(byte[] buffer)
        {
            return peer.Read(buffer, 0, buffer.Length);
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
