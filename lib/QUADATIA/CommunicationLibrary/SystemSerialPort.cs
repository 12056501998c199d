using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// A serial port link. The callers set the port's fields through _innerComm (data bits, parity, handshake,
    /// pin events) before the receiver opens it.
    /// Under Mono a pseudo-terminal (a virtual serial port) can't be opened as a SerialPort, which sets the
    /// modem lines; such a port is read and written as a plain stream instead.
    /// </summary>
    public class SystemSerialPort : ICommunication
    {
        public SerialPort _innerComm = new SerialPort();

        private FileStream tty;
        private IAsyncResult pendingRead;
        private byte[] pendingBuffer;
        private readonly object reading = new object();

        public bool IsOpen
        {
            get { return _innerComm.IsOpen || tty != null; }
        }

        public int BytesToRead
        {
            get { return _innerComm.IsOpen ? _innerComm.BytesToRead : 0; }
        }

        /// <summary>
        /// "COM1:9600" sets the port name and the baud rate, then opens the port. Returns false when the port
        /// can't be opened (missing, busy, refused).
        /// </summary>
        public bool Open(string setting)
        {
            try
            {
                if (_innerComm.IsOpen)
                {
                    return true;
                }
                if (!string.IsNullOrEmpty(setting))
                {
                    string name;
                    string rate;
                    SettingParts.Split(setting, out name, out rate);
                    int baud;
                    if (name.Length != 0)
                    {
                        _innerComm.PortName = name;
                    }
                    if (int.TryParse(rate, out baud) && baud > 0)
                    {
                        _innerComm.BaudRate = baud;
                    }
                }
                // A short timeout lets the receiver's read loop notice a close.
                _innerComm.ReadTimeout = 100;
                try
                {
                    _innerComm.Open();
                }
                catch (IOException)
                {
                    if (Environment.OSVersion.Platform != PlatformID.Unix)
                    {
                        throw;
                    }
                    tty = new FileStream(_innerComm.PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Close()
        {
            try
            {
                if (_innerComm.IsOpen)
                {
                    _innerComm.Close();
                }
                lock (reading)
                {
                    if (tty != null)
                    {
                        // A read still pending keeps the terminal until it ends: closed under it, the handle goes to
                        // the next file opened, and the read (started late or restarted) takes that file's bytes.
                        FileStream closing = tty;
                        if (pendingRead != null)
                        {
                            // The wait alone closes it: finalized as well (Mono finalizes it at exit even while the
                            // wait holds it), the stream would close the handle a second time and throw on the finalizer.
                            GC.SuppressFinalize(closing);
                            ThreadPool.RegisterWaitForSingleObject(pendingRead.AsyncWaitHandle, (state, timedOut) => closing.Dispose(), null, -1, true);
                        }
                        else
                        {
                            closing.Dispose();
                        }
                        tty = null;
                        pendingRead = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (reading)
            {
                if (tty != null)
                {
                    // A read of a terminal blocks until bytes come; it is left pending between calls so each call
                    // waits at most 100 ms.
                    if (pendingRead == null)
                    {
                        pendingBuffer = new byte[count];
                        pendingRead = tty.BeginRead(pendingBuffer, 0, count, null, null);
                    }
                    if (!pendingRead.AsyncWaitHandle.WaitOne(100))
                    {
                        return 0;
                    }
                    IAsyncResult done = pendingRead;
                    pendingRead = null;
                    int got = tty.EndRead(done);
                    Array.Copy(pendingBuffer, 0, buffer, offset, got);
                    return got;
                }
            }
            try
            {
                return _innerComm.Read(buffer, offset, count);
            }
            catch (TimeoutException)
            {
                return 0;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (tty != null)
            {
                tty.Write(buffer, offset, count);
                tty.Flush();
                return;
            }
            _innerComm.Write(buffer, offset, count);
        }

        public void Write(string text)
        {
            byte[] bytes = _innerComm.Encoding.GetBytes(text);
            Write(bytes, 0, bytes.Length);
        }

        public void WriteLine(string text)
        {
            Write(text + "\r\n");
        }
    }

    /// <summary>
    /// Splits a device setting ("COM1:9600", "127.0.0.1:5000", "COM1;9600") at its last separator.
    /// </summary>
    internal static class SettingParts
    {
        internal static void Split(string setting, out string first, out string second)
        {
            int k = setting.LastIndexOfAny(new char[] { ':', ';', ',' });
            if (k < 0)
            {
                first = setting.Trim();
                second = string.Empty;
            }
            else
            {
                first = setting.Substring(0, k).Trim();
                second = setting.Substring(k + 1).Trim();
            }
        }
    }
}
