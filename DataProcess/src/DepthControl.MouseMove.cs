/*
 * Handles mouse movement over a depth chart, with one branch for the Delmero software type and one
 * for every other type. While a drag is active over a sample, it writes the pointer's depth into
 * the first or second edited depth of the record under it, chosen by the edit mode. It then passes
 * the time under the pointer and the hovered record to the mouse-move handler. In multi-sampleline
 * delete mode it resizes the selection frame and, while the left button is held, draws a dashed
 * box on the depth drawer. CollectSelectedIndexes turns such a rectangle into indexes into the
 * filtered data, by time span for Delmero or by record number otherwise.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using HCollector;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
    public partial class DepthControl : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDepthMouseMove(object sender, MouseEventArgs e)
        {
            int nRandom;
            int nOffset;
            DepthUpdata dwDepth;
            SamplingEditModel editModel;

            // The Delmero branch finds the sample with TryHitSample and counts from recordOffset.
            // The other branch uses HitTestSample and counts from anchorIndex.
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HiMaxType.Delmero)
            {
                dwDepth = new DepthUpdata();
                UpdateTimeAtPoint(GetMouseLocation(e), ref dwDepth);
                nRandom = 0;

                if (dragActive && TryHitSample(GetMouseLocation(e), ref nRandom))
                {
                    selectedIndex = recordOffset + nRandom;
                    // A position past the end is pinned to the last record. For example, with 100
                    // records, recordOffset 98 and nRandom 5 give 103, which becomes 99.
                    selectedIndex = (selectedIndex < GetProcessDataCount(processDataList)) ? selectedIndex : GetProcessDataCount(processDataList) - 1;
                    editModel = editMode;

                    if (editModel == SamplingEditModel.MoveHightDepth)
                    {
                        // DepthFromPoint takes the hit offset as well as the point. The other
                        // branch converts the point alone with PointToDepth.
                        processDataList[selectedIndex].DepthData.Depth_Edit[0] = DepthFromPoint(nRandom, GetMouseLocation(e));
                        InvalidateMap();
                    }
                    else if (editModel == SamplingEditModel.MoveLowDepth)
                    {
                        processDataList[selectedIndex].DepthData.Depth_Edit[1] = DepthFromPoint(nRandom, GetMouseLocation(e));
                        InvalidateMap();
                    }
                }

                // The handler receives selectedIndex, which changes only during a drag, so on a
                // plain hover it still holds the last dragged record.
                ProcessData pointData = TrackHoverPoint(GetMouseLocation(e));
                if ((mouseMoveHandler != null) && (pointData != null))
                    InvokeMouseMove(mouseMoveHandler, dwDepth, pointData, selectedIndex);

                if (editMode != SamplingEditModel.DeletMultiSampleline)
                    return;

                // The frame is measured from its origin to the pointer. It only grows when the
                // width is over 5 pixels and the height is positive. For example, origin X 40 and
                // mouse X 44 give width 4, so the last size stays.
                int nWidth = GetMouseX(e) - depthBounds.X;
                int nHeight = GetMouseY(e) - depthBounds.Y;
                if ((nWidth > 5) && (nHeight > 0))
                {
                    depthBounds.Width = nWidth;
                    depthBounds.Height = nHeight;
                }

                if (GetMouseButton(e) != MouseButtons.Left)
                    return;

                // The drawer is invalidated before the dashed box is drawn straight onto its
                // graphics. This branch uses MarkMapInvalid, while the other branch calls
                // RequestDepthRedraw.
                MarkMapInvalid(depthDrawer);
                using (Graphics g = (Graphics)OpenGraphics(depthDrawer))
                {
                    using (Pen pen = new Pen(BlueColor(), 2f))
                    {
                        SetPenDashStyle(pen, DashStyle.Custom);
                        SetPenDashPattern(pen, new float[2] { 1f, 1f });

                        // The box's width runs from dragStartX to the pointer, and its height is
                        // the drawer height less the chart top, so it always spans the chart's
                        // full height.
                        DrawFloatRectangle(g, pen, dragBoxOrigin.X, dragBoxOrigin.Y,
                            GetMouseX(e) - dragStartX,
                            GetControlSize(depthDrawer).Height - GetChartRect(depthDrawer).Top);
                    }
                }
                return;
            }

            nOffset = 0;
            dwDepth = new DepthUpdata();
            UpdateTimeAtPoint(GetMouseLocation(e), ref dwDepth);
            bool bHit = HitTestSample(GetMouseLocation(e), ref nOffset);

            // The non-short-circuit & has no effect here, since HitTestSample already ran on the
            // line above and always set nOffset.
            if (dragActive & bHit)
            {
                selectedIndex = anchorIndex + nOffset;
                selectedIndex = (selectedIndex < GetProcessDataCount(processDataList)) ? selectedIndex : GetProcessDataCount(processDataList) - 1;
                editModel = editMode;

                if (editModel == SamplingEditModel.MoveHightDepth)
                {
                    processDataList[selectedIndex].DepthData.Depth_Edit[0] = PointToDepth(GetMouseLocation(e));
                    // After the new depth is written, SmoothEditedDepth is called for the same
                    // record and the same column, 0 or 1, that was edited.
                    SmoothEditedDepth(selectedIndex, 0);
                    InvalitListE();
                }
                else if (editModel == SamplingEditModel.MoveLowDepth)
                {
                    processDataList[selectedIndex].DepthData.Depth_Edit[1] = PointToDepth(GetMouseLocation(e));
                    SmoothEditedDepth(selectedIndex, 1);
                    InvalitListE();
                }
            }

            Point Pos = GetMouseLocation(e);
            // Pos.X serves as an index into waveData, one wave column per pixel, so a pointer
            // outside those columns ends the move with no handler call or cursor.
            if (Pos.X < 0)
                return;
            if (Pos.X >= GetWaveDataCount(waveData))
                return;

            ProcessData pDepData = null;
            // When the wave and filtered counts match, the column indexes the filtered list
            // directly. Otherwise the record numbered Pos.X + 1 + recordOffset is searched for; X
            // 10 with offset 200 looks for record 211.
            if (GetWaveDataCount(waveData) == GetProcessDataCount(filteredData))
            {
                pDepData = filteredData[Pos.X];
            }
            else
            {
                bool bFound = false;
                for (int i = 0; i < GetProcessDataCount(filteredData); i++)
                {
                    if (filteredData[i].OriginalData.RecordNumber != Pos.X + 1 + recordOffset)
                        continue;

                    pDepData = filteredData[i];
                    bFound = true;
                    break;
                }

                // A column with no matching record ends the move here, before the handler, the
                // cursor and the frame are touched.
                if (!bFound)
                    return;
            }

            if ((mouseMoveHandler != null) && (pDepData != null))
                InvokeMouseMove(mouseMoveHandler, dwDepth, pDepData, pDepData.OriginalData.RecordNumber);

            DrawDepth.DepthPoint Dp = new DrawDepth.DepthPoint();
            depthDrawer.DeptToPos(pDepData, ref Dp);
            // The record's first original position is in chart coordinates. Adding the chart top
            // moves it into drawer coordinates before the cursor line is drawn.
            Point Pt = Dp.OrgionalPos[0];
            Rectangle rtChart = GetChartRect(depthDrawer);
            Pt = new Point(Pt.X, Pt.Y + rtChart.Top);

            DrawCursorLine(Pt);

            if (editMode != SamplingEditModel.DeletMultiSampleline)
                return;

            int nFrameWidth = GetMouseX(e) - depthBounds.X;
            int nFrameHeight = GetMouseY(e) - depthBounds.Y;
            if ((nFrameWidth > 5) && (nFrameHeight > 0))
            {
                depthBounds.Width = nFrameWidth;
                depthBounds.Height = nFrameHeight;
            }

            if (GetMouseButton(e) != MouseButtons.Left)
                return;

            RequestDepthRedraw(depthDrawer);
            using (Graphics g = (Graphics)OpenGraphics(depthDrawer))
            {
                using (Pen pen = new Pen(BlueColor(), 2f))
                {
                    SetPenDashStyle(pen, DashStyle.Custom);
                    SetPenDashPattern(pen, new float[2] { 1f, 1f });

                    DrawFloatRectangle(g, pen, dragBoxOrigin.X, dragBoxOrigin.Y,
                        GetMouseX(e) - dragStartX,
                        GetControlSize(depthDrawer).Height - GetChartRect(depthDrawer).Top);
                }
            }
        }


        /// <summary>
        /// Returns false with an empty list when the rectangle reaches within the ruler width plus
        /// 2 of the right edge, reaches the drawer height, or there is no filtered data. Otherwise
        /// it returns true, even when no record matched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CollectSelectedIndexes(Rectangle rt, ref List<int> pChoice_id)
        {
            int loop;
            int i;
            int nStart;
            int nEnd;

            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HiMaxType.Delmero)
            {
                pChoice_id = new List<int>();

                if (rt.X + rt.Width >= GetControlWidth(depthDrawer) - GetRulerWidth(depthDrawer) - 2)
                    return false;

                if (rt.Y + rt.Height >= ReadControlHeight(depthDrawer))
                    return false;

                if (GetProcessDataCount(filteredData) <= 0)
                    return false;

                // Pixels are converted to milliseconds by dividing by T_Scale and are counted from
                // the first filtered record's time. With T_Scale 2, X 100 and width 50, the window
                // runs from 50 to 75 milliseconds after that record.
                TimeSpan SpanTime = MillisecondsToSpan(rt.X / T_Scale);
                DateTime StartTime = AddSpanToTime(filteredData[0].OriginalData.Time, SpanTime);
                TimeSpan EndSpan = MillisecondsToSpan((rt.X + rt.Width) / T_Scale);
                DateTime EndTime = AddSpanToTime(filteredData[0].OriginalData.Time, EndSpan);

                for (i = 0; i < GetProcessDataCount(filteredData); i++)
                {
                    if (!IsNotBeforeTime(filteredData[i].OriginalData.Time, StartTime))
                        continue;

                    if (!IsNotAfterTime(filteredData[i].OriginalData.Time, EndTime))
                        continue;

                    // Positions in filteredData are stored, not record numbers.
                    pChoice_id.Add(i);
                }

                return true;
            }

            loop = GetProcessDataCount(filteredData);
            pChoice_id = new List<int>();

            if (rt.X + rt.Width >= GetControlWidth(depthDrawer) - GetRulerWidth(depthDrawer) - 2)
                return false;

            if (rt.Y + rt.Height >= ReadControlHeight(depthDrawer))
                return false;

            if (loop <= 0)
                return false;

            // Rectangle edges past the last wave column use that column's record number. With 300
            // columns, X 250 and width 80, the end comes from column 299.
            if (rt.X < GetWaveDataCount(waveData))
                nStart = GetWaveRecordNumber(waveData[rt.X]);
            else
                nStart = GetWaveRecordNumber(waveData[GetWaveDataCount(waveData) - 1]);

            if (rt.X + rt.Width >= GetWaveDataCount(waveData))
                nEnd = GetWaveRecordNumber(waveData[GetWaveDataCount(waveData) - 1]);
            else
                nEnd = GetWaveRecordNumber(waveData[rt.X + rt.Width]);

            for (i = 0; i < loop; i++)
            {
                // Records between nStart and nEnd, both ends included, are kept.
                if (filteredData[i].OriginalData.RecordNumber < nStart)
                    continue;

                if (filteredData[i].OriginalData.RecordNumber > nEnd)
                    continue;

                pChoice_id.Add(i);
            }

            return true;
        }
    }
}
