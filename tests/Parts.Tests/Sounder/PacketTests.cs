using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.TalsaTec.SounderCollection;
using Xunit;

namespace Parts.Tests.Sounder
{
    public class PacketTests
    {
        /// <summary>
        /// A single-frequency echo packet: header 00 FF 00 0F, a 3-sample transmit pulse, a gap of
        /// skipCount, then a bottom echo of width samples at the given hardness.
        /// </summary>
        internal static byte[] GatherPacket(int skipCount, int width, int hardness)
        {
            List<byte> bytes = new List<byte> { 0x00, 0xFF, 0x00, 0x0F, 0x40 | 60, 0x40 | 60, 0x40 | 60 };
            for (; skipCount > 0; skipCount -= Math.Min(127, skipCount))
            {
                bytes.Add((byte)(0x80 | Math.Min(127, skipCount)));
            }
            for (int i = 0; i < width; i++)
            {
                bytes.Add((byte)(0x40 | hardness));
            }
            return bytes.ToArray();
        }

        [Fact]
        public void DevicePacketsDecode()
        {
            GatherData gather = new GatherData();
            Assert.True(gather.FromByte(GatherPacket(297, 2, 40)));
            Assert.Equal(0, gather.GatherDataType);
            Assert.Equal(5, gather.Data.Length);
            Assert.Equal(301L, gather.Data[3].Depth);
            Assert.Equal(40, gather.Data[3].Hardness);
            Assert.Equal(2006, gather.Data[3].Time);

            byte[] volt = new byte[16];
            volt[1] = 0xCC; volt[2] = 180; volt[4] = 100; volt[8] = 0x40; volt[9] = 0x23; volt[10] = 102;
            VoltageData voltage = new VoltageData();
            Assert.True(voltage.GetFrombyte(volt));
            Assert.Equal(180 * 0.067 + 0.4, voltage.BatteryVoltage, 6);
            Assert.Equal("V3.3.4", voltage.SounderVersion);
            Assert.Equal(DeviceType.IDP, voltage.SounderMark);
            Assert.Equal(21.3, voltage.HBeamVoltage, 6);

            List<byte> hwst = new List<byte>(Encoding.ASCII.GetBytes("HWST"));
            hwst.AddRange(BitConverter.GetBytes(112u));
            hwst.AddRange(BitConverter.GetBytes(1u));
            hwst.AddRange(Encoding.ASCII.GetBytes("DF-0001".PadRight(32, '\0')));
            hwst.AddRange(Encoding.ASCII.GetBytes("V2.1".PadRight(64, '\0')));
            hwst.AddRange(BitConverter.GetBytes(15012u));
            hwst.AddRange(new byte[8]);
            DFUpStateStruct state = new DFUpStateStruct();
            Assert.True(state.FromByte(hwst.ToArray()));
            Assert.Equal(1u, state.PPSWorkStatus);
            Assert.Equal(15012u, state.AdjustSoundSpeed);
            Assert.StartsWith("DF-0001", new string(state.DeviceID));
            Assert.False(state.FromByte(hwst.GetRange(0, 60).ToArray()));

            DFWaveData wave = new DFWaveData();
            Assert.True(wave.Analysis(WavePacket(7, 40, new ushort[] { 10, 20, 30 })));
            Assert.Equal(7u, wave.PingNumber);
            Assert.Equal(40, wave.Range);
            Assert.Equal(new byte[] { 10, 0, 20, 0, 30, 0 }, wave.PingElement);
            byte[] shortWave = WavePacket(7, 40, new ushort[] { 10, 20, 30 });
            Assert.False(wave.Analysis(new List<byte>(shortWave).GetRange(0, shortWave.Length - 1).ToArray()));
        }

        /// <summary>
        /// A "Wave" packet: ping number, 16-bit data type, range, signal type, battery, sample rates, launch
        /// voltages, 16 spare bytes, the byte count and the samples.
        /// </summary>
        internal static byte[] WavePacket(uint ping, ushort range, ushort[] samples)
        {
            List<byte> bytes = new List<byte>(Encoding.ASCII.GetBytes("Wave"));
            bytes.AddRange(BitConverter.GetBytes(ping));
            foreach (ushort v in new ushort[] { 1, range, 0, 125, 0, 0, 0, 0 })
            {
                bytes.AddRange(BitConverter.GetBytes(v));
            }
            bytes.AddRange(new byte[16]);
            bytes.AddRange(BitConverter.GetBytes((uint)(samples.Length * 2)));
            foreach (ushort s in samples)
            {
                bytes.AddRange(BitConverter.GetBytes(s));
            }
            return bytes.ToArray();
        }

        [Fact]
        public void ControlPacketsBuildAndParse()
        {
            DFControlStruct control = new DFControlStruct();
            int changes = 0;
            control.ParamChange += () => changes++;
            control.HeadCMD0 = "CMD0".ToCharArray();
            control.PingRate = 8;
            control.PingRate = 8;
            control.Range = 30;
            control.Range = 0;
            control.FrequencyH = 200000;
            Assert.Equal(4, changes);
            Assert.Equal(40u, control.Range);

            byte[] command = control.ToBytes();
            Assert.Equal(216, command.Length);
            Assert.Equal("CMD0", Encoding.ASCII.GetString(command, 0, 4));
            Assert.Equal(8u, BitConverter.ToUInt32(command, 16));
            Assert.Equal(40u, BitConverter.ToUInt32(command, 24));
            Assert.Equal(200000u, BitConverter.ToUInt32(command, 88));

            byte[] reply = new byte[140];
            Encoding.ASCII.GetBytes("CMD0").CopyTo(reply, 0);
            BitConverter.GetBytes(5u).CopyTo(reply, 8);
            BitConverter.GetBytes(15000u).CopyTo(reply, 12);
            BitConverter.GetBytes(3u).CopyTo(reply, 16);
            BitConverter.GetBytes(24000u).CopyTo(reply, 100);
            BitConverter.GetBytes(1234u).CopyTo(reply, 132);
            DFControlStruct parsed = new DFControlStruct();
            int parsedChanges = 0;
            parsed.ParamChange += () => parsedChanges++;
            Assert.True(parsed.FromByte(reply));
            Assert.Equal(5u, parsed.PingRate);
            Assert.Equal(3u, parsed.SounderChannelModle);
            Assert.Equal(24000u, parsed.FrequencyL);
            Assert.Equal(1234u, parsed.LastPingDepth);
            Assert.Equal(1, parsedChanges);
            Assert.False(new DFControlStruct().FromByte(new byte[20]));
        }
    }
}
