using System;
using System.Collections.Generic;
using System.Text;
using DFAutoControl;
using QUADATIA.TalsaTec.SounderCollection;
using Xunit;

namespace Parts.Tests.Sounder
{
    public class DFAutoControlTests
    {
        /// <summary>
        /// 400 samples of low noise with a transmit pulse in the blind zone and the given returns.
        /// </summary>
        internal static ushort[] Samples(params int[] returns)
        {
            ushort[] samples = new ushort[400];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = (ushort)(i < 3 ? 30000 : 200);
            }
            for (int i = 0; i < returns.Length; i += 2)
            {
                samples[returns[i]] = (ushort)returns[i + 1];
                samples[returns[i] + 1] = (ushort)(returns[i + 1] / 2);
            }
            return samples;
        }

        /// <summary>
        /// A dual-frequency ping as DFSounderTCP hands it on: the ZHDT frame and the receive time stamp.
        /// </summary>
        internal static byte[] Ping(double pingTime, ushort[] high, ushort[] low, float temperature = 18.5f, ushort range = 40)
        {
            List<byte> body = new List<byte>();
            body.AddRange(BitConverter.GetBytes(pingTime));
            body.AddRange(BitConverter.GetBytes(temperature));
            body.AddRange(BitConverter.GetBytes(1u));
            body.AddRange(PacketTests.WavePacket(1, range, high));
            body.AddRange(PacketTests.WavePacket(1, range, low));
            List<byte> frame = new List<byte>(Encoding.ASCII.GetBytes("ZHDT"));
            frame.AddRange(BitConverter.GetBytes((uint)(8 + body.Count)));
            frame.AddRange(body);
            frame.AddRange(Encoding.ASCII.GetBytes("1700000000123"));
            return frame.ToArray();
        }

        [Fact]
        public void DataProcessFindsBothBottomsAndTracksThem()
        {
            SounderConfig.DFControlCMD0 = new DFControlStruct { SoundSpeed = 15000, Range = 40 };
            SounderConfig.DFAutoControl = new DFAutoControlParam();
            SounderConfig.DFSounderSet = new DFSounderParam();
            DFAutoMain main = new DFAutoMain();
            List<Tuple<WaveData, WaveData, byte[], byte[]>> results = new List<Tuple<WaveData, WaveData, byte[], byte[]>>();
            main.DataProcessComplete += (high, low, source, extra) => results.Add(Tuple.Create(high, low, source, extra));
            int timeless = 0;
            Action onTimeless = () => timeless++;
            DFDataStruct.PingTimeIsZero += onTimeless;
            try
            {
                byte[] ping = Ping(0, Samples(123, 20000), Samples(250, 15000));
                main.DataProcess(ping);
                Assert.Single(results);
                Assert.Equal(1, timeless);
                Assert.Equal(1230, results[0].Item1.DepthOutput);
                Assert.True(results[0].Item1.DepthValid);
                Assert.Equal(WaveDataType.WaveDataH, results[0].Item1.DataType);
                Assert.Equal(2500, results[0].Item2.DepthOutput);
                Assert.Equal(ping.Length - 13, results[0].Item3.Length);
                Assert.Equal(18.5f, BitConverter.ToSingle(results[0].Item4, 0));
                Assert.Equal(1u, BitConverter.ToUInt32(results[0].Item4, 4));
                Assert.Contains(results[0].Item1.ElementList, e => e.Depth == 1230);

                // A stronger return far from the tracked bottom does not take the pick.
                main.DataProcess(Ping(1.7e12, Samples(125, 20000, 300, 32000), Samples(252, 15000)));
                Assert.Equal(2, results.Count);
                Assert.Equal(1250, results[1].Item1.DepthOutput);
                Assert.Equal(2520, results[1].Item2.DepthOutput);
                Assert.Equal(1, timeless);

                main.DataProcess(Encoding.ASCII.GetBytes("HWST not a ping"));
                Assert.Equal(2, results.Count);

                // A ping in water at 0 degrees is handed on with its temperature.
                main.DataProcess(Ping(1.7e12, Samples(125, 20000), Samples(252, 15000), 0f));
                Assert.Equal(3, results.Count);
                Assert.Equal(0f, BitConverter.ToSingle(results[2].Item4, 0));
            }
            finally
            {
                DFDataStruct.PingTimeIsZero -= onTimeless;
            }
        }

        [Fact]
        public void AutoRangeStepsUpOnOverRangeAndStaysAtTheTopStep()
        {
            SounderConfig.DFControlCMD0 = new DFControlStruct { SoundSpeed = 15000, Range = 40 };
            SounderConfig.DFAutoControl = new DFAutoControlParam();
            SounderConfig.DFSounderSet = new DFSounderParam { IsAutoRange = true };
            DFAutoMain main = new DFAutoMain();
            // Silent pings: no bottom in the range on either channel, so the range is too short.
            main.DataProcess(Ping(1.7e12, new ushort[400], new ushort[400]));
            Assert.Equal(80u, SounderConfig.DFControlCMD0.Range);
            main.DataProcess(Ping(1.7e12, new ushort[400], new ushort[400], range: 2000));
            Assert.Equal(2000u, SounderConfig.DFControlCMD0.Range);
        }
    }
}
