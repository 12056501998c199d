using System.Collections.Concurrent;
using System.Collections.Generic;
using DeviceDriver;
using DeviceDriver.SounderDriver;
using HCollector.DataSturct;
using Xunit;

namespace Parts.Tests.DeviceDriver
{
    public class SounderTests
    {
        /// <summary>
        /// Opens the sounder as the program does (DeviceManager on its serial port), plays the device and returns
        /// the first sounding with a depth.
        /// </summary>
        private static SounderInfo FirstSounding(SounderMessageType type, params string[] frames)
        {
            using (PtyPair pty = new PtyPair())
            {
                QuadatiaSounder sounder = DeviceManager.OpenQuadatiaSounder(
                    new SounderDevice { PortName = pty.Device, BaudRate = 9600, DeviceType = type });
                BlockingCollection<SounderInfo> got = new BlockingCollection<SounderInfo>();
                sounder.OnData += (info, bytes) =>
                {
                    if (info.Depth != null)
                    {
                        got.Add((SounderInfo)info.Clone());
                    }
                };
                try
                {
                    foreach (string frame in frames)
                    {
                        pty.Send(Frames.Bytes(frame));
                    }
                    SounderInfo first;
                    return got.TryTake(out first, 30000) ? first : null;
                }
                finally
                {
                    sounder.Close();
                }
            }
        }

        [Theory]
        [InlineData(SounderMessageType.发射控制, "$SDDPT,12.34,0.5,100.0*55\r\n", 12.34)]
        [InlineData(SounderMessageType.发射控制, "$SDDPT,12.34,0.5*55\r\n", 12.34)]
        [InlineData(SounderMessageType.IP_SOUNDER, "$SDDBS,40.5,f,12.34,M,6.7,F*35\r\n", 12.34)]
        [InlineData(SounderMessageType.MonoBeam, "$SDDBT,40.5,f,12.34,M,6.7,F*32\r\n", 12.34)]
        [InlineData(SounderMessageType.DESO25, "D,,7315,M\r\n", 73.15)]
        [InlineData(SounderMessageType.ESEA206, "SDE12.34m\r\n", 12.34)]
        [InlineData(SounderMessageType.KNUDSEN_320M, "$PKEL99,004.2,012.5*12\r\n", 12.5)]
        [InlineData(SounderMessageType.Odom_Echotrac, "ET  2  5.64  M\r\n", 5.64)]
        [InlineData(SounderMessageType.SowSeaDe, "$GPSDE,12.34,1500.0,0.5,M*13\r\n", 12.34)]
        [InlineData(SounderMessageType.Sdh13D, "DT,,16.6,M,2016091424,\r\n", 16.6)]
        [InlineData(SounderMessageType.ResonBthy500DF, "$DTA,A12.3M\r\n", 12.3)]
        [InlineData(SounderMessageType.ResonBthy500DF, "DTA,A12.3M\r\n", 12.3)]
        [InlineData(SounderMessageType.GEOSWATH, "DT100001234\r\n", 12.34)]
        [InlineData(SounderMessageType.EA440, "D#,120000.00,12.34,M\r\n", 12.34)]
        [InlineData(SounderMessageType.DS200, "\u00AA\u00A0\u0002\u00D2\u0004\u00DE", 12.34)]
        [InlineData(SounderMessageType.USERDEFINED, "HI800 01234\r\n", 12.34)]
        public void SounderOnASerialPortGivesItsDepth(SounderMessageType type, string frame, double depth)
        {
            string formats = HiMaxSys.UserFormatDirectoy;
            using (TempFolder dir = new TempFolder())
            {
                // The user-defined format: header HI800, CR LF end, the high channel's depth in centimetres at
                // 6..10, no error character.
                HiMaxSys.UserFormatDirectoy = dir.Path + "/";
                QuadatiaSounderFactory.WriteUserParams(new UserDefinedParams
                {
                    Name = "Test",
                    _dataHead = Frames.Bytes("HI800"),
                    _dataEnd = new byte[] { 0x0D, 0x0A },
                    _dataType = SounderInfo.SounderDataType.High,
                    _dataUnit = 2,
                    _indexHighBegin = 6,
                    _indexHighLenth = 5,
                    _highError = 255,
                    _lowError = 255,
                });
                try
                {
                    SounderInfo sounding = FirstSounding(type, frame);
                    Assert.NotNull(sounding);
                    Assert.Equal(depth, sounding.Depth[0], 3);
                    Assert.Equal(1, sounding.Quality[0]);
                }
                finally
                {
                    HiMaxSys.UserFormatDirectoy = formats;
                }
            }
        }

        [Fact]
        public void BinaryFrameWithABadChecksumIsDropped()
        {
            SounderInfo sounding = FirstSounding(SounderMessageType.DS200,
                "\u00AA\u00A0\u0002\u0010\u0027\u00DE", "\u00AA\u00A0\u0002\u00D2\u0004\u00DE");
            Assert.Equal(12.34, sounding.Depth[0], 3);
        }

        [Fact]
        public void DigitraceFrameGivesItsDepth()
        {
            ProtocolOdemDigitrace digitrace = new ProtocolOdemDigitrace();
            digitrace.SearchOne(new List<byte>(Frames.Bytes("DT  D  10.22 DBS  33.53DBT  10.97DBM  5.58DBF  1.82\r\n")));
            digitrace.Analyze();
            Assert.Equal(10.22, digitrace.Msg.Depth[0], 3);
        }
    }
}
