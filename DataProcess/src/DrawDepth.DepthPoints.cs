/*
 * Turns processed depth samples and raw waveform markers into pixel positions, then paints the
 * depth view onto a device context. PaintContent is the entry point. In Imaging mode it first
 * calls UpdateResultPoint, which refills depthPoints through DeptToPos and refills depthSegments
 * from marked samples, or from waveform markers when there are no samples. Painting then fills the
 * background and draws marks, marker lines, sample lines, quality traces, edited tracks and
 * finally depth markers, so later layers cover earlier ones.
 */
using static DataProcess.ProcessHelpers;
using HCollector.DataSturct;
using CollectorSampleQuality = HCollector.DataSturct.SingleRecord.DepthQuality;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
    /// <summary>
    /// 深度线显示
    /// </summary>
    public partial class DrawDepth:PictureBox
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateResultPoint()
        {
            // Both shared lists are cleared and rebuilt on each call, so points from an earlier
            // Samples array do not remain.
            ClearDepthPoints(depthPoints);
            bool adjusted = false;
            int markNumber = dataIndex;
            int num = Samples.Length;
            // With no processed samples, segments come straight from the waveform: each marker
            // record becomes a segment whose index is its position in waveData.
            if (num <= 0)
            {
                ClearDepthRecords(depthSegments);
                int markCount = 0;
                for (int j = 0; j < waveData.Length; j++)
                {
                    if (!IsMarkerPoint(waveData[j]))
                    {
                        continue;
                    }
                    markCount++;
                    DepthMarker temp = new DepthMarker();
                    // Mark numbers divisible by 5 become major ticks; marks 3, 4, 5, 6 give minor,
                    // minor, major, minor.
                    if (GetMarkNumber(waveData[j]) % 5 != 0)
                    {
                        temp.Marker = MarkKind.Minor;
                    }
                    else
                    {
                        temp.Marker = MarkKind.Major;
                    }
                    temp.Depth = GetMarkNumber(waveData[j]);
                    temp.Index = j;
                    depthSegments.Add(temp);
                }
                // With one to four markers there may be no multiple of 5, so the last marker is
                // made major. It is written back by removing the old entry and appending last,
                // which keeps it the final entry.
                if (markCount < 5 && markCount > 0)
                {
                    DepthMarker last = depthSegments[markCount - 1];
                    last.Marker = MarkKind.Major;
                    RemoveSampleAt(depthSegments, markCount - 1);
                    depthSegments.Add(last);
                }
                return;
            }

            ClearDepthRecords(depthSegments);
            for (int i = 0; i < num; i++)
            {
                DepthPoint sampleOption = new DepthPoint();
                DeptToPos(Samples[i], ref sampleOption);
                depthPoints.Add(sampleOption);
                // Only samples whose quality bits include Deterring produce a marker; every other
                // sample adds just a depth point.
                if ((Samples[i].OriginalData.SampleQuality & CollectorSampleQuality.Deterring) == 0)
                {
                    continue;
                }
                // In Imaging mode every marker is major and sits at the sample's original X pixel.
                if (HiMaxSys.SoftwareType == HiMaxType.Imaging)
                {
                    DepthMarker temp = new DepthMarker();
                    temp.Marker = MarkKind.Major;
                    temp.Depth = Samples[i].OriginalData.MarkNumber;
                    temp.Index = sampleOption.OrgionalPos[0].X;
                    depthSegments.Add(temp);
                }
                else
                {
                    // Otherwise markers are counted on from dataIndex, and each count divisible by
                    // 5 makes a major tick.
                    markNumber++;
                    DepthMarker temp = new DepthMarker();
                    if (markNumber % 5 != 0)
                    {
                        temp.Marker = MarkKind.Minor;
                    }
                    else
                    {
                        temp.Marker = MarkKind.Major;
                    }
                    temp.Depth = Samples[i].OriginalData.MarkNumber;
                    temp.Index = sampleOption.OrgionalPos[0].X;
                    depthSegments.Add(temp);
                    // Once, after the first marker is added, the counter is shifted so that later
                    // counts follow the first marker's depth. With dataIndex 0 and a first depth
                    // of 3, the first marker counts as 1 (minor), the counter then becomes 3, and
                    // the next markers count 4 (minor) and 5 (major).
                    if (depthSegments[0].Depth != 1d && !adjusted)
                    {
                        markNumber += (int)depthSegments[0].Depth - 1;
                        adjusted = true;
                    }
                }
            }
        }
        /// <summary>
        /// 将数凿数据转换为坐标数据
        /// </summary>
        /// <param name="sd"></param>
        /// <param name="dp"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeptToPos(ProcessData sd, ref DepthPoint dp)
        {
            Point temp;
            if (HiMaxSys.SoftwareType == HiMaxType.Imaging)
            {
                // X is measured from the first sample's time; with no samples the method returns
                // and dp is left unchanged.
                if (Samples.Length == 0)
                {
                    return;
                }
                temp = new Point();
                TimeSpan span = GetTimeDifference(sd.OriginalData.Time, Samples[0].OriginalData.Time);
                // Elapsed milliseconds plus TimeOffset are scaled by SampleStep and truncated: 200
                // ms, offset 0 and step 0.5 give column 100.
                temp.X = (int)((span.TotalMilliseconds + TimeOffset) * SampleStep);
            }
            else
            {
                if (waveData == null || waveData.Length == 0)
                {
                    return;
                }
                temp = new Point();
                // X is the record number relative to the first waveform record; with no waveform
                // data dp stays unchanged.
                temp.X = sd.OriginalData.RecordNumber - GetRecordNumber(waveData[0]);
            }

            // Original and edited depths share one X and differ only in Y.
            temp.Y = DepthToPixel(sd.DepthData.Depth[0]);
            dp.OrgionalPos[0] = temp;
            temp.Y = DepthToPixel(sd.DepthData.Depth_Edit[0]);
            dp.EditPos[0] = temp;

            // The second channel is filled only when depthModel is not its default value;
            // otherwise index 1 keeps its previous contents.
            if (depthModel != default(DepthModel))
            {
                temp.Y = DepthToPixel(sd.DepthData.Depth[1]);
                dp.OrgionalPos[1] = temp;
                temp.Y = DepthToPixel(sd.DepthData.Depth_Edit[1]);
                dp.EditPos[1] = temp;
            }

            dp.IsMark = ((sd.OriginalData.SampleQuality & CollectorSampleQuality.Deterring) != 0);
            dp.IsSampling = sd.IsSampled;
            dp.MarkManual = IsSameText(sd.MarkStr, "V");

        }

        private int DepthToPixel(double depth)
        {
            // The distance above the ruler minimum is multiplied by 100 and by DepthScale, then
            // rounded: depth 5.2, minimum 5 and scale 0.5 give 10 pixels. Depths below the minimum
            // give negative Y.
            return (int)RoundValue((depth - RulerRange.Min) * 100d * DepthScale);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintContent(IntPtr dc)
        {
            // In Imaging mode the points are recomputed on every paint, so positions follow the
            // current Samples.
            if (HiMaxSys.SoftwareType == HiMaxType.Imaging)
            {
                UpdateResultPoint();
            }
            // The brush is created per paint and deleted right after FillRect, so no GDI handle
            // outlives the call.
            int brush = CreateBrush(MakeRgbValue(backColor.R, backColor.G, backColor.B));
            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            rect.Left = 0;
            rect.Top = 0;
            rect.Right = ClientArea.Width;
            rect.Bottom = ClientArea.Height;
            WindowsAPI.GDI.FillRect(dc, ref rect, brush);
            DeleteGdiObject(brush);

            if (HiMaxSys.SoftwareType != HiMaxType.Imaging)
            {
                InvalidateWaveLayer(dc);
            }
            DrawMarks(dc);
            DrawMarkLines(dc);
            DrawSampleLines(dc);

            // The channel being dragged is drawn 3 pixels wide: MoveHightDepth widens channel 0
            // and MoveLowDepth widens channel 1.
            int firstWidth = 1;
            int secondWidth = 1;
            if (editMode == SamplingEditModel.MoveHightDepth)
            {
                firstWidth = 3;
                secondWidth = 1;
            }
            else if (editMode == SamplingEditModel.MoveLowDepth)
            {
                firstWidth = 1;
                secondWidth = 3;
            }

            DrawQualityTrace(dc, 0, axisColor, firstWidth);
            // In double mode, channel 1 uses the axis colour while any edit mode is active and the
            // grid colour when idle.
            if (depthModel == DepthModel.DoubleModel)
            {
                if (editMode != SamplingEditModel.Nothing)
                {
                    DrawQualityTrace(dc, 1, axisColor, secondWidth);
                }
                else
                {
                    DrawQualityTrace(dc, 1, gridLineColor, secondWidth);
                }
            }

            // While one channel is moved, the other channel's trace is drawn again in the grid
            // colour over its earlier stroke.
            if (editMode == SamplingEditModel.MoveHightDepth)
            {
                DrawQualityTrace(dc, 1, gridLineColor, secondWidth);
            }
            else if (editMode == SamplingEditModel.MoveLowDepth)
            {
                DrawQualityTrace(dc, 0, gridLineColor, firstWidth);
            }

            // The edited track is drawn for the channel being moved, for both channels when idle
            // or adding sample lines, and for neither in MoveAutoDepth.
            switch (editMode)
            {
                case SamplingEditModel.Nothing:
                    DrawEditedTrack(dc, 0, baseColor);
                    DrawEditedTrack(dc, 1, lowDepthColor);
                    break;
                case SamplingEditModel.MoveLowDepth:
                    DrawEditedTrack(dc, 1, lowDepthColor);
                    break;
                case SamplingEditModel.MoveHightDepth:
                    DrawEditedTrack(dc, 0, baseColor);
                    break;
                case SamplingEditModel.MoveAutoDepth:
                    break;
                case SamplingEditModel.AddSamplline:
                    DrawEditedTrack(dc, 0, baseColor);
                    DrawEditedTrack(dc, 1, lowDepthColor);
                    break;
            }
            // Depth markers are painted last, so they lie on top of every trace.
            PaintDepthMarkers(dc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawMarkLines(IntPtr e)
        {
            //绘制标志点
            int count = CountDepthPoints(depthPoints);
            // The previous pen is selected back before the new pen is deleted, because GDI objects
            // should not be deleted while selected into a context.
            if (count > 0)
            {
                int pen = MakePen(1, 1, MakeRgbValue(markerColor.R, markerColor.G, markerColor.B));
                int oldPen = SelectGdiObject(e, pen);
                WindowsAPI.POINTAPI tempch = new WindowsAPI.POINTAPI();
                for (int i = 0; i < count; i++)
                {
                    if (!depthPoints[i].IsMark)
                    {
                        continue;
                    }
                    // Each marked point gets a vertical line spanning the full client height at
                    // its original X.
                    WindowsAPI.GDI.MoveToEx(e, depthPoints[i].OrgionalPos[0].X, 0, ref tempch);
                    DrawLineTo(e, depthPoints[i].OrgionalPos[0].X, ClientArea.Height);
                }
                SelectGdiObject(e, oldPen);
                DeleteGdiObject(pen);
            }

            // Waveform marker lines are drawn only outside Imaging mode and only when
            // ShowBackground is set. Each line's column is the waveform array index j.
            if (HiMaxSys.SoftwareType == HiMaxType.Imaging)
            {
                return;
            }
            if (!ShowBackground)
            {
                return;
            }

            int wavePen = MakePen(1, 1, MakeRgbValue(markerColor.R, markerColor.G, markerColor.B));
            int oldWavePen = SelectGdiObject(e, wavePen);
            WindowsAPI.POINTAPI wavePoint = new WindowsAPI.POINTAPI();
            WaveData[] waves = waveData;
            for (int j = 0; j < waves.Length; j++)
            {
                if (!IsMarkerPoint(waves[j]))
                {
                    continue;
                }
                WindowsAPI.GDI.MoveToEx(e, j, 0, ref wavePoint);
                DrawLineTo(e, j, ClientArea.Height);
            }
            SelectGdiObject(e, oldWavePen);
            DeleteGdiObject(wavePen);
        }
    }
}
