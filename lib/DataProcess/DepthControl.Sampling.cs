using System;
using System.Collections.Generic;
using System.Drawing;

namespace DataProcess
{
    /// <summary>
    /// The depth chart's lost pieces: the sampling methods SamplingDepth dispatches to (distance, time, extreme
    /// depth and inserted points), the drag box origin, the cursor's time and depth, the first-record filter and
    /// the tool tip's text binder.
    /// </summary>
    public partial class DepthControl
    {
        /// <summary>Where the drag box of the delete mode starts (chart coordinates).</summary>
        private Point dragBoxOrigin;

        private Point m_CursorLocation;

        private static double PlaneDistance(ProcessData a, ProcessData b)
        {
            return Math.Sqrt(Math.Pow(a.OriginalData.SampleNorth - b.OriginalData.SampleNorth, 2) + Math.Pow(a.OriginalData.SampleEast - b.OriginalData.SampleEast, 2));
        }

        /// <summary>Samples the first sounding, every one where the track walked since the last sample reaches
        /// interval metres, and the last.</summary>
        private void MarkSampledByDistance(double interval)
        {
            int count = processDataList.Count;
            double walked = 0;
            processDataList[0].IsSampled = true;
            for (int i = 1; i < count; i++)
            {
                processDataList[i].IsSampled = false;
                walked += PlaneDistance(processDataList[i - 1], processDataList[i]);
                if (walked >= interval)
                {
                    processDataList[i].IsSampled = true;
                    walked = 0;
                }
            }
            processDataList[count - 1].IsSampled = true;
        }

        /// <summary>Samples the first sounding and every one at least interval seconds after the last sample.</summary>
        private void ResampleByInterval(double interval)
        {
            ProcessData last = processDataList[0];
            last.IsSampled = true;
            for (int i = 1; i < processDataList.Count; i++)
            {
                processDataList[i].IsSampled = (processDataList[i].OriginalData.Time - last.OriginalData.Time).TotalMilliseconds >= interval * 1000;
                if (processDataList[i].IsSampled)
                    last = processDataList[i];
            }
        }

        /// <summary>Samples the deepest (mode 0) or shallowest (mode 1) sounding of every stretch of interval
        /// metres, by the bottom's height (water height less the edited high depth), and the first and last.</summary>
        private void MarkSamplesByDepth(double interval, int mode)
        {
            int count = processDataList.Count;
            double walked = 0;
            processDataList[0].IsSampled = true;
            double best = BottomHeight(processDataList[1]);
            int bestIndex = 1;
            for (int i = 1; i < count - 1; i++)
            {
                processDataList[i].IsSampled = false;
                walked += PlaneDistance(processDataList[i - 1], processDataList[i]);
                double height = BottomHeight(processDataList[i]);
                if ((mode == 0 && height < best) || (mode == 1 && height > best))
                {
                    best = height;
                    bestIndex = i;
                }
                if (walked >= interval)
                {
                    processDataList[bestIndex].IsSampled = true;
                    walked = 0;
                    best = BottomHeight(processDataList[i + 1]);
                    bestIndex = i + 1;
                }
            }
            processDataList[count - 1].IsSampled = true;
        }

        private static double BottomHeight(ProcessData data)
        {
            return data.OriginalData.WaterHeight - data.DepthData.Depth_Edit[0];
        }

        /// <summary>Clears the samples and inserts an auto-added, sampled sounding every interval metres of track
        /// (IsDepthbetweenAB places it on the segment it falls in); the first and last soundings are sampled.</summary>
        private void ResampleByDistance(double interval)
        {
            List<ProcessData> result = new List<ProcessData>();
            double walked = 0;
            for (int i = 0; i < processDataList.Count; i++)
            {
                ProcessData point = processDataList[i];
                point.IsSampled = i == 0 || i == processDataList.Count - 1;
                if (i > 0 && interval > 0)
                {
                    ProcessData previous = processDataList[i - 1];
                    double step = PlaneDistance(previous, point);
                    double along = interval - walked;
                    while (along <= step)
                    {
                        ProcessData added = new ProcessData();
                        added.IsAutoAdded = true;
                        added.OriginalData.RecordNumber = previous.OriginalData.RecordNumber;
                        if (IsDepthbetweenAB(point, previous, ref added, along))
                            result.Add(added);
                        along += interval;
                    }
                    walked = step - (along - interval);
                }
                result.Add(point);
            }
            processDataList.Clear();
            processDataList.AddRange(result);
        }

        /// <summary>The depth under a chart point and the time of the sounding in its column.</summary>
        private void UpdateTimeAtPoint(Point point, ref DepthUpdata depth)
        {
            depth.m_Depth = PointToDepth(point);
            if (filteredData.Count > 0)
                depth.m_Time = filteredData[Math.Max(0, Math.Min(point.X, filteredData.Count - 1))].OriginalData.Time;
        }

        /// <summary>Finds where a run of soundings starts: the first record numbered 0 or 1.</summary>
        private sealed class RecordNumberFilter
        {
            public static readonly RecordNumberFilter Instance = new RecordNumberFilter();

            internal bool MatchesFirstRecord(ProcessData data)
            {
                return data.OriginalData.RecordNumber <= 1;
            }
        }

        /// <summary>Carries the tool tip text of the sounding under the cursor onto the chart's info label.</summary>
        private sealed class OutputTextBinder
        {
            public DepthControl Owner;
            public string outputStr;

            internal void HandleOutputEvent(object sender, EventArgs e)
            {
                Owner.infoLabel.Text = outputStr;
            }
        }
    }
}
