/*
 * Handles the cursor on a depth chart. It shows depth and GPS text for a column, moves an info
 * label near the point, and draws a green vertical cursor line. It also ramps edited depths around
 * a point, clears the sampled flag on a mouse-down selection and converts a screen Y value to
 * depth. The methods share the record lists (waveData, filteredData and processDataList) and the
 * offsets recordOffset and anchorIndex. They also share the hover state: selectedIndex,
 * lastHitIndex, dragActive and depthBounds. Lines are drawn straight onto depthDrawer through
 * CreateGraphics, so they are not kept across a later paint.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyLib;
using System.Drawing.Drawing2D;
using System.Drawing;

using HCollector.DataSturct;

namespace DataProcess
{
  public partial class DepthControl:UserControl
    {
        /// <summary>
        /// 显示当前点的水深信息
        /// </summary>
        /// <param name="e"></param>
        void BuildDepthTooltip(Point e)
        {
            OutputTextBinder binder = new OutputTextBinder();
            binder.Owner = this;

            // e.X is used as a column index into waveData; if it is out of range, no text, label
            // move or cursor line happens.
            if (e.X < 0 || e.X >= waveData.Count)
                return;

            //水深数据级主波形数据
            ProcessData Phase = null;

            // When the counts match, each column maps one to one onto filteredData. Otherwise the
            // code looks for the first record whose RecordNumber equals e.X + 1 + recordOffset.
            // For example, e.X = 4 with recordOffset = 100 looks for record 105.
            if (waveData.Count == filteredData.Count)
            {
                Phase = filteredData[e.X];
            }
            else
            {
                bool Found = false;
                for (int k = 0; k < filteredData.Count; k++)
                {
                    if (filteredData[k].OriginalData.RecordNumber == e.X + 1 + recordOffset)
                    {
                        Phase = filteredData[k];
                        Found = true;
                        break;
                    }
                }

                if (!Found)
                    return;
            }

            binder.outputStr = (string)GetPrimaryResource();

            // One of four texts is appended for the matching GPS quality; any other quality
            // appends nothing.
            if (Phase.OriginalData.GpsQuality == GPSInfo.GPSQuality.FIXED)
            {
                binder.outputStr += GetSecondaryResource();
            }
            else if (Phase.OriginalData.GpsQuality == GPSInfo.GPSQuality.DIFFERENCE)
            {
                binder.outputStr += GetTertiaryResource();
            }
            else if (Phase.OriginalData.GpsQuality == GPSInfo.GPSQuality.SINGLE)
            {
                binder.outputStr += GetQuaternaryResource();
            }
            else if (Phase.OriginalData.GpsQuality == GPSInfo.GPSQuality.FLOATANGIUATE)
            {
                binder.outputStr += GetQuinaryResource();
            }

            binder.outputStr += FormatDigits(110);

            binder.outputStr = binder.outputStr + GetSenaryResource() + ConvertToUnitTime(Phase.OriginalData.Time) + FormatDigits(110);

            // Only channel 0 of Depth and Depth_Edit is shown, each formatted with
            // FormatDigits(118), and FormatDigits(110) follows each field.
            binder.outputStr = binder.outputStr + GetSeptenaryResource() + Phase.DepthData.Depth[0].ToString((string)FormatDigits(118)) + FormatDigits(110);

            binder.outputStr = binder.outputStr + GetOctonaryResource() + Phase.DepthData.Depth_Edit[0].ToString((string)FormatDigits(118)) + FormatDigits(110);

            // The text is handed over only when IsHandleReady is true; the label is moved and the
            // cursor is drawn either way.
            if (IsHandleReady(this))
                InvokeOnControl(this, new EventHandler(binder.HandleOutputEvent));

            DrawDepth.DepthPoint Pos = new DrawDepth.DepthPoint();

            depthDrawer.DeptToPos(Phase, ref Pos);

            Point First = Pos.OrgionalPos[0];

            // The label starts 50 px right of and 70 px above the point. It moves 250 px left when
            // less than 250 px remains before the ruler. For example, a width of 800, a ruler of
            // 40 and First.X = 600 leave 160, so the label X becomes 400.
            Point LabelPos = new Point(First.X + 50, First.Y - 70);

            if (GetControlWidth(depthDrawer) - GetRulerWidth(depthDrawer) - First.X < 250)
                LabelPos.X -= 250;

            // Near the bottom the label moves up 100 px, and above Y = 100 it moves down 150 px.
            // Both can apply on a short chart, which gives a net shift of 50 px down.
            if (ReadControlHeight(depthDrawer) - First.Y < 100)
            {
                LabelPos.Y = LabelPos.Y - 100;
            }

            if (First.Y < 100)
            {
                LabelPos.Y += 150;
            }

            infoLabel.Location = LabelPos;

            RepaintControl(infoLabel);

            Rectangle MainPhaseRect = GetChartRect(depthDrawer);

            int DeptLine = MainPhaseRect.Top;

            // The chart top is added to Y, but DrawCursorLine uses only the X value.
            DrawCursorLine(new Point(First.X, First.Y + DeptLine));
        }

        /// <summary>
        /// 绘制游标线
        /// </summary>
        /// <param name="e"></param>
        void DrawCursorLine(Point e)
        {
            using (Graphics g = depthDrawer.CreateGraphics())
            {
                RepaintControl(depthDrawer);

                Point Top = new Point(e.X, 0);
                // Height is this control's height, not depthDrawer's.
                Point Bottom = new Point(e.X, Height);

                g.DrawLine(Pens.Green, Top, Bottom);
            }
        }

        /// <summary>
        /// 平滑指定点两侧的编辑水深
        /// </summary>
        /// <param name="Index">当前点</param>
        /// <param name="Depth">深度序号</param>
        void SmoothEditedDepth(int Index, int Depth)
        {
            // The window spans T_Scale records on each side of Index, clamped to the list bounds.
            int End = Index + (int)T_Scale;
            int Start = Index - (int)T_Scale;
            int Count = processDataList.Count;

            if (Start <= 0)
                Start = 0;

            if (End >= processDataList.Count)
                End = processDataList.Count - 1;

            // Index is checked only against the upper bound, after clamping.
            if (Index >= processDataList.Count)
                return;

            // Start through Index-1 are overwritten by a ramp from the Start value, and Index
            // keeps its value. For example, with T_Scale = 3, Index = 10, Start value 2.0 and
            // Index value 5.0, the records 7, 8 and 9 get 2, 3 and 4.
            if (Start != Index)
            {
                double deltStart = processDataList[Index].DepthData.Depth_Edit[Depth] - processDataList[Start].DepthData.Depth_Edit[Depth];

                for (int i = Start; i < Index; i++)
                {
                    if (End == processDataList.Count - 1)
                        processDataList[i].DepthData.Depth_Edit[Depth] = processDataList[Start].DepthData.Depth_Edit[Depth] + deltStart / T_Scale * (i - Start);
                    else
                        processDataList[i].DepthData.Depth_Edit[Depth] = processDataList[Start].DepthData.Depth_Edit[Depth] - deltStart / (Index - End) * (i - Start);
                }
            }

            if (End > Count)
                End = Count - 1;

            if (End == Index)
                return;

            // The right side ramps from the Index value toward the End value over Index through
            // End-1, and End is unchanged. For example, 5.0 to 8.0 over three steps gives 5, 6 and
            // 7.
            double deltEnd = processDataList[End].DepthData.Depth_Edit[Depth] - processDataList[Index].DepthData.Depth_Edit[Depth];

            for (int i = Index; i < End; i++)
            {
                processDataList[i].DepthData.Depth_Edit[Depth] = processDataList[Index].DepthData.Depth_Edit[Depth] + deltEnd / (End - Index) * (i - Index);
            }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // dragActive is cleared on every left press, whatever the edit mode.
            dragActive = false;

            // Each index inside depthBounds loses its sampled flag and gets MarkStr
            // FormatDigits(98). For Echogram the indexes are offset by anchorIndex into
            // processDataList, and selectedIndex is left at the last one. Otherwise they index
            // filteredData directly.
            if (editMode == SamplingEditModel.DeletMultiSampleline)
            {
                List<int> IndexList = new List<int>();

                if (CollectSelectedIndexes(depthBounds, ref IndexList))
                {
                    foreach (int n in IndexList)
                    {
                        if (HCollector.DataSturct.HiMaxSys.SoftwareType == HiMaxType.Echogram)
                        {
                            selectedIndex = anchorIndex + n;
                            processDataList[selectedIndex].IsSampled = false;
                            processDataList[selectedIndex].MarkStr = (string)FormatDigits(98);
                        }
                        else
                        {
                            filteredData[n].IsSampled = false;
                            filteredData[n].MarkStr = (string)FormatDigits(98);
                        }
                    }

                    if (HCollector.DataSturct.HiMaxSys.SoftwareType == HiMaxType.Echogram)
                    {
                        MarkMapInvalid(depthDrawer);
                    }
                    else
                    {
                        RequestDepthRedraw(depthDrawer);
                    }
                }
            }

            // The selection rectangle is reset after every left press, so a selection applies at
            // most once.
            depthBounds = default(Rectangle);
        }

        /// <summary>
        ///鼠标移动事件
        /// </summary>
        /// <param name="e"></param>
        ProcessData TrackHoverPoint(Point e)
        {
            ProcessData PhasePoint = null;
            int Index = 0;
            bool IsHit = false;

            // Each software type has its own hit test, and both return a relative Index.
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HiMaxType.Echogram)
                IsHit = TryHitSample(e, ref Index);
            else
                IsHit = HitTestSample(e, ref Index);

            // Null is returned while dragging or when nothing is hit, and lastHitIndex stays
            // unchanged.
            if (dragActive || !IsHit)
                return PhasePoint;

            // Hovering the same index again returns null and skips the redraw, so callers get data
            // only when the hovered index changes.
            if (lastHitIndex == Index)
                return PhasePoint;

            // Here Echogram adds recordOffset, while HandleMouseDown adds anchorIndex for
            // Echogram.
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HiMaxType.Echogram)
                selectedIndex = recordOffset + Index;
            else
                selectedIndex = anchorIndex + Index;

            if (selectedIndex < processDataList.Count)
            {
                PhasePoint = processDataList[selectedIndex];

                DrawDepth.DepthPoint Pos = new DrawDepth.DepthPoint();

                depthDrawer.DeptToPos(PhasePoint, ref Pos);

                Point PhasePos = Pos.OrgionalPos[0];

                Rectangle MainPhaseRect = GetChartRect(depthDrawer);

                int DeptLine = MainPhaseRect.Top;

                DrawCursorLine(new Point(PhasePos.X, PhasePos.Y + DeptLine));
            }

            // lastHitIndex is updated even when selectedIndex falls past the end of the list.
            lastHitIndex = Index;

            return PhasePoint;
        }

        /// <summary>
        /// 屏幕位置转换为深度
        /// </summary>
        /// <param name="e"></param>
        double PointToDepth(Point e)
        {
            // This gives depth units per pixel. For example, a range of 0–50 over 500 px is 0.1,
            // so a point 200 px below RulerHeight maps to 20.
            double Scale = (RulerRange.Max - RulerRange.Min) / plotBounds.Height;

            double Depth = (e.Y - RulerHeight) * Scale + RulerRange.Min;

            // Points above the ruler would give a negative depth and are clamped to 0.
            if (Depth < 0)
                Depth = 0;

            return Depth;
        }

        /// <summary>
        /// 显示指定序号的位置
        /// </summary>
        /// <param name="Index"></param>
        public void ShowIndex(int Index)
        {
            // StartPointIndex is set before the check, so the view moves five records before Index
            // even when Index is rejected.
            StartPointIndex = Index - 5;

            RepaintControl(depthDrawer);

            // Index 0 is rejected, as is any index past the end of the list.
            if (Index >= processDataList.Count || Index <= 0)
                return;

            DrawDepth.DepthPoint Pos = new DrawDepth.DepthPoint();

            depthDrawer.DeptToPos(processDataList[Index], ref Pos);

            Point First = Pos.OrgionalPos[0];

            using (Graphics g = depthDrawer.CreateGraphics())
            {
                // A 3 px dashed pen marks the index across the full chart height.
                using (Pen IndexPen = new Pen(Color.DarkSlateBlue, 3f))
                {
                    IndexPen.DashStyle = DashStyle.Dash;

                    int LineX = First.X - processDataList[0].OriginalData.RecordNumber;

                    g.DrawLine(IndexPen, LineX, GetChartRect(depthDrawer).Top, LineX, GetChartRect(depthDrawer).Bottom);
                }
            }
        }
    }
}
