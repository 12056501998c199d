/*
 * A PictureBox-derived depth chart control whose designer-visible properties set the ruler's look,
 * its value range, the horizontal time scale, the edit mode and whether grid lines and waves are
 * shown. Most setters store the new value and then repaint along one of two paths. When
 * HiMaxSys.SoftwareType is SweepHead they call InvalidateMap; otherwise they call RedrawFull,
 * ReDrawDepMap or RedrawRulerS directly. RulerRange also recomputes the shared DepthScale factor
 * before any repaint, so the redraws use the new range. RefreshMap paints the layers straight onto
 * the control's device context, and ChartRedrawed keeps its handler list in a thread-safe way.
 */
using System;
using HCollector.DataSturct;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
    public partial class DrawDepth : PictureBox
    {
        private int currentValue;
        private double depthScale;
        private string statusText;
        private Rectangle rulerBounds;
        private IntPtr rulerDc;
        private int rulerBitmap;
        private int oldRulerObject;
        private List<DepthMarker> marks;
        private int dataIndex;
        private Rectangle rulerRect;
        private IntPtr scaleDc;
        private int scaleBitmap;
        private int topMargin;
        private List<DepthMarker> depthSegments;
        private ProcessData[] Samples;
        private List<DepthPoint> depthPoints;
        /// <summary>
        /// Pixels per hundredth of a ruler unit, recomputed in the RulerRange setter from
        /// ClientArea.Height.
        /// </summary>
        private float DepthScale;
        /// <summary>
        /// Chart area rectangle; RectChart exposes it and the DepthScale calculation uses its
        /// height.
        /// </summary>
        private Rectangle ClientArea;
        private Color backColor;
        private Color markerColor;
        private Color gridColor;
        private Color axisColor;
        private Color gridLineColor;
        private Color baseColor;
        private Color selectionColor;
        private IntPtr chartDc;
        private int chartBitmap;
        private int oldChartObject;
        private Color lowColor;
        private Color highColor;
        private Color[] Palette;
        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        private WaveData[] waveData = new WaveData[0];
        private int TimeOffset;
        private Rectangle BackMapBounds;
        private IntPtr DeviceContext;
        private int bufferKey;
        private Color backMapColor;
        private int BackgroundArgb;
        private int frameWidth;
        private WaveFrameDirection frameDirection;
        private IContainer components;

        /// <summary>
        /// Win32 GDI call that sets one pixel on the given device context; crColor is a COLORREF
        /// laid out as 0x00BBGGRR, and the result is false on failure.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetPixelV", CharSet = CharSet.Auto)]
        public static extern bool SetPixelV(IntPtr hdc, int X, int Y, int crColor);

        private bool m_AutoRulerScale = false;

        /// <summary>
        /// 标尺是否自动生成
        /// </summary>
        [DefaultValue(false)]
        [Category("标尺")]
        [Description("标尺刻度是否自动生成")]
        public bool AutoRulerScale
        {
            get
            {
                return m_AutoRulerScale;
            }
            set
            {
                // Returning early on an unchanged value skips a full repaint.
                if (m_AutoRulerScale.Equals(value))
                    return;
                m_AutoRulerScale = value;
                // The same two-way repaint switch appears in most setters below; SweepHead defers
                // to InvalidateMap, and other software types repaint the whole control at once.
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                    RedrawFull();
            }
        }
        private int rulerWidth = 40;

        /// <summary>
        /// 标尺宽度
        /// </summary>
        [Category("标尺")]
        [DefaultValue(typeof(int), "40")]
        [Description("标尺的宽度")]
        public int RulerWidth
        {
            get
            {
                return rulerWidth;
            }
            set
            {
                if (rulerWidth.Equals(value))
                    return;
                // Values are rejected silently, with no redraw, so only widths from 31 up to
                // ClientRectangle.Width - 1 are kept; with a 200-pixel-wide control, 30 and 200
                // are ignored and 31 is stored.
                if (value <= 30)
                    return;
                // The upper bound is checked against the control's size at the moment of the set,
                // so setting a width before the control is sized can be rejected.
                if (value >= ClientRectangle.Width)
                    return;
                // Storing the width triggers no repaint; the new width takes effect on the next
                // redraw.
                rulerWidth = value;
            }
        }

        private Color backColor2 = Color.White;

        /// <summary>
        /// 标尺的背景颜色
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        [Category("标尺")]
        [Description("标尺的背景颜色")]
        public Color RulerBackgroundColor
        {
            get
            {
                return backColor2;
            }
            set
            {
                if (backColor2.Equals(value))
                    return;
                backColor2 = value;
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                    RedrawFull();
            }
        }

        private Color gridColor2 = Color.Black;

        /// <summary>
        /// 标尺的主刻度颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        [Category("标尺")]
        [Description("标尺的主刻度颜色")]
        public Color RulerMainScaleColor
        {
            get
            {
                return gridColor2;
            }
            set
            {
                if (gridColor2.Equals(value))
                    return;
                gridColor2 = value;
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                    RedrawFull();
            }
        }

        private Color axisColor2 = Color.Black;

        /// <summary>
        /// 标尺的细刻度颜色
        /// </summary>
        [Category("标尺")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("标尺的细刻度颜色")]
        public Color RulerSubscaleColor
        {
            get
            {
                return axisColor2;
            }
            set
            {
                if (axisColor2.Equals(value))
                    return;
                axisColor2 = value;
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                    RedrawFull();
            }
        }

        private Color textColor = Color.Black;

        /// <summary>
        /// 标尺标注颜色
        /// </summary>
        [Category("标尺")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("标尺标注的颜色")]
        public Color RulerMarkColor
        {
            get
            {
                return textColor;
            }
            set
            {
                if (textColor.Equals(value))
                    return;
                textColor = value;
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                    RedrawFull();
            }
        }

        private Range valueRange;

        /// <summary>
        /// 标尺范围
        /// </summary>
        [Browsable(false)]
        public Range RulerRange
        {
            get
            {
                return valueRange;
            }
            set
            {
                // Min and Max are compared separately; setting an equal range does no
                // recalculation or redraw.
                if (valueRange.Min == value.Min && valueRange.Max == value.Max)
                    return;
                valueRange = value;
                // The integer height divided by the float span gives pixels per hundredth of a
                // unit; for a 400-pixel area and a 0 to 20 range that is 400 / 2000 = 0.2. With
                // Max equal to Min this float division gives infinity rather than throwing.
                DepthScale = ClientArea.Height / ((valueRange.Max - valueRange.Min) * 100.0f);
                // DepthScale is already updated here, so every redraw below sees the new range;
                // the non-SweepHead path repaints the whole control, then the wave, then the depth
                // map.
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                {
                    RefreshWave();
                    InvalidateMap();
                }
                else
                {
                    RedrawFull();
                    RefreshWave();
                    ReDrawDepMap();
                }
            }
        }

        /// <summary>
        /// Starts at 0, which lies outside the 30 to 50 range the setter accepts.
        /// </summary>
        private int rulerHeight;
        /// <summary>
        /// 标尺高度
        /// </summary>
        public int RulerHeight
        {
            get
            {
                return rulerHeight;
            }
            set
            {
                // Out-of-range values are dropped without a redraw; there is no equality check, so
                // setting the current value still repaints the ruler.
                if (value < 30)
                    return;
                if (value > 50)
                    return;
                rulerHeight = value;
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                    RedrawRulerS();
            }
        }

        /// <summary>
        /// Backing value for T_Scale, in pixels per time step; it stays at 0.5 until a value in (0,
        /// 100] is set.
        /// </summary>
        private double SampleStep = 0.5;
        /// <summary>
        /// 比例尺 多少像素一个时间点
        /// </summary>
        [Category("横向比例尺")]
        [DefaultValue(typeof(int), "0.005")]
        [Description("多少像素一毫秒")]
        public double T_Scale
        {
            get
            {
                return SampleStep;
            }
            set
            {
                // An invalid value such as 0 or 150 leaves SampleStep unchanged, but the redraw
                // below still runs.
                if (value > 0 && value <= 100)
                    SampleStep = value;
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                {
                    // The depth map is redrawn before the ruler in the non-SweepHead path.
                    ReDrawDepMap();
                    RedrawRulerS();
                }
            }
        }

        /// <summary>
        /// Changing the layout model stores the value only and triggers no redraw.
        /// </summary>
        private DepthModel depthModel = DepthModel.DoubleModel;

        /// <summary>
        /// 布局模式
        /// </summary>
        public DepthModel Depth_Model
        {
            get
            {
                return depthModel;
            }
            set
            {
                depthModel = value;
            }
        }

        private SamplingEditModel editMode = SamplingEditModel.Nothing;
        /// <summary>
        /// 编辑模式
        /// </summary>
        public SamplingEditModel EditModel
        {
            get
            {
                return editMode;
            }
            set
            {
                // The edit mode is stored before the redraw so the repaint uses the new mode.
                editMode = value;
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                    ReDrawDepMap();
            }
        }

        /// <summary>
        /// Backing delegate for ChartRedrawed, replaced as a whole through Interlocked rather than
        /// under a lock.
        /// </summary>
        private ChartRedrawEventHandler chartRedrawHandler;
        /// <summary>
        /// 图表重绘事件
        /// </summary>
        public event ChartRedrawEventHandler ChartRedrawed
        {
            add
            {
                ChartRedrawEventHandler chartRedrawEventHandler;
                // Delegates are immutable, so Combine builds a new list from the value read here.
                ChartRedrawEventHandler d = chartRedrawHandler;
                do
                {
                    chartRedrawEventHandler = d;
                    // The new list is published only if the field still holds the value it was
                    // built from; if another thread swapped it in between, the loop retries with
                    // the newer value.
                    d = Interlocked.CompareExchange<ChartRedrawEventHandler>(ref chartRedrawHandler, (ChartRedrawEventHandler)Delegate.Combine(chartRedrawEventHandler, value), d);
                }
                while (d != chartRedrawEventHandler);
            }
            remove
            {
                ChartRedrawEventHandler chartRedrawEventHandler;
                ChartRedrawEventHandler d = chartRedrawHandler;
                do
                {
                    chartRedrawEventHandler = d;
                    // The same compare-and-retry loop as add, using Remove so a concurrent add is
                    // not lost.
                    d = Interlocked.CompareExchange<ChartRedrawEventHandler>(ref chartRedrawHandler, (ChartRedrawEventHandler)Delegate.Remove(chartRedrawEventHandler, value), d);
                }
                while (d != chartRedrawEventHandler);
            }
        }
        /// <summary>
        /// 置底图表
        /// </summary>
        public void RefreshMap()
        {
            Graphics graphics = CreateGraphics();
            // While the HDC is held, this Graphics must not be used for drawing; it is released
            // before Dispose.
            IntPtr hdc = graphics.GetHdc();
            // PaintLayers draws straight onto the window's device context, outside the normal
            // Paint cycle.
            PaintLayers(hdc);
            graphics.ReleaseHdc(hdc);
            graphics.Dispose();
        }
        private bool showGrid = false;

        /// <summary>
        /// 是否显示分割线
        /// </summary>
        public bool IsShowLine
        {
            get
            {
                return showGrid;
            }
            set
            {
                // The flag is stored before the redraw so the repaint picks up the new setting.
                showGrid = value;
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                    InvalidateMap();
                else
                    ReDrawDepMap();
            }
        }

        /// <summary>
        /// 是否计算并显示标尺
        /// </summary>
        public bool IsShowScale = false;

        /// <summary>
        /// 图表矩形
        /// </summary>
        public Rectangle RectChart
        {
            // Rectangle is a struct, so callers get a copy and cannot move the chart area through
            // this property.
            get { return ClientArea; }
        }

        /// <summary>
        /// Backing flag for IsShowWave.
        /// </summary>
        private bool ShowBackground = false;

        /// <summary>
        /// 是否显示波形
        /// </summary>
        public bool IsShowWave
        {
            get
            {
                return ShowBackground;
            }
            set
            {
                ShowBackground = value;
                // The wave is refreshed before the branch, so both software types rebuild it
                // before the map or ruler repaints.
                RefreshWave();
                if (HiMaxSys.SoftwareType == HiMaxType.SweepHead)
                {
                    InvalidateMap();
                }
                else
                {
                    ReDrawDepMap();
                    RedrawRulerS();
                }
            }
        }
	}
}
