using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.CommunicationLibrary.V30Module;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// The receiver's own command set, beside the board's sentences. A command is a frame: "$$", a
    /// two-letter code, the payload length (two bytes, little-endian), the payload, the XOR of every byte
    /// from the code to the payload's end, then CR LF. The receiver answers with a frame of the same head
    /// whose payload starts at offset 6; a setting command is accepted when that first byte is 1.
    /// While a command waits for its answer it holds the link (CTS): the receiver's read loop leaves it
    /// alone and the command reads the answer itself.
    /// </summary>
    public class ProtocolQuadatiaGps
    {
        private static readonly Dictionary<string, string> Codes = new Dictionary<string, string>
        {
            { QuadatiaCommandName.VersionCheck, "VC" },
            { QuadatiaCommandName.GPSConfigQuery, "IQ" },
            { QuadatiaCommandName.GPSConfigSet, "IS" },
            { "EndDayQuery", "EQ" },
            { "EndDaySet", "ES" },
            { "DataLinkQuery", "DQ" },
            { "DataLinkSet", "DS" },
            { "FindCors", "FC" },
            { "SetLocalMountTable", "LM" },
            // The register frame of the built-in radio, under its two names.
            { "JtReg", "JT" },
            { "$BASEA", "JT" },
        };

        /// <summary>
        /// Whether the connected receiver answers this command set (found by QuadatiaGps.TestQUADATIAGps).
        /// </summary>
        public static bool SupportQuadatiaCommand;

        public ProtocolQuadatiaGps(ICommunication comm, CommTransStatus cts)
        {
            Comm = comm;
            CTS = cts;
        }

        public ICommunication Comm { get; set; }

        public CommTransStatus CTS { get; private set; }

        public QuadatiaGpsSetting Setting { get; } = new QuadatiaGpsSetting();

        /// <summary>
        /// The network settings the receiver last reported (GetIRTKSetting).
        /// </summary>
        public WirelessSetting WirelessData { get; } = new WirelessSetting();

        /// <summary>
        /// The frame of a command; an unknown name throws.
        /// </summary>
        public static byte[] ConstructCommand(string name, byte[] data)
        {
            string code;
            if (!Codes.TryGetValue(name, out code))
            {
                throw new ArgumentException("Unknown receiver command: " + name, "name");
            }
            byte[] frame = new byte[data.Length + 9];
            frame[0] = (byte)'$';
            frame[1] = (byte)'$';
            frame[2] = (byte)code[0];
            frame[3] = (byte)code[1];
            frame[4] = (byte)data.Length;
            frame[5] = (byte)(data.Length >> 8);
            data.CopyTo(frame, 6);
            for (int i = 2; i < data.Length + 6; i++)
            {
                frame[data.Length + 6] ^= frame[i];
            }
            frame[data.Length + 7] = 0x0D;
            frame[data.Length + 8] = 0x0A;
            return frame;
        }

        /// <summary>
        /// Sends a command and copies the receiver's answer frame into reply. False when the receiver
        /// does not take the command set, the link isn't free within waitMillisecond, or no whole answer
        /// came within ackMillisecond.
        /// </summary>
        public bool SendQuadatiaCommand(byte[] command, byte[] reply, int ackMillisecond, int waitMillisecond)
        {
            return SupportQuadatiaCommand && Exchange(command, reply, ackMillisecond, waitMillisecond);
        }

        private bool Exchange(byte[] command, byte[] reply, int ackMillisecond, int waitMillisecond)
        {
            if (Comm == null || !Comm.IsOpen)
            {
                return false;
            }
            CommTransStatus.RunMode mode = CTS.Mode;
            CTS.Mode = CommTransStatus.RunMode.SimpleQueryMode;
            try
            {
                if (!WaitCommSingel(waitMillisecond))
                {
                    return false;
                }
                Comm.Write(command, 0, command.Length);
                List<byte> received = new List<byte>();
                byte[] chunk = new byte[1024];
                int start = Environment.TickCount;
                while (Environment.TickCount - start < ackMillisecond)
                {
                    int count = Comm.Read(chunk, 0, chunk.Length);
                    for (int i = 0; i < count; i++)
                    {
                        received.Add(chunk[i]);
                    }
                    if (TakeAnswer(received, command, reply))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CTS.Mode = mode;
            }
        }

        /// <summary>
        /// Finds a whole frame with the command's head and a right checksum among the received bytes and
        /// copies it into reply.
        /// </summary>
        private static bool TakeAnswer(List<byte> received, byte[] command, byte[] reply)
        {
            for (int i = 0; i + 6 <= received.Count; i++)
            {
                if (received[i] != command[0] || received[i + 1] != command[1] || received[i + 2] != command[2] || received[i + 3] != command[3])
                {
                    continue;
                }
                int length = received[i + 4] + received[i + 5] * 256 + 7;
                if (received.Count - i < length)
                {
                    return false;
                }
                byte check = 0;
                for (int k = i + 2; k < i + length - 1; k++)
                {
                    check ^= received[k];
                }
                if (check == received[i + length - 1])
                {
                    Array.Clear(reply, 0, reply.Length);
                    received.CopyTo(i, reply, 0, Math.Min(length, reply.Length));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Waits until the receiver's read loop has left the link to a query (CTS in SimpleQueryMode).
        /// </summary>
        public bool WaitCommSingel(int millisecond)
        {
            return CTS.WaitIdle(millisecond);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return Comm.Read(buffer, offset, count);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            Comm.Write(buffer, offset, count);
        }

        public void WriteLine(string text)
        {
            Comm.WriteLine(text);
        }

        /// <summary>
        /// Asks the receiver's board, hardware version (byte 7 major, byte 8 tenths) and firmware (32
        /// characters from byte 9); also the test whether it takes this command set at all.
        /// </summary>
        internal bool GetVersion()
        {
            byte[] reply = new byte[1024];
            if (!Exchange(ConstructCommand(QuadatiaCommandName.VersionCheck, new byte[0]), reply, 2000, 2000))
            {
                return false;
            }
            Setting.GpsBordType = (GPSBordType)reply[6];
            Setting.HardwareVersion = (reply[7] * 10 + reply[8]) / 10.0;
            Setting.GpsFirmWare = Encoding.ASCII.GetString(reply, 9, 32).TrimEnd('\0');
            return true;
        }

        /// <summary>
        /// Reads the receiver's working setup into Setting.GpsProperty (the layout GpsPropertyEx reads).
        /// </summary>
        public bool GetGPSSetting()
        {
            byte[] reply = new byte[1024];
            if (!SendQuadatiaCommand(ConstructCommand(QuadatiaCommandName.GPSConfigQuery, new byte[0]), reply, 4000, 2000))
            {
                return false;
            }
            GPSProperty p = Setting.GpsProperty;
            p.IsBase = reply[6] == 0;
            p.RTKType = (BaseType)reply[7];
            p.GpsDataType = (RefType)reply[8];
            p.EcutOff = reply[9];
            p.IsUseGLONASS = (reply[10] & 1) == 1;
            p.IsUseBD2 = (reply[10] & 2) == 2;
            p.IsUseGPS = (reply[10] & 4) == 4;
            p.GGAInterval = reply[11];
            p.BasePosition = new BLH { B = BitConverter.ToDouble(reply, 12), L = BitConverter.ToDouble(reply, 20), H = BitConverter.ToDouble(reply, 28) };
            p.UndulationHeight = BitConverter.ToDouble(reply, 36);
            p.AntH = BitConverter.ToDouble(reply, 44);
            p.SupportGLONASS = (reply[63] & 1) == 1;
            p.SupportBD2 = (reply[63] & 2) == 2;
            return true;
        }

        /// <summary>
        /// Writes Setting.GpsProperty to the receiver (each field 6 bytes lower than in the query's answer).
        /// </summary>
        public bool SetGPSSetting()
        {
            GPSProperty p = Setting.GpsProperty;
            byte[] data = new byte[60];
            data[0] = (byte)(p.IsBase ? 0 : 1);
            data[1] = (byte)p.RTKType;
            data[2] = (byte)p.GpsDataType;
            data[3] = (byte)p.EcutOff;
            data[4] = (byte)((p.IsUseGPS ? 4 : 0) | (p.IsUseBD2 ? 2 : 0) | (p.IsUseGLONASS ? 1 : 0));
            data[5] = (byte)p.GGAInterval;
            BitConverter.GetBytes(p.BasePosition.B).CopyTo(data, 6);
            BitConverter.GetBytes(p.BasePosition.L).CopyTo(data, 14);
            BitConverter.GetBytes(p.BasePosition.H).CopyTo(data, 22);
            BitConverter.GetBytes(p.UndulationHeight).CopyTo(data, 30);
            BitConverter.GetBytes(p.AntH).CopyTo(data, 38);
            data[58] = (byte)(p.IsUHFMode ? 1 : 0);
            return Accepted(ConstructCommand(QuadatiaCommandName.GPSConfigSet, data));
        }

        /// <summary>
        /// Reads the correction link (byte 6), radio channel, air rate and power, and the network kind and
        /// server kind.
        /// </summary>
        public bool GetIRTKSetting()
        {
            byte[] reply = new byte[1024];
            if (!SendQuadatiaCommand(ConstructCommand("DataLinkQuery", new byte[0]), reply, 4000, 2000))
            {
                return false;
            }
            Setting.DateLink = (DataLinKMode)reply[6];
            WirelessData.Wireless = (WirelessSetting.WirelessType)reply[10];
            WirelessData.Server = (WirelessSetting.ServerType)reply[11];
            return true;
        }

        /// <summary>
        /// Sends a correction link: link, channel, air rate, power, then the network settings (kinds,
        /// address, port big-endian, APN, host name, and the server's log-in fields).
        /// </summary>
        public bool SetDataLink(DataLinKMode mode, int channel, SkyBaute baute, RadioPower power, WirelessSetting wireless)
        {
            List<byte> data = new List<byte> { (byte)mode, (byte)channel, (byte)baute, (byte)power, (byte)wireless.Wireless, (byte)wireless.Server };
            data.AddRange(wireless.IP);
            data.Add((byte)(wireless.Port >> 8));
            data.Add((byte)wireless.Port);
            data.Add((byte)(wireless.UseUrl ? 1 : 0));
            AddField(data, new string(wireless._Apn), 30);
            AddField(data, new string(wireless._url), 40);
            AddField(data, wireless.CityNumberString, 8);
            data.Add((byte)(wireless.WorkGroup >> 8));
            data.Add((byte)wireless.WorkGroup);
            AddField(data, wireless.UserAndPassword, 40);
            AddField(data, wireless.CorsNodeString, 30);
            AddField(data, wireless.CallNumberString, 20);
            AddField(data, wireless.VPNUserName, 20);
            AddField(data, wireless.VPNPassword, 20);
            return Accepted(ConstructCommand("DataLinkSet", data.ToArray()));
        }

        /// <summary>
        /// Reads the end of the receiver's registration (year little-endian at 6, month, day) into
        /// Setting.RegistedDate; year 2100 means no end.
        /// </summary>
        public bool GetEndDay()
        {
            byte[] reply = new byte[1024];
            if (!SendQuadatiaCommand(ConstructCommand("EndDayQuery", new byte[0]), reply, 4000, 2000))
            {
                return false;
            }
            try
            {
                Setting.RegistedDate = new DateTime(reply[6] + reply[7] * 256, reply[8], reply[9]);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a registration code; true when the receiver takes it, with the days it now runs in days.
        /// </summary>
        public bool SetEndDay(string code, ref int days)
        {
            byte[] reply = new byte[1024];
            if (!SendQuadatiaCommand(ConstructCommand("EndDaySet", Encoding.ASCII.GetBytes(code ?? string.Empty)), reply, 4000, 2000) || reply[6] != 1)
            {
                return false;
            }
            days = reply[7] + reply[8] * 256;
            return true;
        }

        private bool Accepted(byte[] command)
        {
            byte[] reply = new byte[1024];
            return SendQuadatiaCommand(command, reply, 4000, 2000) && reply[6] == 1;
        }

        private static void AddField(List<byte> data, string text, int length)
        {
            foreach (char c in WirelessSetting.FixedField((text ?? string.Empty).TrimEnd('\0'), length))
            {
                data.Add((byte)c);
            }
        }
    }
}
