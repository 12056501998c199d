/*
 * Reads and writes echo-sounder wave-data records in a binary survey file built on SurveyFile.
 * Write lays out a WaveData field by field with BitConverter, starting with an 0xE0 marker and a
 * packed timestamp, then hands the bytes to MakePacket and WriteBuffer. ReadAllWaveDataPackets
 * rewinds to packetStartPos and calls ReadWaveDataPacket repeatedly; that method decodes each
 * ReadPacket payload in the same field order. Both sides must change together, since the reader
 * finds every field only by its running offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.FunctionClass;

namespace QUADATIA.TalsaTec.SounderDataIO
{
    /// <summary>
    /// 测深数据文件
    /// </summary>
    public class SounderDataFile : SurveyFile
    {
        /// <summary>
        /// 文件版本号
        /// </summary>
        public string FileVersion;
        /// <summary>
        /// Sounder构造器
        /// </summary>
        public SounderDataFile()
        {
            // The reader compares this string with a value from EnvironmentConfig to decide
            // whether to read the trailing MarkNumber.
            FileVersion = "SVer1.0";
            Initialize();
        }

        /// <summary>
        /// 读取一个波形数据包
        /// </summary>
        /// <returns>波形数据包</returns>
        private WaveData ReadWaveDataPacket()
        {
            // A null result, or any result that is not a byte array, becomes null here through the
            // "as" cast and stops the caller's loop.
            var bytes = ReadPacket() as byte[];
            if (bytes == null)
                return null;
            try
            {
                WaveData waveData = null;
                // The reader expects this header: byte 0 marker, bytes 1-2 year, byte 3 month,
                // byte 4 day, byte 5 hour, byte 6 minute, bytes 7-8 milliseconds within the
                // minute. The header is decoded before the marker is checked, so a bad date throws
                // and ends in the catch.
                int year = BitConverter.ToUInt16(bytes, 1);
                int month = 0;
                int day = 0;
                byte hour = 0;
                byte minute = 0;
                int millisecond = 0;
                DateTime dt = DateTime.Now;
                int iPos = 0;
                int num = 0;
                List<WaveDataElement> lstWaveDataElement = null;
                Range gate = new Range();
                PointBLH posD = new PointBLH();
                WaveDataElement waveDataElement = new WaveDataElement();

                month = bytes[3];
                day = bytes[4];
                hour = bytes[5];
                minute = bytes[6];
                millisecond = BitConverter.ToUInt16(bytes, 7);
                // Splits milliseconds-in-minute into seconds and milliseconds, e.g. 42375 gives
                // second 42 and millisecond 375; values above 59999 make the constructor throw.
                dt = new DateTime(year, month, day, hour, minute, millisecond / 1000,
                    millisecond - millisecond / 1000 * 1000);
                // Fields start at offset 9, just after the marker and the eight timestamp bytes.
                iPos = 9;

                //判断文件头是否为0xE0
                if (bytes[0] != 0xE0)
                {
                    return null;
                }

                waveData = new WaveData();
                waveData.Time = dt;
                waveData.DataType = (WaveDataType)bytes[iPos];
                iPos += 1;
                waveData.DepthValid = bytes[iPos] == 0 ? false : true;
                iPos += 1;
                waveData.DepthOutput = BitConverter.ToInt32(bytes, iPos);
                iPos += 4;
                // A two-byte count, then six bytes per element: a four-byte depth and a two-byte
                // hardness. For example, with 3 elements the gate starts at 9+1+1+4+2+18 = 35.
                num = BitConverter.ToUInt16(bytes, iPos);
                iPos += 2;
                lstWaveDataElement = new List<WaveDataElement>();
                for (int i = 0; i < num; i++)
                {
                    waveDataElement = new WaveDataElement();
                    waveDataElement.Depth = BitConverter.ToInt32(bytes, iPos);
                    iPos += 4;
                    waveDataElement.Hardness = BitConverter.ToUInt16(bytes, iPos);
                    lstWaveDataElement.Add(waveDataElement);
                    iPos += 2;
                }
                waveData.ElementList = lstWaveDataElement.ToArray();
                gate.Min = BitConverter.ToInt32(bytes, iPos);
                iPos += 4;
                gate.Max = BitConverter.ToInt32(bytes, iPos);
                iPos += 4;
                waveData.Gate = gate;
                // Threshold, power, gain and pulse take one byte each, matching the byte casts in
                // Write.
                waveData.Threshold = bytes[iPos];
                iPos += 1;
                waveData.Power = bytes[iPos];
                iPos += 1;
                waveData.Gain = bytes[iPos];
                iPos += 1;
                waveData.Pulse = bytes[iPos];
                iPos += 1;
                waveData.Heave = BitConverter.ToInt32(bytes, iPos);
                iPos += 4;
                waveData.SoundVelocity = BitConverter.ToSingle(bytes, iPos);
                iPos += 4;
                waveData.Draft = BitConverter.ToInt32(bytes, iPos);
                iPos += 4;
                waveData.IsMarkPoint = bytes[iPos] == 0 ? false : true;
                iPos++;
                // Position takes 20 bytes: latitude and longitude as doubles, height as a float.
                posD.Lat = BitConverter.ToDouble(bytes, iPos);
                iPos += 8;
                posD.Lon = BitConverter.ToDouble(bytes, iPos);
                iPos += 8;
                posD.H = BitConverter.ToSingle(bytes, iPos);
                iPos += 4;
                waveData.PositionBLH = posD;
                waveData.RecordNumber = BitConverter.ToInt32(bytes, iPos);
                iPos += 4;

                // MarkNumber is read only when the version matches, although Write always appends
                // it.
                if (String.Equals(FileVersion, EnvironmentConfig.GetApplicationInfo((long)345)))
                {
                    waveData.MarkNumber = BitConverter.ToInt32(bytes, iPos);
                }
                return waveData;
            }
            catch
            {
                // A short packet (index out of range) or an invalid date ends up here as null,
                // which the caller treats as the end of the data.
                return null;
            }
        }

        /// <summary>
        /// 读取所有数据包
        /// </summary>
        /// <returns></returns>
        public WaveData[] ReadAllWaveDataPackets()
        {
            List<WaveData> Elements = new List<WaveData>();
            // Rewinding first makes each call return the full set, whatever the current stream
            // position is.
            Seek(packetStartPos, SeekOrigin.Begin);
            WaveData bmElements = null;
            // Reading also stops at the first packet that fails to decode, so no later packets are
            // returned.
            while (Position < m_dwFileSize)
            {
                bmElements = ReadWaveDataPacket();
                if (bmElements == null)
                    break;
                Elements.Add(bmElements);
            }
            return Elements.ToArray();
        }

        /// <summary>
        /// 波束数据写入
        /// </summary>
        /// <param name="value">写入数据</param>
        /// <returns>写入结果</returns>
        public bool Write(WaveData value)
        {
            byte type;
            List<byte> bytes = new List<byte>();
            // The reader rejects any packet whose first byte is not this marker.
            type = 0xE0;
            bytes.Add(type);
            bytes.AddRange(TimeToBytes(value.Time));
            bytes.Add((byte)value.DataType);
            bytes.Add(value.DepthValid ? (byte)1 : (byte)0);
            bytes.AddRange(BitConverter.GetBytes(value.DepthOutput));
            // The element count is written as two bytes, matching the reader's ToUInt16.
            bytes.AddRange(BitConverter.GetBytes((ushort)value.ElementList.Length));
            foreach (WaveDataElement ele in value.ElementList)
            {
                bytes.AddRange(BitConverter.GetBytes(ele.Depth));
                bytes.AddRange(BitConverter.GetBytes((ushort)ele.Hardness));
            }
            bytes.AddRange(BitConverter.GetBytes((int)value.Gate.Min));
            bytes.AddRange(BitConverter.GetBytes((int)value.Gate.Max));
            // These byte casts keep only the low byte of each value.
            bytes.Add((byte)value.Threshold);
            bytes.Add((byte)value.Power);
            bytes.Add((byte)value.Gain);
            bytes.Add((byte)value.Pulse);
            bytes.AddRange(BitConverter.GetBytes(value.Heave));
            bytes.AddRange(BitConverter.GetBytes((float)value.SoundVelocity));
            bytes.AddRange(BitConverter.GetBytes(value.Draft));
            bytes.Add(value.IsMarkPoint ? (byte)1 : (byte)0);
            bytes.AddRange(BitConverter.GetBytes(value.PositionBLH.Lat));
            bytes.AddRange(BitConverter.GetBytes(value.PositionBLH.Lon));
            bytes.AddRange(BitConverter.GetBytes((float)value.PositionBLH.H));
            bytes.AddRange(BitConverter.GetBytes(value.RecordNumber));
            bytes.AddRange(BitConverter.GetBytes(value.MarkNumber));
            // The payload is wrapped by MakePacket before being written.
            byte[] pac = MakePacket(bytes.ToArray());
            WriteBuffer(pac);
            // Returns true whenever no exception was thrown on the way.
            return true;
        }
    }
}
