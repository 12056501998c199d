using System;
using DataProcessLib;
using HCollector.DataSturct;
using Xunit;

namespace Parts.Tests.DataProcessLib
{
    public class ClassFilterTests
    {
        private static ProcessData[] Points(int[] seconds, double[] high, double[] low)
        {
            ProcessData[] data = new ProcessData[seconds.Length];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = new ProcessData();
                data[i].OriginalData.Time = new DateTime(2024, 1, 1).AddSeconds(seconds[i]);
                data[i].OriginalData.SampleDepthH = data[i].DepthData.Depth[0] = high[i];
                data[i].OriginalData.SampleDepthL = data[i].DepthData.Depth[1] = low[i];
                data[i].OriginalData.SampleQuality = SingleRecord.DepthQuality.HeavyDepth;
            }
            return data;
        }

        private static double[] Edited(ProcessData[] data, int channel)
        {
            return Array.ConvertAll(data, d => Math.Round(d.DepthData.Depth_Edit[channel], 4));
        }

        [Fact]
        public void JumpsOverTenPercentOfAValidDepthAreFlagged()
        {
            ProcessData[] data = Points(new[] { 0, 1, 2, 3, 4, 5 }, new[] { 10.0, 11.5, 11.6, 11.7, 10.6, 10.6 }, new[] { 5.0, 5.0, 5.0, 9.0, 9.0, 9.0 });
            data[2].OriginalData.SampleQuality = SingleRecord.DepthQuality.LightDepth;

            // 10 -> 11.5 is flagged (the pair after a flag is skipped); 11.6 -> 11.7 is small, but the low
            // depth jumps 5 -> 9 and point 2 has a valid low depth; 10.6 -> 10.6 is flat.
            Assert.Equal(new[] { 1, 3 }, ClassFilter.GetErrPos(data));
        }

        [Fact]
        public void SmoothingFiltersEachTimeSegmentOnItsOwn()
        {
            // A gap of 2 s or more ends a segment; the point after the gap opens the next: [0,1,2] and [10,11,12].
            ProcessData[] data = Points(new[] { 0, 1, 2, 10, 11, 12 }, new[] { 10.0, 10, 20, 10, 10, 10 }, new double[6]);

            Assert.False(ClassFilter.Median(data, 7, true));
            Assert.True(ClassFilter.Median(data, 3, true));
            Assert.Equal(new[] { 10.0, 10, 15, 10, 10, 10 }, Edited(data, 0));

            Assert.True(ClassFilter.Weighing(data, 3, true));
            Assert.Equal(new[] { 10.0, 12.5, 16.6667, 10, 10, 10 }, Edited(data, 0));

            // A lone spike is more than 1.7 standard deviations off the mean of its 5-point window.
            data = Points(new[] { 0, 1, 2, 3, 4, 5 }, new double[6], new[] { 10.0, 10, 30, 10, 10, 10 });
            Assert.True(ClassFilter.Statistics(data, 5, 1.7, false));
            Assert.Equal(new[] { 10.0, 10, 10, 10, 10, 10 }, Edited(data, 1));
            Assert.Equal(30.0, data[2].DepthData.Depth[1]);
        }
    }
}
