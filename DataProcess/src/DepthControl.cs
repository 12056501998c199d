/*
 * A WinForms user control holds depth records and high/low waveform lists, and passes display
 * settings (offset, ruler size and range, time scale, edit mode, line visibility) to a DrawDepth
 * instance that renders them. Setting DepthData copies the records, resets the horizontal scroll
 * bar, derives a padded ruler range and a millisecond interval from consecutive record times, then
 * sets T_Scale, whose WAC bounds depend on that interval. UpdateWave sorts incoming waves into
 * high and low lists, and the edit mode picks which list sizes the scroll bar. State changes are
 * followed by record rebuilds, wave refreshes and repaints.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using DataCorrect;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
    public partial class DepthControl : UserControl
    {
        #region 数据成员

        #region 数据属性
        /// <summary>
        /// Backing field for IsShowDoubleWave.
        /// </summary>
        private bool doubleWaveShown = false;

        /// <summary>
        /// 是否显示双波形
        /// </summary>
        public bool IsShowDoubleWave
        {
            get { return doubleWaveShown; }
            set { doubleWaveShown = value; }
        }

        public bool ShowAllWave;

        /// <summary>
        /// Millisecond gap between consecutive records, written by the DepthData setter. The WAC
        /// bounds in T_Scale divide by it, so while it is 0 both bounds are infinite and no finite
        /// scale passes.
        /// </summary>
        double scaleFactor = 0;
        /// <summary>
        /// 时间间隔
        /// </summary>
        public double Time_Instervl
        {
            get { return scaleFactor; }
            set { this.scaleFactor = value; }
        }

        /// <summary>
        /// 偏移量
        /// </summary>
        public int Offset
        {
            get
            {
                return depthDrawer.Offset;
            }
            // Setting the offset redraws the map straight away.
            set { depthDrawer.Offset = value; InvalidateMap(); }
        }

        /// <summary>
        /// Lock-free subscribe: the combined delegate is installed only if the field still holds
        /// the delegate it was built from. If another thread changed the field meanwhile, the loop
        /// retries with that newer value, so concurrent subscriptions are not lost.
        /// </summary>
        public event SetValue SetVal
        {
            add
            {
                SetValue current = setValueDelegate;
                SetValue previous;
                do
                {
                    previous = current;
                    SetValue combined = (SetValue)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<SetValue>(ref setValueDelegate, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            // Mirrors the add accessor, retrying until the removal is applied to the current
            // delegate.
            remove
            {
                SetValue current = setValueDelegate;
                SetValue previous;
                do
                {
                    previous = current;
                    SetValue removed = (SetValue)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<SetValue>(ref setValueDelegate, removed, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public DepthModel Depth_Modle
        {
            get
            {
                return depthDrawer.Depth_Model;
            }
            set
            {
                depthDrawer.Depth_Model = value;
            }
        }
        private SamplingEditModel editMode;

        //编辑模式
        public SamplingEditModel EditModel
        {
            get { return depthDrawer.EditModel; }
            set
            {
                // Outside WAC, the scroll bar maximum follows the list being edited: the low list
                // for MoveLowDepth and the high list for any other mode. For example, 120 low
                // waves give a maximum of 120. Under WAC the scroll bar is left as it is.
                if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.WAC)
                {
                    if (value == SamplingEditModel.MoveLowDepth)
                    {
                        hScrollBar1.Maximum = m_WaveDataL.Count;
                    }
                    else
                    {
                        hScrollBar1.Maximum = m_WaveDataH.Count;
                    }
                }
                // The mode is stored locally and also pushed to the drawer, and the getter reads
                // it back from the drawer. Records are then rebuilt for the new mode before the
                // wave and list are refreshed.
                editMode = value;
                depthDrawer.EditModel = value;
                RebuildSampledRecords();
                InvokeRefreshWave(depthDrawer);
                InvalitListE();
            }
        }
        [System.ComponentModel.Description("标尺的宽度")]
        [System.ComponentModel.DefaultValue(40)]
        [System.ComponentModel.Category("标尺")]
        public int RulerWidth
        {
            get { return (int)depthDrawer.RulerWidth; }
            set
            {
                depthDrawer.RulerWidth = value;
            }
        }
        public int RulerHeight
        {
            get { return (int)depthDrawer.RulerHeight; }
            set
            {
                // Only heights from 30 to 50 inclusive are applied. Any other value, such as 60,
                // is ignored silently and the old height stays.
                if (value <= 50 && value >= 30)
                    depthDrawer.RulerHeight = value;
            }
        }
        public void SetStartNum(int val)
        {
            // Out-of-range values are ignored, so ScrollBar.Value never receives a value that
            // would make it throw.
            if (val <= hScrollBar1.Maximum && val >= hScrollBar1.Minimum)
            {
                hScrollBar1.Value = val;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Range RulerRange
        {
            get { return depthDrawer.RulerRange; }
            set
            {
                // A range is applied only when Min is below 2000 and the span is greater than 1.
                // For example, 10..11 is rejected and 10..11.5 is accepted.
                if (value.Min < 2000 && value.Max - value.Min > 1)
                {
                    depthDrawer.RulerRange = value;
                }
            }
        }
        /// <summary>
        /// 扩展比例
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double T_Scale
        {
            get { return depthDrawer.T_Scale; }
            set
            {
                // Under WAC the allowed scale runs from 5/scaleFactor to 50/scaleFactor, so a 10
                // ms interval gives 0.5..5. Other software types use a fixed 10..50 and only
                // refresh the list.
                if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.WAC)
                {
                    if (value >= 5 / scaleFactor && value <= 50 / scaleFactor)
                    {
                        depthDrawer.T_Scale = value;
                        RebuildSampledRecords();
                        InvalidateMap();
                        InvokeRefreshWave(depthDrawer);
                        InvalidateMap();
                    }
                }
                else if (value >= 10 && value <= 50)
                {
                    depthDrawer.T_Scale = value;
                    InvalitListE();
                }
            }
        }

        public void UpdateWave(WaveData[] wdlist)
        {
            // Both lists are emptied before refilling. Every wave whose type is not High goes to
            // the low list.
            m_WaveDataH.Clear();
            m_WaveDataL.Clear();
            for (int i = 0; i < wdlist.Length; i++)
            {
                if (wdlist[i].DataType == WaveDataType.High)
                    m_WaveDataH.Add(wdlist[i]);
                else
                    m_WaveDataL.Add(wdlist[i]);
            }
            RebuildSampledRecords();
            InvokeRefreshWave(depthDrawer);
            InvalidateMap();
            RepaintControl(this);
        }


        public int StartPointIndex
        {
            get { return hScrollBar1.Value; }
            set
            {
                if (value <= hScrollBar1.Maximum && value >= hScrollBar1.Minimum)
                    hScrollBar1.Value = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DesignerSerializationVisibility
           (System.ComponentModel.DesignerSerializationVisibility.Hidden)]

        public ProcessData[] DepthData
        {
            // Returns a new array, so callers cannot change the internal list through it.
            get { return processDataList.ToArray(); }
            set
            {
                processDataList.Clear();
                processDataList.AddRange(value);
                // The scroll maximum equals the record count, and the position returns to the
                // start.
                hScrollBar1.Maximum = processDataList.Count;
                hScrollBar1.Value = 0;
                Range range = new Range();
                if (processDataList.Count > 0)
                {
                    // The first element of each record's Depth array is read, so every record
                    // needs at least one depth value.
                    range.Max = range.Min = (float)processDataList[0].DepthData.Depth[0];
                }
                else
                {
                    range.Max = range.Min = 0;
                }
                // The loop stops one short so that i+1 stays valid. scaleFactor ends up as the gap
                // between the last two records; with only one record the loop does not run and
                // scaleFactor keeps its earlier value.
                for (int i = 0; i < processDataList.Count - 1; i++)
                {
                    scaleFactor = (processDataList[i + 1].OriginalData.Time - processDataList[i].OriginalData.Time).TotalMilliseconds;
                    if (processDataList[i].DepthData.Depth[0] > range.Max)
                        range.Max = (float)processDataList[i].DepthData.Depth[0];
                    if (processDataList[i].DepthData.Depth[0] < range.Min)
                        range.Min = (float)processDataList[i].DepthData.Depth[0];
                }
                // Max grows by 10%, then Min is lowered by 10% of the new Max. For example, depths
                // 20..100 give Max 110 and Min 9. For depths 5..50, Max becomes 55 and Min becomes
                // -0.5, which the next step shifts to 0..55.5.
                range.Max += (float)(range.Max * 0.1);
                range.Min -= (float)(range.Max * 0.1);
                if (range.Min < 0)
                {
                    range.Max += Math.Abs(range.Min);
                    range.Min = 0;
                }
                // The span is forced to at least 5, so all-zero depths give 0..5.
                if (range.Max - range.Min < 5)
                    range.Max = range.Min + 5;
                depthDrawer.RulerRange = range;
                baseRange = range;
                // This goes through the T_Scale property, so its checks apply. For any positive
                // interval s, 25/s lies within the WAC bounds 5/s..50/s and is accepted. Outside
                // WAC, 25 ms gives 1.0, which falls outside 10..50 and is ignored.
                T_Scale = 25.0 / scaleFactor;
                selectedIndex = 0;
                InvalidateMap();
                RepaintControl(this);
            }
        }
        /// <summary>
        /// 是否显示线段
        /// </summary>
        public bool IsShowLine
        {
            get
            {
                return depthDrawer.IsShowLine;
            }
            set
            {
                depthDrawer.IsShowLine = value;
            }
        }
        /// <summary>
        /// Backing delegate for MoveMsg, updated with the same compare-and-swap loop as SetVal.
        /// </summary>
        private MouseMoveEventHandle mouseMoveHandler;
        public event MouseMoveEventHandle MoveMsg
        {
            add
            {
                MouseMoveEventHandle current = mouseMoveHandler;
                MouseMoveEventHandle previous;
                do
                {
                    previous = current;
                    MouseMoveEventHandle combined = (MouseMoveEventHandle)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<MouseMoveEventHandle>(ref mouseMoveHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                MouseMoveEventHandle current = mouseMoveHandler;
                MouseMoveEventHandle previous;
                do
                {
                    previous = current;
                    MouseMoveEventHandle removed = (MouseMoveEventHandle)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<MouseMoveEventHandle>(ref mouseMoveHandler, removed, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        #endregion

        #region 数据变量

        private bool dragActive = false;

        private Rectangle plotBounds;
        //最大值与最小值
        private Range baseRange;

        /// <summary>
        /// Holds the records behind DepthData; it is replaced in full on each set.
        /// </summary>
        private List<ProcessData> processDataList = new List<ProcessData>();
        private List<ProcessData> filteredData = new List<ProcessData>();
        /// <summary>
        /// These lists are public and are refilled by UpdateWave; their counts size the scroll bar
        /// in the edit modes.
        /// </summary>
        public List<WaveData> m_WaveDataH = new List<WaveData>(); //H数据
        public List<WaveData> m_WaveDataL = new List<WaveData>(); //L数据 
        private List<WaveData> waveData = new List<WaveData>();
        Point mapOrigin = new Point();

        float dragStartX = 0.0f;
        Rectangle depthBounds = new Rectangle();

        /// <summary>
        /// Reset to 0 whenever DepthData is replaced.
        /// </summary>
        int selectedIndex = 0;

        int recordOffset = 0;
        int anchorIndex = 0;

        int scrollBase = 0;
        int lastHitIndex = 0;

        /// <summary>
        /// Backing delegate for the SetVal event.
        /// </summary>
        private SetValue setValueDelegate;
        #endregion

        #region 鼠标事件

        private MouseDownEventHandle mouseDownDelegate;
        #endregion

        #endregion

        #region 主体构造

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Most display properties of this control read and write this drawer rather than local
        /// fields.
        /// </summary>
        private DrawDepth depthDrawer;

        private System.Windows.Forms.Label infoLabel;

        /// <summary>
        /// Its Value is exposed as StartPointIndex, and its Maximum follows the record count or the
        /// wave count of the edit mode.
        /// </summary>
        public System.Windows.Forms.HScrollBar hScrollBar1;

        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem;
        #endregion
    }
}
