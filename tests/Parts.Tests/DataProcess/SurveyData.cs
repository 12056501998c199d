using System;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace Parts.Tests.DataProcess
{
    /// <summary>
    /// Survey lines recorded with the survey file writer (SurveyFile): soundings a second apart, 3 m north of
    /// each other from 3 300 000 N (500 000 E unless given), the high depth 10 to 14 m over and over (the low one 0.5 m deeper
    /// on a dual-frequency line), the soundings' own fix quality Single, a fix every second (one more after the last sounding) and attitude and heading readings with each sounding.
    /// </summary>
    internal static class SurveyData
    {
        public static readonly DateTime Start = new DateTime(2026, 5, 1, 8, 0, 0);

        public static void Write(string path, int count, Func<int, GPSInfo.GPSQuality> fixQuality = null, bool dualFrequency = false,
            double pitch = 0, double roll = 0, double heading = 0, double east = 500000)
        {
            var file = new SurveyFile();
            if (!file.Open(path, OpenMode.Write))
                throw new InvalidOperationException("can't record " + path);
            for (int i = 0; i < count; i++)
            {
                var time = Start.AddSeconds(i);
                file.Write(new GPSInfo { Time = time.AddMilliseconds(-200), Latitude = 29.8, Longitude = 120, Quality = fixQuality == null ? GPSInfo.GPSQuality.RTKFixed : fixQuality(i) });
                file.Write(new RPHInfo { Time = time, Pitch = pitch, Roll = roll, Quality = RPHInfo.RPHQuality.Common });
                file.Write(new HeadingInfo { Time = time, Heading = heading, Quality = HeadingInfo.HeadingQuality.Compass });
                var record = new SingleRecord
                {
                    Time = time,
                    SampleNorth = 3300000 + 3 * i,
                    SampleEast = east,
                    Height = 5,
                    WaterHeight = 2,
                    SampleDepthH = 10 + i % 5,
                    SampleDepthL = dualFrequency ? 10.5 + i % 5 : 0,
                    SampleQuality = SingleRecord.DepthQuality.HighValid | (dualFrequency ? SingleRecord.DepthQuality.LowValid : 0),
                    RecordNumber = i + 1,
                    GpsQuality = GPSInfo.GPSQuality.Single,
                };
                HiMaxSys.CurrentCoord.xytoBL(record.SampleNorth, record.SampleEast, ref record.SampleB, ref record.SampleL);
                file.Write(record);
            }
            file.Write(new GPSInfo { Time = Start.AddSeconds(count).AddMilliseconds(-200), Latitude = 29.8, Longitude = 120, Quality = fixQuality == null ? GPSInfo.GPSQuality.RTKFixed : fixQuality(count) });
            file.Close();
        }
    }
}
