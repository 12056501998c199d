using System;
using System.IO;
using System.Text;
using System.Threading;

namespace NMEA0183Data
{
    /// <summary>
    /// Under Mono a pseudo-terminal (a virtual serial port) can't be opened as a SerialPort, which sets the
    /// modem lines; such a port is read and written as a plain stream instead, and what it receives goes
    /// through the same handling as the port's DataReceived.
    /// </summary>
    public partial class SerialPortEx
    {
        private FileStream tty;
        private readonly StringBuilder ttyReceived = new StringBuilder();

        private void OpenPort(string portName)
        {
            try
            {
                sp.Open();
            }
            catch (IOException)
            {
                if (Environment.OSVersion.Platform != PlatformID.Unix)
                {
                    throw;
                }
                tty = new FileStream(portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                Thread reader = new Thread(ReadTty);
                reader.IsBackground = true;
                reader.Start(tty);
            }
        }

        private void ReadTty(object stream)
        {
            FileStream port = (FileStream)stream;
            byte[] buffer = new byte[Max_Read];
            try
            {
                int count;
                while ((count = port.Read(buffer, 0, buffer.Length)) > 0 && tty == port)
                {
                    lock (ttyReceived)
                    {
                        ttyReceived.Append(Encoding.Default.GetString(buffer, 0, count));
                    }
                    sp_DataReceived(this, null);
                }
            }
            catch (Exception)
            {
                // The terminal went away.
            }
            finally
            {
                port.Dispose();
            }
        }

        private string ReadExisting()
        {
            if (tty == null)
            {
                return sp.ReadExisting();
            }
            lock (ttyReceived)
            {
                string text = ttyReceived.ToString();
                ttyReceived.Length = 0;
                return text;
            }
        }

        private bool WriteTty(byte[] data)
        {
            tty.Write(data, 0, data.Length);
            tty.Flush();
            return true;
        }

        /// <summary>
        /// The reader closes the terminal once its read ends: closed under a read, the handle would go to the next
        /// file opened, and the read would take that file's bytes.
        /// </summary>
        private void CloseTty()
        {
            tty = null;
        }
    }
}
