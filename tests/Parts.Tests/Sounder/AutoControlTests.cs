using System.Linq;
using QUADATIA.TalsaTec.SounderCollection;
using SounderAutoControl.AutoControl;
using SounderAutoControl.ControlCMD;
using Xunit;

namespace Parts.Tests.Sounder
{
    public class AutoControlTests
    {
        [Fact]
        public void AutoMainTurnsEchoesIntoCorrectedWaveData()
        {
            SounderConfig.SounderSet = new SounderParam { Draft = 50 };
            SounderConfig.H_AutoControl = new AutoControlParam();
            AutoMain auto = new AutoMain();

            GatherData ping = new GatherData();
            ping.FromByte(PacketTests.GatherPacket(2997, 20, 40));
            WaveData wave = auto.GetWaveData(ping);
            Assert.Equal(WaveDataType.TypeA, wave.DataType);
            Assert.True(wave.DepthValid);
            Assert.Equal((int)(3001 / 1500.0 * 1480 + 50), wave.DepthOutput);
            Assert.Equal(75, wave.Gate.Min);
            Assert.Equal(10050, wave.Gate.Max);
            Assert.Equal(5000, wave.RulerRange.Max);
            Assert.Equal(11, wave.Pulse);
            Assert.Equal(7, wave.Threshold);
            Assert.Equal(5, wave.Power);
            Assert.Equal(25, wave.Gain);

            // The gate now follows the bottom, and a weak echo raises the gain one step.
            ping.FromByte(PacketTests.GatherPacket(2997, 20, 10));
            wave = auto.GetWaveData(ping);
            Assert.True(wave.DepthValid);
            Assert.InRange(wave.Gate.Min, 2700, 3001);
            Assert.InRange(wave.Gate.Max, 3001, 3400);
            Assert.Equal(26, wave.Gain);
        }

        [Fact]
        public void SounderCmdBuildsTheThirtyByteFrame()
        {
            SounderCMD cmd = new SounderCMD();
            cmd.SetHParam(2000, 4, 30, 20, 6, 0, 200, 7, 0);
            cmd.SetLParam(5, 26, 21, 4, 24, 8);
            byte[] frame = cmd.CreateCMDHD();
            Assert.Equal(30, frame.Length);
            Assert.Equal(new byte[] { 0x00, 0xBB, 0x00, 3, 0x00, 4, 20, 30, 0, 6, 0, 6, 0, 200, 0, 7 }, frame.Take(16).ToArray());
            Assert.Equal(new byte[] { 0, 0, 0, 5, 21, 26, 0, 4, 0, 5, 0, 240, 0, 8 }, frame.Skip(16).ToArray());
        }
    }
}
