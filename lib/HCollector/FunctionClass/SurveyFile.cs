using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// A survey line's record file: a fixed header, then one packet per recorded item, in recording order.
    ///
    /// Header (HeaderSize bytes, little-endian): the cookie "SVF1", the header size (int32), the software
    /// that wrote the file (SrcSoftware, int32), the run-line name (64 bytes UTF-8, zero padded), the start
    /// time "yyyyMMdd_HHmmss" (16 bytes ASCII, zero padded), then the transducer, motion-sensor and GNSS
    /// antenna offsets (X, Y, Z doubles each) and the calibration angles (roll, pitch, heading doubles).
    /// The header is rewritten when buffered packets are flushed and when the file is closed, so the
    /// writer may set its fields at any time.
    ///
    /// Packet: 0x55 0xAA, the payload length (int32), the payload, and a checksum byte (the payload bytes
    /// summed modulo 256). A payload starts with its type byte and the packet time (TimeToBytes). Types:
    /// 0x01 sounding (SingleRecord), 0x02 track point (TrackRecord), 0x03 position (GPSInfo), 0x04 heading
    /// (HeadingInfo), 0x05 attitude (RPHInfo); 0xE0 is a sounder's wave data. The known
    /// types are decoded by ReadAllPackets, others are read by the classes that write them, through
    /// ReadPacket.
    /// </summary>
    public partial class SurveyFile
    {
        /// <summary>
        /// Mounting offset of a sensor from the ship's reference point, in metres.
        /// </summary>
        public class SingleInstallParam
        {
            public double X;
            public double Y;
            public double Z;
        }

        /// <summary>
        /// Angular calibration of the installation, in degrees.
        /// </summary>
        public class SingleCalibrationParam
        {
            public double Roll;
            public double Pitch;
            public double Heading;
        }

        private const string Cookie = "SVF1";
        private const int HeaderSize = 188;
        private const int NameBytes = 64;
        private const int TimeBytes = 16;
        private const int BufferLimit = 64 * 1024;

        /// <summary>Payload type of a sounding (SingleRecord).</summary>
        protected const byte PacketSingleRecord = 0x01;
        /// <summary>Payload type of a track point (TrackRecord).</summary>
        protected const byte PacketTrackRecord = 0x02;
        /// <summary>Payload type of a position fix (GPSInfo).</summary>
        protected const byte PacketGPS = 0x03;
        /// <summary>Payload type of a heading (HeadingInfo).</summary>
        protected const byte PacketHeading = 0x04;
        /// <summary>Payload type of an attitude reading (RPHInfo).</summary>
        protected const byte PacketRPH = 0x05;

        public HiMaxType SrcSoftware;
        public string RunlineName;
        /// <summary>
        /// Time of the first record, "yyyyMMdd_HHmmss"; set from the first record written when left empty.
        /// </summary>
        public string RecordStartTime;
        public SingleInstallParam TransducerOffset;
        public SingleInstallParam MRUOffset;
        public SingleInstallParam GNSSOffset;
        public SingleCalibrationParam Calibration;

        protected FileStream m_File;
        protected long packetStartPos;
        protected long m_dwFileSize;
        private bool writing;
        private List<byte> writeBuffer;

        public SurveyFile()
        {
            Initialize();
        }

        /// <summary>
        /// The file's descriptive attribute: its start time, as in RecordStartTime.
        /// </summary>
        public string Attribute
        {
            get { return RecordStartTime; }
            set { RecordStartTime = value; }
        }

        /// <summary>
        /// Offset of the next byte read or written, buffered packets included.
        /// </summary>
        public long Position
        {
            get { return m_File == null ? 0 : m_File.Position + writeBuffer.Count; }
        }

        /// <summary>
        /// Resets the header fields and the buffer, as for a file not yet opened.
        /// </summary>
        protected void Initialize()
        {
            SrcSoftware = HiMaxSys.SoftwareType;
            RunlineName = "";
            RecordStartTime = "";
            TransducerOffset = new SingleInstallParam();
            MRUOffset = new SingleInstallParam();
            GNSSOffset = new SingleInstallParam();
            Calibration = new SingleCalibrationParam();
            packetStartPos = HeaderSize;
            m_dwFileSize = 0;
            writeBuffer = new List<byte>();
        }

        /// <summary>
        /// Opens a file to read it, to write it anew, or to add to it. False when the file can't be opened
        /// or is no survey file.
        /// </summary>
        public bool Open(string filePath, OpenMode mode)
        {
            Close();
            try
            {
                if (mode == OpenMode.Add && File.Exists(filePath) && new FileInfo(filePath).Length > 0)
                {
                    m_File = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                    if (!ReadHeader())
                    {
                        Close();
                        return false;
                    }
                    m_File.Seek(0, SeekOrigin.End);
                    writing = true;
                }
                else if (mode == OpenMode.Write || mode == OpenMode.Add)
                {
                    m_File = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                    if (string.IsNullOrEmpty(RunlineName))
                    {
                        RunlineName = Path.GetFileNameWithoutExtension(filePath);
                    }
                    writing = true;
                    WriteHeader();
                }
                else
                {
                    if (!File.Exists(filePath))
                    {
                        return false;
                    }
                    m_File = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    if (!ReadHeader())
                    {
                        Close();
                        return false;
                    }
                    writing = false;
                }
                m_dwFileSize = m_File.Length;
                return true;
            }
            catch
            {
                Close();
                return false;
            }
        }

        public bool OpenFile(string filePath, OpenMode mode)
        {
            return Open(filePath, mode);
        }

        /// <summary>
        /// Writes what is buffered and the header, and closes the file. Does nothing when no file is open.
        /// </summary>
        public void Close()
        {
            if (m_File == null)
            {
                return;
            }
            try
            {
                if (writing)
                {
                    FlushBuffer();
                }
            }
            catch
            {
            }
            m_File.Close();
            m_File = null;
            writing = false;
            writeBuffer.Clear();
        }

        /// <summary>
        /// Writes the buffered packets and the header to disk.
        /// </summary>
        public void FlushBuffer()
        {
            if (m_File == null || !writing)
            {
                return;
            }
            m_File.Seek(0, SeekOrigin.End);
            m_File.Write(writeBuffer.ToArray(), 0, writeBuffer.Count);
            writeBuffer.Clear();
            long end = m_File.Position;
            WriteHeader();
            m_File.Seek(end, SeekOrigin.Begin);
            m_File.Flush();
            m_dwFileSize = m_File.Length;
        }

        public long Seek(long offset, SeekOrigin origin)
        {
            return m_File.Seek(offset, origin);
        }

        /// <summary>
        /// Writes one sounding.
        /// </summary>
        public bool Write(SingleRecord record)
        {
            if (m_File == null || !writing)
            {
                return false;
            }
            SetStartTime(record.Time);
            BinaryWriter bw = NewPayload(PacketSingleRecord, record.Time);
            bw.Write(record.SampleB);
            bw.Write(record.SampleL);
            bw.Write(record.Height);
            bw.Write(record.SampleNorth);
            bw.Write(record.SampleEast);
            bw.Write(record.WaterHeight);
            bw.Write(record.SampleDepthH);
            bw.Write(record.SampleDepthL);
            bw.Write(record.OriginSampleH);
            bw.Write(record.OriginSampleL);
            bw.Write((int)record.SampleQuality);
            bw.Write((byte)record.GpsQuality);
            bw.Write(record.RecordNumber);
            bw.Write(record.MarkNumber);
            WriteText(bw, record.MarkStr);
            return WritePayload(bw);
        }

        /// <summary>
        /// Writes one track point.
        /// </summary>
        public bool Write(TrackRecord record)
        {
            if (m_File == null || !writing)
            {
                return false;
            }
            SetStartTime(record.Time);
            BinaryWriter bw = NewPayload(PacketTrackRecord, record.Time);
            bw.Write(record.SampleB);
            bw.Write(record.SampleL);
            bw.Write(record.SampleNorth);
            bw.Write(record.SampleEast);
            bw.Write(record.WaterHeight);
            bw.Write(record.Height);
            bw.Write((int)record.SampleQuality);
            bw.Write(record.RecordNumber);
            bw.Write(record.MarkNumber);
            return WritePayload(bw);
        }

        /// <summary>
        /// Writes one position fix.
        /// </summary>
        public bool Write(GPSInfo info)
        {
            if (m_File == null || !writing)
            {
                return false;
            }
            BinaryWriter bw = NewPayload(PacketGPS, info.Time);
            bw.Write(info.Flag);
            bw.Write(info.Latitude);
            bw.Write(info.Longitude);
            bw.Write(info.Heigh);
            bw.Write((byte)info.Quality);
            bw.Write(info.Speed);
            bw.Write(info.StarNum);
            bw.Write(info.PDOP);
            return WritePayload(bw);
        }

        /// <summary>
        /// Writes one heading.
        /// </summary>
        public bool Write(HeadingInfo info)
        {
            if (m_File == null || !writing)
            {
                return false;
            }
            BinaryWriter bw = NewPayload(PacketHeading, info.Time);
            bw.Write(info.Flag);
            bw.Write(info.Heading);
            bw.Write((int)info.Quality);
            return WritePayload(bw);
        }

        /// <summary>
        /// Writes one attitude reading (roll, pitch, heave).
        /// </summary>
        public bool Write(RPHInfo info)
        {
            if (m_File == null || !writing)
            {
                return false;
            }
            BinaryWriter bw = NewPayload(PacketRPH, info.Time);
            bw.Write(info.Roll);
            bw.Write(info.Pitch);
            bw.Write(info.Heave);
            bw.Write((int)info.Quality);
            bw.Write(info.Flag);
            return WritePayload(bw);
        }

        /// <summary>
        /// Every packet of the file whose type is known, in recording order.
        /// </summary>
        public object[] ReadAllPackets()
        {
            List<object> items = new List<object>();
            if (m_File == null)
            {
                return items.ToArray();
            }
            Seek(packetStartPos, SeekOrigin.Begin);
            while (Position < m_dwFileSize)
            {
                byte[] packet = ReadPacket();
                if (packet == null)
                {
                    break;
                }
                object item = DecodePacket(packet);
                if (item != null)
                {
                    items.Add(item);
                }
            }
            return items.ToArray();
        }

        public object[] ReadAll()
        {
            return ReadAllPackets();
        }

        /// <summary>
        /// The soundings and track points of the file, in recording order.
        /// </summary>
        public object[] ReadRecords()
        {
            return Array.FindAll(ReadAllPackets(), IsRecord);
        }

        public SingleRecord[] ReadSingleRecords()
        {
            return OfType<SingleRecord>(ReadAllPackets());
        }

        public RPHInfo[] ReadPRHInfo()
        {
            return OfType<RPHInfo>(ReadAllPackets());
        }

        public HeadingInfo[] ReadHeadingInfo()
        {
            return OfType<HeadingInfo>(ReadAllPackets());
        }

        public List<GPSInfo> ReadAllGPSInfos()
        {
            return new List<GPSInfo>(OfType<GPSInfo>(ReadAllPackets()));
        }

        /// <summary>
        /// Reads the next packet's payload; null at the end of the file or at a damaged packet.
        /// </summary>
        protected byte[] ReadPacket()
        {
            try
            {
                byte[] head = new byte[6];
                if (m_File.Read(head, 0, 6) != 6 || head[0] != 0x55 || head[1] != 0xAA)
                {
                    return null;
                }
                int length = BitConverter.ToInt32(head, 2);
                if (length < 1 || length > m_File.Length - m_File.Position - 1)
                {
                    return null;
                }
                byte[] payload = new byte[length + 1];
                if (m_File.Read(payload, 0, payload.Length) != payload.Length)
                {
                    return null;
                }
                byte sum = 0;
                for (int i = 0; i < length; i++)
                {
                    sum += payload[i];
                }
                if (sum != payload[length])
                {
                    return null;
                }
                Array.Resize(ref payload, length);
                return payload;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Frames a payload as a packet.
        /// </summary>
        protected byte[] MakePacket(byte[] payload)
        {
            byte[] packet = new byte[payload.Length + 7];
            packet[0] = 0x55;
            packet[1] = 0xAA;
            BitConverter.GetBytes(payload.Length).CopyTo(packet, 2);
            payload.CopyTo(packet, 6);
            byte sum = 0;
            foreach (byte b in payload)
            {
                sum += b;
            }
            packet[packet.Length - 1] = sum;
            return packet;
        }

        /// <summary>
        /// Adds a packet to the write buffer, which goes to disk when it grows large, on FlushBuffer and on
        /// Close.
        /// </summary>
        protected void WriteBuffer(byte[] packet)
        {
            writeBuffer.AddRange(packet);
            if (writeBuffer.Count >= BufferLimit)
            {
                FlushBuffer();
            }
        }

        /// <summary>
        /// A packet time in 8 bytes: the year (uint16), month, day, hour, minute, and the milliseconds
        /// within the minute (uint16).
        /// </summary>
        protected byte[] TimeToBytes(DateTime time)
        {
            byte[] bytes = new byte[8];
            BitConverter.GetBytes((ushort)time.Year).CopyTo(bytes, 0);
            bytes[2] = (byte)time.Month;
            bytes[3] = (byte)time.Day;
            bytes[4] = (byte)time.Hour;
            bytes[5] = (byte)time.Minute;
            BitConverter.GetBytes((ushort)(time.Second * 1000 + time.Millisecond)).CopyTo(bytes, 6);
            return bytes;
        }

        protected DateTime BytesToTime(byte[] bytes, int offset)
        {
            int ms = BitConverter.ToUInt16(bytes, offset + 6);
            return new DateTime(BitConverter.ToUInt16(bytes, offset), bytes[offset + 2], bytes[offset + 3],
                bytes[offset + 4], bytes[offset + 5], ms / 1000, ms % 1000);
        }

        /// <summary>
        /// The item a payload holds, or null for a type this class does not know.
        /// </summary>
        protected virtual object DecodePacket(byte[] payload)
        {
            try
            {
                BinaryReader br = new BinaryReader(new MemoryStream(payload), Encoding.UTF8);
                byte type = br.ReadByte();
                DateTime time = BytesToTime(br.ReadBytes(8), 0);
                switch (type)
                {
                    case PacketSingleRecord:
                        SingleRecord record = new SingleRecord();
                        record.Time = time;
                        record.SampleB = br.ReadDouble();
                        record.SampleL = br.ReadDouble();
                        record.Height = br.ReadDouble();
                        record.SampleNorth = br.ReadDouble();
                        record.SampleEast = br.ReadDouble();
                        record.WaterHeight = br.ReadDouble();
                        record.SampleDepthH = br.ReadDouble();
                        record.SampleDepthL = br.ReadDouble();
                        record.OriginSampleH = br.ReadDouble();
                        record.OriginSampleL = br.ReadDouble();
                        record.SampleQuality = (SingleRecord.DepthQuality)br.ReadInt32();
                        record.GpsQuality = (GPSInfo.GPSQuality)br.ReadByte();
                        record.RecordNumber = br.ReadInt32();
                        record.MarkNumber = br.ReadInt32();
                        record.MarkStr = ReadText(br);
                        return record;
                    case PacketTrackRecord:
                        TrackRecord track = new TrackRecord();
                        track.Time = time;
                        track.SampleB = br.ReadDouble();
                        track.SampleL = br.ReadDouble();
                        track.SampleNorth = br.ReadDouble();
                        track.SampleEast = br.ReadDouble();
                        track.WaterHeight = br.ReadDouble();
                        track.Height = br.ReadDouble();
                        track.SampleQuality = (TrackRecord.TrackQuality)br.ReadInt32();
                        track.RecordNumber = br.ReadInt32();
                        track.MarkNumber = br.ReadInt32();
                        return track;
                    case PacketGPS:
                        GPSInfo gps = new GPSInfo();
                        gps.Time = time;
                        gps.Flag = br.ReadInt32();
                        gps.Latitude = br.ReadDouble();
                        gps.Longitude = br.ReadDouble();
                        gps.Heigh = br.ReadDouble();
                        gps.Quality = (GPSInfo.GPSQuality)br.ReadByte();
                        gps.Speed = br.ReadDouble();
                        gps.StarNum = br.ReadInt32();
                        gps.PDOP = br.ReadDouble();
                        return gps;
                    case PacketHeading:
                        HeadingInfo heading = new HeadingInfo();
                        heading.Time = time;
                        heading.Flag = br.ReadInt32();
                        heading.Heading = br.ReadDouble();
                        heading.Quality = (HeadingInfo.HeadingQuality)br.ReadInt32();
                        return heading;
                    case PacketRPH:
                        RPHInfo rph = new RPHInfo();
                        rph.Time = time;
                        rph.Roll = br.ReadDouble();
                        rph.Pitch = br.ReadDouble();
                        rph.Heave = br.ReadDouble();
                        rph.Quality = (RPHInfo.RPHQuality)br.ReadInt32();
                        rph.Flag = br.ReadInt32();
                        return rph;
                    default:
                        return null;
                }
            }
            catch
            {
                return null;
            }
        }

        private static bool IsRecord(object item)
        {
            return item is SingleRecord || item is TrackRecord;
        }

        private BinaryWriter NewPayload(byte type, DateTime time)
        {
            BinaryWriter bw = new BinaryWriter(new MemoryStream(), Encoding.UTF8);
            bw.Write(type);
            bw.Write(TimeToBytes(time));
            return bw;
        }

        private bool WritePayload(BinaryWriter bw)
        {
            bw.Flush();
            WriteBuffer(MakePacket(((MemoryStream)bw.BaseStream).ToArray()));
            return true;
        }

        private static T[] OfType<T>(object[] items)
        {
            List<T> list = new List<T>();
            foreach (object item in items)
            {
                if (item is T)
                {
                    list.Add((T)item);
                }
            }
            return list.ToArray();
        }

        private void SetStartTime(DateTime time)
        {
            if (string.IsNullOrEmpty(RecordStartTime))
            {
                RecordStartTime = time.ToString("yyyyMMdd_HHmmss");
            }
        }

        private static void WriteText(BinaryWriter bw, string text)
        {
            byte[] bytes = text == null ? new byte[0] : Encoding.UTF8.GetBytes(text);
            bw.Write(text == null ? (short)-1 : (short)bytes.Length);
            bw.Write(bytes);
        }

        private static string ReadText(BinaryReader br)
        {
            short length = br.ReadInt16();
            return length < 0 ? null : Encoding.UTF8.GetString(br.ReadBytes(length));
        }

        private void WriteHeader()
        {
            byte[] header = new byte[HeaderSize];
            BinaryWriter bw = new BinaryWriter(new MemoryStream(header));
            bw.Write(Encoding.ASCII.GetBytes(Cookie));
            bw.Write(HeaderSize);
            bw.Write((int)SrcSoftware);
            bw.Write(FixedBytes(Encoding.UTF8, RunlineName, NameBytes));
            bw.Write(FixedBytes(Encoding.ASCII, RecordStartTime, TimeBytes));
            foreach (SingleInstallParam p in new SingleInstallParam[] { TransducerOffset, MRUOffset, GNSSOffset })
            {
                bw.Write(p.X);
                bw.Write(p.Y);
                bw.Write(p.Z);
            }
            bw.Write(Calibration.Roll);
            bw.Write(Calibration.Pitch);
            bw.Write(Calibration.Heading);
            m_File.Seek(0, SeekOrigin.Begin);
            m_File.Write(header, 0, header.Length);
        }

        private bool ReadHeader()
        {
            byte[] header = new byte[HeaderSize];
            if (m_File.Read(header, 0, HeaderSize) != HeaderSize || Encoding.ASCII.GetString(header, 0, 4) != Cookie)
            {
                return false;
            }
            BinaryReader br = new BinaryReader(new MemoryStream(header));
            br.ReadBytes(4);
            packetStartPos = br.ReadInt32();
            SrcSoftware = (HiMaxType)br.ReadInt32();
            RunlineName = Encoding.UTF8.GetString(br.ReadBytes(NameBytes)).TrimEnd('\0');
            RecordStartTime = Encoding.ASCII.GetString(br.ReadBytes(TimeBytes)).TrimEnd('\0');
            TransducerOffset = new SingleInstallParam();
            MRUOffset = new SingleInstallParam();
            GNSSOffset = new SingleInstallParam();
            Calibration = new SingleCalibrationParam();
            foreach (SingleInstallParam p in new SingleInstallParam[] { TransducerOffset, MRUOffset, GNSSOffset })
            {
                p.X = br.ReadDouble();
                p.Y = br.ReadDouble();
                p.Z = br.ReadDouble();
            }
            Calibration.Roll = br.ReadDouble();
            Calibration.Pitch = br.ReadDouble();
            Calibration.Heading = br.ReadDouble();
            m_File.Seek(packetStartPos, SeekOrigin.Begin);
            return true;
        }

        private static byte[] FixedBytes(Encoding encoding, string text, int size)
        {
            byte[] bytes = new byte[size];
            byte[] src = encoding.GetBytes(text ?? "");
            // A name longer than the field is cut at a character boundary.
            int n = src.Length;
            while (n > size || (n < src.Length && n > 0 && (src[n] & 0xC0) == 0x80))
            {
                n--;
            }
            Array.Copy(src, bytes, n);
            return bytes;
        }
    }
}
