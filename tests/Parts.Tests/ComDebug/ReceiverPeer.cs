using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Parts.Tests.DeviceDriver;
using Parts.Tests.UIComponents;

namespace Parts.Tests.ComDebug
{
    /// <summary>
    /// A receiver on the far end of a pty pair: it keeps every command line and binary frame the debugger
    /// writes ("$$" frames, Trimble STX packets) and answers the receiver's own commands ("$$XY" frames)
    /// with the payload Answers gives for their code (none: no answer).
    /// </summary>
    internal sealed class ReceiverPeer : IDisposable
    {
        private readonly PtyPair pty = new PtyPair();
        private readonly List<byte> pending = new List<byte>();
        private readonly List<string> lines = new List<string>();
        private readonly List<KeyValuePair<string, byte[]>> frames = new List<KeyValuePair<string, byte[]>>();

        public readonly Dictionary<string, Func<byte[], byte[]>> Answers = new Dictionary<string, Func<byte[], byte[]>>();

        public ReceiverPeer()
        {
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        public string Device
        {
            get { return pty.Device; }
        }

        /// <summary>
        /// Answers the version and setup queries of a receiver with this board and hardware version, and
        /// accepts every setting.
        /// </summary>
        public void AnswerAsReceiver(byte board, byte major, byte minor, string model)
        {
            Answers["VC"] = q =>
            {
                byte[] p = new byte[64];
                p[0] = board;
                p[1] = major;
                p[2] = minor;
                Encoding.ASCII.GetBytes("FW-1.02").CopyTo(p, 3);
                Encoding.ASCII.GetBytes(model).CopyTo(p, 48);
                return p;
            };
            // Rover, base type 0, corrections 3, cutoff 12, GPS+GLONASS+BeiDou, GGA every 5 s; supports
            // GLONASS and BeiDou.
            Answers["IQ"] = q =>
            {
                byte[] p = new byte[58];
                p[0] = 1;
                p[2] = 3;
                p[3] = 12;
                p[4] = 7;
                p[5] = 5;
                BitConverter.GetBytes(1.5).CopyTo(p, 38);
                p[57] = 3;
                return p;
            };
            Answers["DQ"] = q => new byte[] { 3, 0, 0, 0, 0, 1 };
            Answers["EQ"] = q => new byte[] { 0xE9, 0x07, 12, 31 };
            Answers["IS"] = q => new byte[] { 1 };
            Answers["DS"] = q => new byte[] { 1 };
        }

        public void Send(string text)
        {
            pty.Send(Frames.Bytes(text));
        }

        /// <summary>
        /// Waits (pumping the window messages) for a command line the debugger wrote.
        /// </summary>
        public string Line(Func<string, bool> match)
        {
            string found = null;
            UiDriver.WaitFor(() => (found = Lines.FirstOrDefault(match)) != null);
            return found;
        }

        /// <summary>
        /// Waits for the payload of the n-th (from 0) frame of a code the debugger wrote; null when none came.
        /// </summary>
        public byte[] Frame(string code, int n = 0)
        {
            byte[] found = null;
            UiDriver.WaitFor(() => (found = BinaryFrames.Where(f => f.Key == code).Select(f => f.Value).Skip(n).FirstOrDefault()) != null);
            return found;
        }

        public string[] Lines
        {
            get { lock (lines) { return lines.ToArray(); } }
        }

        public KeyValuePair<string, byte[]>[] BinaryFrames
        {
            get { lock (frames) { return frames.ToArray(); } }
        }

        /// <summary>
        /// A "$$" frame: code, little-endian length, payload, XOR from the code on, CR LF.
        /// </summary>
        public static byte[] Build(string code, byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 9];
            Frames.Bytes("$$" + code).CopyTo(frame, 0);
            frame[4] = (byte)payload.Length;
            frame[5] = (byte)(payload.Length >> 8);
            payload.CopyTo(frame, 6);
            for (int i = 2; i < payload.Length + 6; i++)
            {
                frame[payload.Length + 6] ^= frame[i];
            }
            frame[payload.Length + 7] = 13;
            frame[payload.Length + 8] = 10;
            return frame;
        }

        private void ReadLoop()
        {
            byte[] chunk = new byte[4096];
            try
            {
                int count;
                while ((count = pty.Read(chunk)) > 0)
                {
                    pending.AddRange(chunk.Take(count));
                    while (TakeOne())
                    {
                    }
                }
            }
            catch (Exception)
            {
                // The pty closed.
            }
        }

        private bool TakeOne()
        {
            if (pending.Count >= 6 && pending[0] == '$' && pending[1] == '$')
            {
                int length = pending[4] + pending[5] * 256 + 9;
                if (pending.Count < length)
                {
                    return false;
                }
                string code = Encoding.ASCII.GetString(pending.ToArray(), 2, 2);
                byte[] payload = pending.Skip(6).Take(length - 9).ToArray();
                pending.RemoveRange(0, length);
                lock (frames)
                {
                    frames.Add(new KeyValuePair<string, byte[]>(code, payload));
                }
                Func<byte[], byte[]> answer;
                if (Answers.TryGetValue(code, out answer))
                {
                    pty.Send(Build(code, answer(payload)));
                }
                return true;
            }
            if (pending.Count >= 4 && pending[0] == 2)
            {
                int length = pending[3] + 6;
                if (pending.Count < length)
                {
                    return false;
                }
                lock (frames)
                {
                    frames.Add(new KeyValuePair<string, byte[]>("STX", pending.Take(length).ToArray()));
                }
                pending.RemoveRange(0, length);
                return true;
            }
            int end = pending.IndexOf((byte)'\n');
            if (end < 0)
            {
                return false;
            }
            string line = Encoding.ASCII.GetString(pending.ToArray(), 0, end).TrimEnd('\r');
            pending.RemoveRange(0, end + 1);
            lock (lines)
            {
                lines.Add(line);
            }
            return true;
        }

        public void Dispose()
        {
            pty.Dispose();
        }
    }
}
