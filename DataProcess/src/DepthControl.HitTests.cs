/*
 * Rebuilds the visible slice of wave samples and depth records for the depth drawer from the
 * horizontal scroll position, and maps mouse points onto those records. RebuildSampledRecords
 * fills the shared waveData and filteredData lists and sets recordOffset and anchorIndex.
 * HitTestSample and HitTestDepthEdit read those lists, so hit tests reflect the slice from the
 * most recent rebuild. HitTestSample finds the record nearest the column under the pointer.
 * HitTestDepthEdit accepts that hit only when the pointer lies within 4 pixels of the record's
 * edited high or low depth line.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
    public partial class DepthControl : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RebuildSampledRecords()
        {
            // In sound speed mode the slice is measured in time rather than pixels; this branch
            // returns early and leaves filteredData as it was.
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.SoundSpeed)
            {
                waveData.Clear();
                int DisWaterNum = 0;
                // pitscr is the count of TScale steps that fit beside the ruler, plus one; for
                // example a 601 pixel width, a 1 pixel ruler and a scale of 2 give 301.
                int pitscr = (int)((GetControlWidth(depthDrawer) - GetRulerWidth(depthDrawer)) / GetTScale(depthDrawer)) + 1;
                recordOffset = GetScrollValue(hScrollBar1);
                int pitwidth = 0;
                if (pitscr > 1)
                {
                    int recordCount = processDataList.Count;
                    if (recordOffset < recordCount)
                    {
                        // The window ends pitscr minus Offset milliseconds after the first visible
                        // record, and pitwidth counts records up to and including the first one
                        // IsAfterTime reports past that time.
                        DateTime dt = processDataList[recordOffset].OriginalData.Time.AddMilliseconds(pitscr - Offset);
                        for (int j = recordOffset; j < recordCount; j++)
                        {
                            pitwidth++;
                            if (IsAfterTime(processDataList[j].OriginalData.Time, dt))
                                break;
                        }
                    }
                }
                // The low list is read only while moving the low depth; every other mode reads the
                // high list.
                if (editMode == SamplingEditModel.MoveLowDepth)
                {
                    // The window is copied only while it ends at or before the list end.
                    if (m_WaveDataL.Count != 0 && recordOffset + pitwidth <= m_WaveDataL.Count)
                        waveData.AddRange(m_WaveDataL.GetRange(recordOffset, pitwidth));
                }
                else
                {
                    if (m_WaveDataH.Count != 0 && recordOffset + pitwidth <= m_WaveDataH.Count)
                        waveData.AddRange(m_WaveDataH.GetRange(recordOffset, pitwidth));
                }
                // DisWaterNum counts records before the offset whose SampleQuality has the 4 bit
                // set, stopping at the list end if the offset lies beyond it.
                for (int j = 0; j < recordOffset; j++)
                {
                    if (j < processDataList.Count && ((int)processDataList[j].OriginalData.SampleQuality & 4) != 0)
                        DisWaterNum++;
                }
                FillWaveData(depthDrawer, waveData.ToArray(), DisWaterNum);
                return;
            }

            int skipCount = 0;
            filteredData.Clear();
            waveData.Clear();
            // waveCount comes from the same list the copy below reads: the low list when moving
            // the low depth without ShowAllWave or when the high list is empty, otherwise the high
            // list.
            int waveCount = (editMode == SamplingEditModel.MoveLowDepth && !ShowAllWave) || m_WaveDataH.Count == 0 ? m_WaveDataL.Count : m_WaveDataH.Count;
            int scrwidt = GetControlWidth(depthDrawer) - GetRulerWidth(depthDrawer);
            recordOffset = GetScrollValue(hScrollBar1);
            // scrwidt is the visible pixel width, cut to the samples left after the offset so
            // GetRange stays inside the list; for example 1000 samples, offset 900 and width 300
            // leave 100.
            if (waveCount <= recordOffset + scrwidt)
                scrwidt = waveCount - recordOffset;
            if (editMode == SamplingEditModel.MoveLowDepth && !ShowAllWave)
                waveData.AddRange(m_WaveDataL.GetRange(recordOffset, scrwidt));
            else if (m_WaveDataH.Count == 0)
                waveData.AddRange(m_WaveDataL.GetRange(recordOffset, scrwidt));
            else
                waveData.AddRange(m_WaveDataH.GetRange(recordOffset, scrwidt));

            if (waveData.Count > 0 && processDataList.Count > 1)
            {
                // Cleanup of leading and restarted records runs only while the view starts within
                // the first 1536 samples.
                if (recordOffset < 1536)
                {
                    // When the slice holds more entries than the last record number, leading
                    // entries are removed one by one. Stepping i back keeps the loop reading index
                    // 0, and removal stops once the second entry has record number 2 or the first
                    // has a negative number.
                    if (waveData.Count > GetWaveRecordNumber(waveData[waveData.Count - 1]))
                    {
                        for (int i = 0; i < waveData.Count - 1; i++)
                        {
                            if (GetWaveRecordNumber(waveData[i]) < 0 || GetWaveRecordNumber(waveData[i + 1]) == 2)
                                break;
                            waveData.Remove(waveData[i]);
                            i--;
                        }
                    }
                    // Restarts are looked for only among the first 513 records. A drop in record
                    // number to a value below the earlier index marks index j + 1.
                    int pitbottom = processDataList.Count - 1 > 512 ? 512 : processDataList.Count - 1;
                    List<int> list = new List<int>();
                    for (int j = 0; j < pitbottom; j++)
                    {
                        if (processDataList[j].OriginalData.RecordNumber > processDataList[j + 1].OriginalData.RecordNumber
                            && processDataList[j + 1].OriginalData.RecordNumber < j)
                            list.Add(j + 1);
                    }
                    if (list.Count > 0)
                    {
                        // When the data starts at record 1, only the restart records are removed.
                        // The indices in list were taken before any removal, so they are removed
                        // from last to first to keep the earlier ones valid.
                        if (processDataList[0].OriginalData.RecordNumber == 1)
                        {
                            for (int j = list.Count - 1; j >= 0; j--)
                                processDataList.Remove(processDataList[list[j]]);
                        }
                        else
                        {
                            // Otherwise everything before each restart is removed, taking from the
                            // front only the records not already removed for an earlier restart.
                            for (int j = 0; j < list.Count; j++)
                                for (int k = j > 0 ? list[j - 1] : 0; k < list[j]; k++)
                                    processDataList.Remove(processDataList[0]);
                        }
                    }
                }

                // anchorIndex becomes the first record at or past the slice's first record number;
                // if no record qualifies it keeps its earlier value.
                int firstRecord = GetWaveRecordNumber(waveData[0]);
                for (int j = 0; j < processDataList.Count; j++)
                {
                    if (processDataList[j].OriginalData.RecordNumber >= firstRecord)
                    {
                        anchorIndex = j;
                        break;
                    }
                }
                int lastRecord = GetWaveRecordNumber(waveData[waveData.Count - 1]);
                // Records are taken while their numbers stay at or below the slice's last record
                // number, skipping any below the first.
                for (int j = anchorIndex; j < processDataList.Count; j++)
                {
                    if (processDataList[j].OriginalData.RecordNumber > lastRecord)
                        break;
                    if (processDataList[j].OriginalData.RecordNumber >= firstRecord)
                        filteredData.Add(processDataList[j]);
                }
            }

            // skipCount is counted over the list after any removals above, so the same offset can
            // give a different count than before the cleanup.
            for (int j = 0; j < recordOffset; j++)
            {
                if (j >= processDataList.Count)
                    break;
                if (((int)processDataList[j].OriginalData.SampleQuality & 4) != 0)
                    skipCount++;
            }
            FillProcessAndWaveData(depthDrawer, filteredData.ToArray(), waveData.ToArray(), skipCount);
        }
        /// <summary>
        /// Asks the depth drawer to repaint both the depth plot and its ruler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalitListE()
        {
            RequestDepthRedraw(depthDrawer);
            RequestRulerRedraw(depthDrawer);
        }
        /// <summary>
        /// Returns false for points on or within 2 pixels of the ruler, below the control, or
        /// outside the wave slice, and when filteredData is empty. Otherwise it returns true with o
        /// set to an index into filteredData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HitTestSample(Point e, ref int o)
        {
            bool IsCorrectRecord = false;
            int LowAsixLeft = 0;
            int column = 0;
            int count = filteredData.Count;
            if (e.X >= GetControlWidth(depthDrawer) - GetRulerWidth(depthDrawer) - 2)
            {
                return false;
            }
            if (e.Y >= ReadControlHeight(depthDrawer))
            {
                return false;
            }
            if (count <= 0)
            {
                return false;
            }
            if (e.X > waveData.Count - 1)
            {
                return false;
            }
            if (e.X < 0)
            {
                return false;
            }
            // The wave entry at the pointer's column gives a record number, and the nearest
            // filtered record wins. On ties the earlier index is kept, and index 0 stands when no
            // other record is closer.
            LowAsixLeft = GetWaveRecordNumber(waveData[e.X]);
            int minDistance = Math.Abs(filteredData[0].OriginalData.RecordNumber - LowAsixLeft);
            for (int i = 0; i < count; i++)
            {
                if (Math.Abs(filteredData[i].OriginalData.RecordNumber - LowAsixLeft) < minDistance)
                {
                    minDistance = Math.Abs(filteredData[i].OriginalData.RecordNumber - LowAsixLeft);
                    column = i;
                }
            }
            o = column;
            int center = o;
            minDistance = 10;
            // In add mode, a sampled record is preferred if it lies from center minus 5 through
            // center plus 4, is off the T_Scale grid and is fewer than 10 record numbers away; the
            // closest such record wins.
            if (EditModel == SamplingEditModel.AddSamplline)
            {
                for (int i = center - 5; i < center + 5; i++)
                {
                    if (i < 0 || i >= count)
                        continue;
                    if (!filteredData[i].IsSampled)
                        continue;
                    if (i % T_Scale == 0d)
                        continue;
                    if (Math.Abs(filteredData[i].OriginalData.RecordNumber - LowAsixLeft) >= minDistance)
                        continue;
                    o = i;
                    minDistance = Math.Abs(filteredData[i].OriginalData.RecordNumber - LowAsixLeft);
                    IsCorrectRecord = true;
                }
                if (IsCorrectRecord)
                    return true;
            }
            if (o % T_Scale == 0d)
            {
                return true;
            }
            // Otherwise o is rounded to the nearest T_Scale multiple, with halves rounding up:
            // with T_Scale 4, o = 7 has remainder 3 and becomes 8, while o = 5 becomes 4.
            int remainder = o % (int)T_Scale;
            if (remainder >= T_Scale / 2d)
                o = o + (int)Math.Ceiling(T_Scale) - remainder;
            else
                o = o - remainder;
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HitTestDepthEdit(Point e, ref int o)
        {
            bool returnFlag = false;
            int MaxEditDepth = 0;
            // Sound speed mode uses TryHitSample; both paths fill o with a filteredData index that
            // is range checked below.
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.SoundSpeed)
                returnFlag = TryHitSample(e, ref o);
            else
                returnFlag = HitTestSample(e, ref o);
            if (!returnFlag)
                return false;
            if (o >= filteredData.Count)
                return false;
            if (o < 0)
                return false;
            // The edited depth, element 0 for high and element 1 for low, is scaled linearly from
            // RulerRange into plot pixels; in other modes the line is taken at pixel 0.
            if (editMode == SamplingEditModel.MoveHightDepth)
                MaxEditDepth = (int)((filteredData[o].DepthData.Depth_Edit[0] - RulerRange.Min) / (RulerRange.Max - RulerRange.Min) * plotBounds.Height);
            else if (editMode == SamplingEditModel.MoveLowDepth)
                MaxEditDepth = (int)((filteredData[o].DepthData.Depth_Edit[1] - RulerRange.Min) / (RulerRange.Max - RulerRange.Min) * plotBounds.Height);
            // A hit needs the pointer within 4 pixels of that line. With range 0 to 100, height
            // 400 and depth 25 the line sits at 100, so with plot top 10 a pointer at Y 113 gives
            // 3 and hits.
            MaxEditDepth = e.Y - plotBounds.Top - MaxEditDepth;
            if (Math.Abs(MaxEditDepth) < 5)
                return true;
            return false;
        }
    }
}
