/*
 * Loads depth records and their echo wave data into the control, chooses which records count as
 * sampled, and converts between records and screen positions. UpdataData replaces the shared
 * processDataList and the high and low wave lists, trims leading records, sets the ruler's depth
 * range and then refreshes everything. SamplingDepth and DrawCrossByIndex work on the list that
 * UpdataData left behind. Drawing and wave display go through depthDrawer via helper calls.
 * PointSelected keeps its handlers in mouseDownDelegate, and its add and remove accessors are
 * lock-free.
 */
using static DataProcess.ProcessHelpers;
namespace DataProcess
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using HCollector.DataSturct;
    using QUADATIA.TalsaTec.SounderCollection;

    public partial class DepthControl : UserControl
    {
        /// <summary>
        /// Handlers are stored in mouseDownDelegate through a compare-and-swap loop, so concurrent
        /// add and remove calls never lose one another's changes.
        /// </summary>
        public event MouseDownEventHandle PointSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                MouseDownEventHandle handle = this.mouseDownDelegate;
                while (true)
                {
                    MouseDownEventHandle handle2 = handle;
                    MouseDownEventHandle handle3 = (MouseDownEventHandle) Delegate.Combine(handle2, value);
                    // The new delegate is stored only if the field still holds the snapshot it was
                    // built from; otherwise the loop rebuilds it from the value another thread
                    // just wrote.
                    handle = Interlocked.CompareExchange<MouseDownEventHandle>(ref this.mouseDownDelegate, handle3, handle2);
                    if (ReferenceEquals(handle, handle2))
                    {
                        return;
                    }
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                MouseDownEventHandle handle = this.mouseDownDelegate;
                while (true)
                {
                    MouseDownEventHandle handle2 = handle;
                    MouseDownEventHandle handle3 = (MouseDownEventHandle) Delegate.Remove(handle2, value);
                    handle = Interlocked.CompareExchange<MouseDownEventHandle>(ref this.mouseDownDelegate, handle3, handle2);
                    if (ReferenceEquals(handle, handle2))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The flag lives on depthDrawer rather than in this control, so reading and writing it
        /// both go through the drawer.
        /// </summary>
        public bool IsShowWave
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetShowWave(this.depthDrawer);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetShowWave(this.depthDrawer, value);
            }
        }

        /// <summary>
        /// Sets IsSampled on the current records according to the sampling model, then invalidates
        /// the list view so the new marks are shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SamplingDepth(SamplingSet Samset)
        {
            int count = this.processDataList.Count;
            // With one record or none, nothing is marked and the list is not invalidated.
            if (count <= 1)
            {
                return;
            }
            switch (Samset.Model)
            {
                case SamplingModel.Setdistance:
                    this.MarkSampledByDistance(Samset.SamplingInservel);
                    break;

                case SamplingModel.SetTime:
                    this.ResampleByInterval(Samset.SamplingInservel);
                    break;

                case SamplingModel.SetMark:
                    for (int i = 0; i < count; i++)
                    {
                        this.processDataList[i].IsSampled = false;
                        // A record is sampled only when bit value 4 of its SampleQuality is set;
                        // every other record is cleared first.
                        if (((int) this.processDataList[i].OriginalData.SampleQuality & 4) != 0)
                        {
                            this.processDataList[i].IsSampled = true;
                        }
                    }
                    break;

                case SamplingModel.SetdisShallowest:
                    this.MarkSamplesByDepth(Samset.SamplingInservel, 1);
                    break;

                case SamplingModel.SetdisDeepest:
                    this.MarkSamplesByDepth(Samset.SamplingInservel, 0);
                    break;

                case SamplingModel.SetMarkAndHand:
                    for (int i = 0; i < count; i++)
                    {
                        int mark;
                        this.processDataList[i].IsSampled = false;
                        // A MarkStr that does not parse leaves mark at 0, so such a record is
                        // sampled only through the quality bit.
                        int.TryParse(this.processDataList[i].MarkStr, out mark);
                        if ((((int) this.processDataList[i].OriginalData.SampleQuality & 4) != 0) || (mark == 1))
                        {
                            this.processDataList[i].IsSampled = true;
                        }
                    }
                    break;

                case SamplingModel.SetAll:
                    for (int i = 0; i < count; i++)
                    {
                        this.processDataList[i].IsSampled = true;
                    }
                    break;

                case SamplingModel.SetdisInsert:
                    this.ResampleByDistance(Samset.SamplingInservel);
                    break;
            }
            // This also runs for a model that matches no case, which leaves every IsSampled flag
            // unchanged.
            this.InvalitListE();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double DepthFromPoint(int index, Point point)
        {
            double depth = this.processDataList[this.selectedIndex].DepthData.Depth_Edit[0];
            // Maps a pixel row linearly onto the ruler range. For example, RulerHeight 20, Y 120,
            // range 0 to 10 and plot height 200 give (100 × 10) / 200 + 0 = 5. Points above the
            // ruler would give a negative depth and are clamped to 0.
            depth = ((point.Y - this.RulerHeight) * (this.RulerRange.Max - this.RulerRange.Min)) / this.plotBounds.Height + this.RulerRange.Min;
            if (depth < 0.0)
            {
                depth = 0.0;
            }
            return depth;
        }

        /// <summary>
        /// Draws the cursor line at the record's position and returns that record. It returns null
        /// when there is no data or the index is past the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessData DrawCrossByIndex(int index)
        {
            DrawDepth.DepthPoint point = new DrawDepth.DepthPoint();
            if ((this.processDataList == null) || (this.processDataList.Count == 0))
            {
                return null;
            }
            if (index < this.processDataList.Count)
            {
                this.depthDrawer.DeptToPos(this.processDataList[index], ref point);
                this.DrawCursorLine(point.OrgionalPos[0]);
                return this.processDataList[index];
            }
            return null;
        }

        /// <summary>
        /// Replaces the control's records and waves and recomputes the ruler range. It returns
        /// copies of the input records only when no wave data was supplied, and null otherwise.
        /// Empty input clears the control through EmptyData but still runs the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessData[] UpdataData(ProcessData[] pdlist, WaveData[] wdlist)
        {
            ProcessData[] dataArray = null;
            if (pdlist.Length == 0)
            {
                this.EmptyData();
            }
            // Without wave data, placeholder waves are built with zero output and gain, marked
            // valid and numbered to match the records: one per record for single frequency, and a
            // high and low pair for dual frequency.
            if (wdlist.Length == 0)
            {
                if (HiMaxSys.SoftwareType == HiMaxType.SingleFrequency)
                {
                    wdlist = new WaveData[pdlist.Length];
                }
                else if (HiMaxSys.SoftwareType == HiMaxType.DualFrequency)
                {
                    wdlist = new WaveData[pdlist.Length * 2];
                }
                // Each copy's record is cloned before the input record is renumbered below.
                dataArray = new ProcessData[pdlist.Length];
                for (int i = 0; i < pdlist.Length; i++)
                {
                    dataArray[i] = new ProcessData
                    {
                        DepthData = pdlist[i].DepthData,
                        IsSampled = pdlist[i].IsSampled,
                        MarkStr = pdlist[i].MarkStr,
                        OriginalData = (SingleRecord) CloneSingleRecord(pdlist[i].OriginalData),
                        PointName = pdlist[i].PointName
                    };
                    // The input records are renumbered 1..n, as recorded numbers run, to match the
                    // placeholder wave record numbers.
                    pdlist[i].OriginalData.RecordNumber = i + 1;
                    if (HiMaxSys.SoftwareType == HiMaxType.SingleFrequency)
                    {
                        WaveData wave = new WaveData();
                        SetWaveDepthOutput(wave, 0);
                        SetWaveGain(wave, 0);
                        SetWaveDepthValid(wave, true);
                        SetWaveRecordNumber(wave, i + 1);
                        wdlist[i] = wave;
                    }
                    else if (HiMaxSys.SoftwareType == HiMaxType.DualFrequency)
                    {
                        WaveData highWave = new WaveData();
                        SetWaveDepthOutput(highWave, 0);
                        SetWaveGain(highWave, 0);
                        SetWaveDepthValid(highWave, true);
                        SetWaveRecordNumber(highWave, i + 1);
                        SetWaveDataType(highWave, WaveDataType.High);
                        // Dual-frequency placeholders sit in pairs, with the high wave at 2i and
                        // the low wave at 2i + 1.
                        wdlist[2 * i] = highWave;
                        WaveData lowWave = new WaveData();
                        SetWaveDepthOutput(lowWave, 0);
                        SetWaveGain(lowWave, 0);
                        SetWaveDepthValid(lowWave, true);
                        SetWaveRecordNumber(lowWave, i + 1);
                        SetWaveDataType(lowWave, WaveDataType.Low);
                        wdlist[(2 * i) + 1] = lowWave;
                    }
                }
            }
            this.processDataList.Clear();
            this.processDataList.AddRange(pdlist);
            List<WaveData> waveList = wdlist.ToList<WaveData>();
            // With 50 records or fewer, checkIndex is 0 and the test below compares record 0 with
            // itself, so leading records are trimmed only when there are more than 50.
            int checkIndex = (this.processDataList.Count > 50) ? 50 : 0;
            // Record numbers that restart partway through show up as a count above the last record
            // number while the first record number exceeds a later one. For example, 60 records
            // numbered 900–909 and then 1–50 pass both tests.
            if ((this.processDataList.Count > 0)
                && (this.processDataList.Count > this.processDataList[this.processDataList.Count - 1].OriginalData.RecordNumber)
                && (this.processDataList[0].OriginalData.RecordNumber > this.processDataList[checkIndex].OriginalData.RecordNumber))
            {
                for (int i = 0; i < this.processDataList.Count - 1; i++)
                {
                    // Leading records are dropped until the first one numbered below 20. In the
                    // example, the ten records 900–909 go and trimming stops at 1. The wave at the
                    // same index goes with each record, and the loop bound keeps the last record.
                    if (this.processDataList[i].OriginalData.RecordNumber < 20)
                    {
                        break;
                    }
                    this.processDataList.Remove(this.processDataList[i]);
                    waveList.RemoveAt(i);
                    i--;
                }
            }
            // The same restart test and trimming are applied to the wave list on its own, using
            // wave record numbers.
            if ((waveList.Count > 0)
                && (waveList.Count > GetWaveRecordNumber(waveList[waveList.Count - 1]))
                && (GetWaveRecordNumber(waveList[0]) > GetWaveRecordNumber(waveList[checkIndex])))
            {
                for (int i = 0; i < waveList.Count - 1; i++)
                {
                    if (GetWaveRecordNumber(waveList[i]) < 20)
                    {
                        break;
                    }
                    waveList.Remove(waveList[i]);
                    i--;
                }
            }
            wdlist = waveList.ToArray();
            Range range = default(Range);
            if (this.processDataList.Count > 0)
            {
                range.Max = range.Min = (float) pdlist[0].DepthData.Depth[0];
            }
            else
            {
                range.Max = range.Min = 0f;
            }
            // The depth range is taken from the input array with a step of Ceiling(T_Scale). For
            // example, a T_Scale of 2.3 checks every third record's first depth.
            for (int i = 0; i < pdlist.Length; i += (int) Math.Ceiling(this.T_Scale))
            {
                if (pdlist[i].DepthData.Depth[0] > range.Max)
                {
                    range.Max = (float) pdlist[i].DepthData.Depth[0];
                }
                if (pdlist[i].DepthData.Depth[0] < range.Min)
                {
                    range.Min = (float) pdlist[i].DepthData.Depth[0];
                }
            }
            // Records before the first one accepted by the filter are discarded. If none is
            // accepted, the list is kept whole.
            int startIndex = this.processDataList.FindIndex(RecordNumberFilter.Instance.MatchesFirstRecord);
            if (startIndex != -1)
            {
                List<ProcessData> remaining = this.processDataList.GetRange(startIndex, this.processDataList.Count - startIndex);
                this.processDataList.Clear();
                this.processDataList.AddRange(remaining);
            }
            this.m_WaveDataH.Clear();
            this.m_WaveDataL.Clear();
            int waveCount = wdlist.Length;
            for (int i = 0; i < waveCount; i++)
            {
                // Any wave not typed High goes to the low list, including the placeholders built
                // for single frequency.
                if (GetWaveDataType(wdlist[i]) != WaveDataType.High)
                {
                    this.m_WaveDataL.Add(wdlist[i]);
                }
                else
                {
                    this.m_WaveDataH.Add(wdlist[i]);
                }
            }
            // The scroll bar spans the high-frequency waves and is reset to the start.
            this.hScrollBar1.Maximum = this.m_WaveDataH.Count;
            this.hScrollBar1.Value = 0;
            // Pads the range by 20% of its span on each side. For example, 10 to 20 becomes 8 to
            // 22.
            float span = range.Max - range.Min;
            range.Max += (float) (span * 0.2);
            range.Min -= (float) (span * 0.2);
            // A negative minimum shifts the whole range up to start at 0 and keeps its width. For
            // example, 0 to 5 pads to −1 to 6 and becomes 0 to 7.
            if (range.Min < 0f)
            {
                range.Max += Math.Abs(range.Min);
                range.Min = 0f;
            }
            // The range is at least 8 units wide, so 0 to 7 becomes 0 to 8. This also covers the
            // case where all depths are equal and the span is zero.
            if ((range.Max - range.Min) < 8f)
            {
                range.Max = range.Min + 8f;
            }
            SetRulerRange(this.depthDrawer, range);
            // The final range is applied to the drawer and also kept in baseRange.
            this.baseRange = range;
            this.RebuildSampledRecords();
            InvokeRefreshWave(this.depthDrawer);
            this.InvalitListE();
            RepaintControl(this);
            return dataArray;
        }
    }
}
