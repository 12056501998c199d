using System;
using System.Collections.Generic;
using System.Threading;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// A device receiver: a link (Comm) and a protocol (DataAnalyzer). Open opens the link with DeviceSetting
    /// and starts a read loop that gathers the bytes, lets the protocol take out each frame (SearchOne) and
    /// parse it (Analyze), and raises OnData with the message and the bytes the frame used.
    /// </summary>
    public class Receive<P, D> : IDisposable
        where P : Protocol<D>
        where D : IDataType, new()
    {
        /// <summary>
        /// Bytes kept while no frame completes; older ones are dropped past this.
        /// </summary>
        private const int MaxPending = 65536;

        private readonly object sync = new object();
        private Thread reader;
        private volatile bool running;

        public delegate void DataDispatched(D data, byte[] commData);

        /// <summary>
        /// Raised on the read thread after each frame is parsed.
        /// </summary>
        public event DataDispatched OnData;

        /// <summary>
        /// A receiver with a new protocol of its kind, on a new serial port.
        /// </summary>
        public Receive()
            : this((P)Activator.CreateInstance(typeof(P)))
        {
        }

        /// <summary>
        /// A receiver on the protocol's link, or on a new serial port when the protocol has none (the port's
        /// fields are then set through ((SystemSerialPort)Comm)._innerComm).
        /// </summary>
        public Receive(P analyzer)
            : this(analyzer.Comm ?? new SystemSerialPort(), analyzer)
        {
        }

        public Receive(ICommunication comm, P analyzer)
        {
            Comm = comm;
            DataAnalyzer = analyzer;
            IsMessageMode = true;
        }

        public Receive(P analyzer, ICommunication comm)
            : this(comm, analyzer)
        {
        }

        public ICommunication Comm { get; private set; }

        public ICommunication CommDriver
        {
            get { return Comm; }
        }

        public P DataAnalyzer { get; protected set; }

        /// <summary>
        /// "COM1:9600" for a serial port, "address:port" for a socket.
        /// </summary>
        public string DeviceSetting { get; set; }

        /// <summary>
        /// Whether the receiver works sentence by sentence; the device factories turn it off.
        /// </summary>
        public bool IsMessageMode { get; set; }

        public GpsCfg.CommType CommunicationBy { get; set; }

        /// <summary>
        /// Opens the link (a given link replaces Comm, a given setting replaces DeviceSetting) and starts
        /// reading. False when the link can't be opened.
        /// </summary>
        public virtual bool Open(ICommunication comm, string setting)
        {
            lock (sync)
            {
                if (comm != null)
                {
                    Comm = comm;
                }
                if (setting != null)
                {
                    DeviceSetting = setting;
                }
                if (running)
                {
                    return true;
                }
                if (!Comm.IsOpen && !Comm.Open(DeviceSetting))
                {
                    return false;
                }
                DataAnalyzer.Comm = Comm;
                DataAnalyzer.Initialize();
                running = true;
                reader = new Thread(ReadLoop);
                reader.IsBackground = true;
                reader.Name = "Receive " + typeof(P).Name;
                reader.Start();
                return true;
            }
        }

        /// <summary>
        /// Stops reading and closes the link.
        /// </summary>
        public virtual bool Close()
        {
            Thread stopping;
            lock (sync)
            {
                running = false;
                stopping = reader;
                reader = null;
                Comm.Close();
            }
            if (stopping != null && stopping != Thread.CurrentThread)
            {
                stopping.Join(2000);
            }
            return true;
        }

        public void Dispose()
        {
            Close();
        }

        private void ReadLoop()
        {
            byte[] chunk = new byte[65536];
            List<byte> pending = new List<byte>();
            while (running)
            {
                if (HoldRead())
                {
                    Thread.Sleep(10);
                    continue;
                }
                int count;
                try
                {
                    count = Comm.IsOpen ? Comm.Read(chunk, 0, chunk.Length) : 0;
                    if (count <= 0)
                    {
                        if (!Comm.IsOpen)
                        {
                            Thread.Sleep(100);
                        }
                        continue;
                    }
                }
                catch (Exception)
                {
                    // A link closed under the read ends the loop through running; anything else is retried.
                    Thread.Sleep(100);
                    continue;
                }
                for (int i = 0; i < count; i++)
                {
                    pending.Add(chunk[i]);
                }
                Dispatch(pending);
                if (pending.Count > MaxPending)
                {
                    pending.RemoveRange(0, pending.Count - MaxPending);
                }
            }
        }

        /// <summary>
        /// Asked before each read: true leaves the link to a command that reads its answer itself.
        /// </summary>
        protected virtual bool HoldRead()
        {
            return false;
        }

        /// <summary>
        /// Lets the protocol take frames until it takes none; each taking is parsed and dispatched.
        /// </summary>
        private void Dispatch(List<byte> pending)
        {
            while (running)
            {
                byte[] before = pending.ToArray();
                try
                {
                    DataAnalyzer.SearchOne(pending);
                }
                catch (Exception)
                {
                }
                int used = before.Length - pending.Count;
                if (used <= 0)
                {
                    return;
                }
                byte[] commData = new byte[used];
                Array.Copy(before, commData, used);
                try
                {
                    DataAnalyzer.Analyze();
                    DataDispatched handler = OnData;
                    if (handler != null)
                    {
                        handler(DataAnalyzer.Msg, commData);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
