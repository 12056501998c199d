using System;
using HCollector.DataSturct;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SurveyLib
{
    public class BaseSurveyInfoTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 5, 1, 8, 0, 0);

        [Fact]
        public void PositionHeadingAndMotionAreInterpolatedAtATime()
        {
            BaseSurveyInfo info = new BaseSurveyInfo();
            info.AddBuffer(new GPSInfo { Time = T0, Flag = 0, Latitude = 30.0, Longitude = 120.0, Heigh = 10, Quality = GPSInfo.GPSQuality.Fixed });
            info.AddBuffer(new GPSInfo { Time = T0.AddSeconds(1), Flag = 1000, Latitude = 30.0002, Longitude = 120.0, Heigh = 12, Quality = GPSInfo.GPSQuality.Fixed });
            GPSInfo pos = null;
            Assert.True(info.GetTargetPosition(T0.AddMilliseconds(250), ref pos));
            Assert.Equal(30.00005, pos.Latitude, 7);
            Assert.Equal(120.0, pos.Longitude, 7);
            Assert.Equal(10.5, pos.Heigh, 6);
            Assert.False(info.GetTargetPosition(T0.AddSeconds(3), ref pos));

            // The heading passes north between the two readings.
            info.AddBuffer(new HeadingInfo { Time = T0, Heading = 350, Quality = HeadingInfo.HeadingQuality.Compass });
            info.AddBuffer(new HeadingInfo { Time = T0.AddSeconds(1), Flag = 1000, Heading = 10, Quality = HeadingInfo.HeadingQuality.Compass });
            double head = 0;
            Assert.True(info.GetTargetHeading(T0.AddMilliseconds(750), ref head));
            Assert.Equal(5 * Math.PI / 180, head, 9);

            info.AddBuffer(new RPHInfo { Time = T0, Pitch = 2, Roll = -1, Heave = 0.1, Quality = RPHInfo.RPHQuality.Common });
            info.AddBuffer(new RPHInfo { Time = T0.AddSeconds(1), Flag = 1000, Pitch = 4, Roll = 1, Heave = 0.3, Quality = RPHInfo.RPHQuality.RollValid | RPHInfo.RPHQuality.PitchValid });
            double pitch = 0, roll = 0, heave = 0;
            Assert.True(info.GetTargetRPH(T0.AddMilliseconds(500), ref pitch, ref roll, ref heave));
            Assert.Equal(3 * Math.PI / 180, pitch, 9);
            Assert.Equal(0, roll, 9);
            Assert.Equal(0.1, heave, 9);
            // A reading before the time alone, without a valid heave: the heave is left as it was.
            info = new BaseSurveyInfo();
            info.AddBuffer(new RPHInfo { Time = T0, Pitch = 4, Roll = 1, Heave = 0.3, Quality = RPHInfo.RPHQuality.RollValid | RPHInfo.RPHQuality.PitchValid });
            Assert.True(info.GetTargetRPH(T0.AddMilliseconds(500), ref pitch, ref roll, ref heave));
            Assert.Equal(4 * Math.PI / 180, pitch, 9);
            Assert.Equal(0.1, heave, 9);
        }

        [Fact]
        public void TrackRecordPutsTheSoundingOnTheTransducerFromTheAntennaAndHeading()
        {
            using (SurveyProject project = new SurveyProject())
            {
                // The antenna is 3 m forward of the transducer and 2 m above the water line; the ship heads east.
                project.Task.DevicePositionParam.GpsPosX = 3;
                project.Task.BoatShape.AntennaHeight = 2;
                BaseSurveyInfo info = new BaseSurveyInfo();
                info.AddBuffer(new HeadingInfo { Time = T0, Heading = 90, Quality = HeadingInfo.HeadingQuality.Compass });
                info.AddBuffer(new RPHInfo { Time = T0, Quality = RPHInfo.RPHQuality.Common });

                TrackRecord record = info.GetTrackRecord(new GPSInfo { Time = T0, Latitude = 30.0, Longitude = 120.0, Heigh = 10, Quality = GPSInfo.GPSQuality.Fixed });

                Assert.Equal(T0, record.Time);
                Assert.Equal(30.0, record.SampleB, 7);
                Assert.InRange(record.SampleL, 119.99996, 119.99997);
                Assert.Equal(500000 - 3, record.SampleEast, 2);
                Assert.Equal(8, record.Height, 6);
            }
        }
    }
}
