using System;
using System.Linq;
using DataProcess;
using HCollector.DataSturct;
using Parts.Tests.UIComponents;
using QUADATIA.TalsaTec.SounderCollection;
using Xunit;

namespace Parts.Tests.DataProcess
{
    public class DepthControlTests
    {
        /// <summary>Soundings a second apart, 3 m north of each other, the depth 10 to 14 m over and over.</summary>
        internal static ProcessData[] Line(int count)
        {
            var start = new DateTime(2026, 5, 1, 8, 0, 0);
            return Enumerable.Range(0, count).Select(i =>
            {
                var data = new ProcessData();
                data.OriginalData.Time = start.AddSeconds(i);
                data.OriginalData.SampleNorth = 3 * i;
                data.OriginalData.SampleEast = 500;
                data.OriginalData.WaterHeight = 0;
                data.OriginalData.RecordNumber = i + 1;
                data.DepthData.Depth[0] = data.DepthData.Depth_Edit[0] = 10 + i % 5;
                data.PointName = i;
                return data;
            }).ToArray();
        }

        private static int[] Sampled(DepthControl control)
        {
            return control.DepthData.Select((d, i) => d.IsSampled ? i : -1).Where(i => i >= 0).ToArray();
        }

        [Fact]
        public void SamplingMarksTheSoundingsOfEachMethod()
        {
            var control = new DepthControl();
            var form = UiDriver.Host(control, 600, 300);
            try
            {
                control.UpdataData(Line(12), new WaveData[0]);

                control.SamplingDepth(new SamplingSet { Model = SamplingModel.Setdistance, SamplingInservel = 10 });
                Assert.Equal(new[] { 0, 4, 8, 11 }, Sampled(control));

                control.SamplingDepth(new SamplingSet { Model = SamplingModel.SetTime, SamplingInservel = 5 });
                Assert.Equal(new[] { 0, 5, 10 }, Sampled(control));

                // Stretches of 9 m (soundings 1-3, 4-6, 7-9): the deepest, then the shallowest of each, and the
                // first and last.
                control.SamplingDepth(new SamplingSet { Model = SamplingModel.SetdisDeepest, SamplingInservel = 9 });
                Assert.Equal(new[] { 0, 3, 4, 9, 11 }, Sampled(control));

                control.SamplingDepth(new SamplingSet { Model = SamplingModel.SetdisShallowest, SamplingInservel = 9 });
                Assert.Equal(new[] { 0, 1, 5, 7, 11 }, Sampled(control));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void InsertSamplingPutsTheAddedSoundingOnTheTrackBetweenItsNeighbours()
        {
            var control = new DepthControl();
            var form = UiDriver.Host(control, 600, 300);
            try
            {
                control.UpdataData(Line(3), new WaveData[0]);

                // Every 4 m of track: 1 m past the second sounding (north 3, 11 m) towards the third (north 6, 12 m).
                control.SamplingDepth(new SamplingSet { Model = SamplingModel.SetdisInsert, SamplingInservel = 4 });
                ProcessData added = Assert.Single(control.DepthData, d => d.IsAutoAdded);
                Assert.Equal(2, Array.IndexOf(control.DepthData, added));
                Assert.Equal(4.0, added.OriginalData.SampleNorth, 6);
                Assert.Equal(500.0, added.OriginalData.SampleEast, 6);
                Assert.Equal(11.3333, added.DepthData.Depth[0], 4);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
