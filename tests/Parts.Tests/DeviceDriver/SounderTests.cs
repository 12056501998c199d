using System.Collections.Concurrent;
using System.Text;
using DeviceDriver;
using HCollector.DataSturct;
using Xunit;

namespace Parts.Tests.DeviceDriver
{
    public class SounderTests
    {
        [Theory]
        [InlineData(SounderMessageType.HIMAX, "$SDDPT,12.34,0.5,100.0*7D\r\n", 12.34)]
        public void SounderOnASerialPortGivesItsDepth(SounderMessageType type, string frame, double depth)
        {
            using (PtyPair pty = new PtyPair())
            {
                QuadatiaSounder sounder = DeviceManager.OpenQuadatiaSounder(
                    new SounderDevice { PortName = pty.Device, BaudRate = 9600, DeviceType = type });
                BlockingCollection<SounderInfo> got = new BlockingCollection<SounderInfo>();
                sounder.OnData += (info, bytes) => { if (info.Depth != null) got.Add((SounderInfo)info.Clone()); };
                try
                {
                    pty.Send(Encoding.ASCII.GetBytes(frame));
                    SounderInfo first;
                    Assert.True(got.TryTake(out first, 3000));
                    Assert.Equal(depth, first.Depth[0], 3);
                }
                finally
                {
                    sounder.Close();
                }
            }
        }
    }
}
