/*
 * Renders a depth chart control from three off-screen GDI layers: a chart area, a vertical depth
 * ruler on the right and a horizontal scale band along the top. The constructor creates a memory
 * DC for each layer with a 1x1 bitmap. On every client size change the layout handler swaps in
 * bitmaps sized to the new regions and redraws them. GetData and the WaveColorList setter update
 * the stored data or palette; the one-array ProcessData overload and a valid palette also redraw
 * at once. Painting copies the layers to the screen, and disposal restores and deletes the GDI
 * objects; the HiMaxType.MB mode and the other mode use different draw routines throughout.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
    public partial class DrawDepth : PictureBox
    {
        #region 浅水实时重画函数


        /// <summary>
        /// Copies each prepared layer onto the target DC at its own region and skips any layer
        /// whose DC is zero. The scale band is copied only while IsShowScale is set.
        /// </summary>
        private void PaintLayers(IntPtr hdc)
        {
            if (IsHandleNotEqual(chartDc, IntPtr.Zero))
            {
                CopyLayerPixels(hdc, ClientArea.Left, ClientArea.Top, ClientArea.Width, ClientArea.Height, chartDc, 0, 0, WindowsAPI.GDI.SRCCOPY);
            }
            if (IsHandleNotEqual(rulerDc, IntPtr.Zero))
            {
                CopyLayerPixels(hdc, rulerBounds.Left, rulerBounds.Top, rulerBounds.Width, rulerBounds.Height, rulerDc, 0, 0, WindowsAPI.GDI.SRCCOPY);
            }
            if (IsShowScale && IsHandleNotEqual(scaleDc, IntPtr.Zero))
            {
                CopyLayerPixels(hdc, rulerRect.Left, rulerRect.Top, rulerRect.Width, rulerRect.Height, scaleDc, 0, 0, WindowsAPI.GDI.SRCCOPY);
            }
        }
        #endregion


        #region 系统测深
        /// <summary>
        /// 系统测深的波色显示集合
        /// </summary>
        public Color[] WaveColorList
        {
            get { return Palette; }
            set
            {
                // A null or empty array falls back to a single red entry, so later colour lookups
                // always find at least one colour; that fallback path does not redraw.
                if (value != null && value.Length >= 1)
                {
                    Palette = value;
                    ReDrawDepMap();
                }
                else
                {
                    Palette = new Color[1] { GetRedColor() };
                }
            }
        }
        /// <summary>
        /// 动态获取数据
        /// </summary>
        /// <param name="surveydata">数据集合</param>
        /// <param name="data_index">数据索引</param>
        public void GetData(ProcessData[] surveydata, int data_index)
        {
            Samples = surveydata;
            dataIndex = data_index;
            // In MB mode the map is only invalidated and repainted later; otherwise the chart and
            // the scale ruler are redrawn at once from the new samples.
            if (HiMaxSys.SoftwareType == HiMaxType.MB)
            {
                InvalidateMap();
            }
            else
            {
                ReDrawDepMap();
                RedrawRulerS();
            }
        }
        /// <summary>
        /// 动态获取数据
        /// </summary>
        /// <param name="waveData">波形数据集合</param>
        /// <param name="data_index">数据索引</param>
        public void GetData(WaveData[] waveData, int data_index)
        {
            // Stores the array and index only; nothing is redrawn until another call or a paint
            // does it.
            this.waveData = waveData;

            dataIndex = data_index;
        }
        /// <summary>
        /// 动态获取数据
        /// </summary>
        public void GetData(ProcessData[] surveydata, WaveData[] waveDate, int data_index)
        {
            //设置水深数据参数
            Samples = surveydata;
            //设置波形数据参数
            waveData = waveDate;
            //设置数据截取索引
            dataIndex = data_index;
        }
        public int Offset { get { return TimeOffset; } set { TimeOffset = value; } }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DrawDepth()
        {
            // The paint handler is attached before InitializeComponent, so it is already
            // registered when the designer setup runs.
            AddPaintHandler(this, new PaintEventHandler(PaintDepthMap));
            InitializeComponent();
            SetControlBackColor(this, GetWhiteColor());
            FlushTrace();
            // Double buffering with AllPaintingInWmPaint keeps the layer copies from flickering,
            // and ResizeRedraw repaints the whole control after a size change.
            SetStyle(ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw, true);

            depthPoints = new List<DepthPoint>();
            Samples = new ProcessData[0];
            // The Disposed event runs HandleResize, which releases the layer DCs and bitmaps
            // created below.
            AddDisposedHandler(this, new EventHandler(HandleResize));

            // A temporary Graphics provides a screen DC only so compatible memory DCs and bitmaps
            // can be made; the DC is released and the Graphics disposed at the end of setup.
            object graphics = CreateControlGraphics(this);
            IntPtr hdc = GetGraphicsHdc(graphics);
            initialized = true;
            rulerWidth = 40;
            statusText = "m";
            backColor2 = GetWhiteColor();
            gridColor2 = GetBlackColor();
            axisColor2 = GetBlackColor();
            textColor = GetBlackColor();

            // Default value range is 0 to 30. LayoutComponents recalculates DepthScale from this
            // range and the chart height.
            valueRange.Min = 0;
            valueRange.Max = 30;
            currentValue = 1;
            depthScale = 0.5;

            // Each layer starts with a 1x1 bitmap; LayoutComponents replaces it once the real
            // client size is known. The previously selected object is kept so disposal can select
            // it back before the DC is deleted.
            rulerBounds = new Rectangle(0, 0, 1, 1);
            rulerDc = CreateCompatibleDc(hdc);
            rulerBitmap = CreateBitmapFor(hdc, rulerBounds.Width, rulerBounds.Height);
            oldRulerObject = SelectGdiObject(rulerDc, rulerBitmap);
            marks = new List<DepthMarker>();

            IsShowScale = true;
            rulerHeight = 30;
            rulerRect = new Rectangle(0, 0, 1, 1);
            scaleDc = CreateCompatibleDc(hdc);
            scaleBitmap = CreateBitmapFor(hdc, rulerRect.Width, rulerRect.Height);
            oldScaleObject = SelectGdiObject(scaleDc, scaleBitmap);
            depthSegments = new List<DepthMarker>();

            backColor = GetWhiteColor();
            axisColor = GetGreenColor();
            gridLineColor = GetChocolateColor();
            markerColor = GetGrayColor();
            gridColor = GetRedColor();
            baseColor = GetBlueColor();
            selectionColor = GetRedColor();

            lowDepthColor = GetBlackColor();
            highColor = GetHotPinkColor();
            ClientArea = new Rectangle(0, 0, 1, 1);

            chartDc = CreateCompatibleDc(hdc);
            chartBitmap = CreateBitmapFor(hdc, ClientArea.Width, ClientArea.Height);
            oldChartObject = SelectGdiObject(chartDc, chartBitmap);

            IsShowLine = false;

            // The default palette has 12 colours; WaveColorList can replace it.
            Palette = new Color[12];
            Palette[0] = GetLightGrayColor();
            Palette[1] = GetGrayColor();
            Palette[2] = GetLightGreenColor();
            Palette[3] = GetGreenColor();
            Palette[4] = GetBlueColor();
            Palette[5] = GetOrangeColor();
            Palette[6] = GetPinkColor();
            Palette[7] = GetPurpleColor();
            Palette[8] = GetYellowColor();
            Palette[9] = GetPaleGreenColor();
            Palette[10] = GetBrownColor();
            Palette[11] = GetRedColor();

            backMapColor = GetWhiteColor();
            // The back map buffer is a fixed 400x400 bitmap. Its previous object is not stored,
            // unlike the three layer DCs.
            BackMapBounds = new Rectangle(0, 0, 400, 400);
            DeviceContext = CreateCompatibleDc(hdc);
            bufferKey = CreateBitmapFor(hdc, BackMapBounds.Width, BackMapBounds.Height);
            SelectGdiObject(DeviceContext, bufferKey);
            ReleaseGraphicsHdc(graphics, hdc);
            DisposeGraphics(graphics);
            AddClientSizeChangedHandler(this, new EventHandler(LayoutComponents));


            waveData = new WaveData[0];


            SetControlCursor(this, GetCrossCursor());
            frameWidth = 1;
            SampleStep = 0.0005;


        }

        #endregion

        #region 绘图函数


        private void PaintDepthMap(object sender, PaintEventArgs e)
        {
            // The DC comes from the paint event's Graphics and must be released before the handler
            // returns.
            IntPtr hdc = GetGraphicsHdc(GetPaintGraphics(e));
            if (HiMaxSys.SoftwareType == HiMaxType.MB)
            {
                PaintLayers(hdc);
            }
            else
            {
                DrawScaleBitmap(hdc);
                DrawMapBitmap(hdc);
                DrawLayerBitmap(hdc);
            }
            ReleaseGraphicsHdc(GetPaintGraphics(e), hdc);
        }

        private void HandleResize(object sender, EventArgs e)
        {
            if (HiMaxSys.SoftwareType == HiMaxType.MB)
            {
                // In MB mode each handle is checked and zeroed after deletion, so a second pass
                // deletes nothing twice. The other mode deletes all three layers without checks.
                if (IsHandleNotEqual(rulerDc, IntPtr.Zero))
                {
                    // The original object is selected back first so the layer bitmap is no longer
                    // held by the DC when both are deleted.
                    SelectGdiObject(rulerDc, oldRulerObject);
                    DeleteDcHandle(rulerDc);
                    rulerDc = IntPtr.Zero;
                    DeleteGdiObject(rulerBitmap);
                }
                if (IsHandleNotEqual(scaleDc, IntPtr.Zero))
                {
                    SelectGdiObject(scaleDc, oldScaleObject);
                    DeleteDcHandle(scaleDc);
                    DeleteGdiObject(scaleBitmap);
                    scaleDc = IntPtr.Zero;
                }
                if (IsHandleNotEqual(chartDc, IntPtr.Zero))
                {
                    SelectGdiObject(chartDc, oldChartObject);
                    DeleteDcHandle(chartDc);
                    DeleteGdiObject(chartBitmap);
                    chartDc = IntPtr.Zero;
                }
            }
            else
            {
                SelectGdiObject(rulerDc, oldRulerObject);
                DeleteDcHandle(rulerDc);
                DeleteGdiObject(rulerBitmap);
                SelectGdiObject(scaleDc, oldScaleObject);
                DeleteDcHandle(scaleDc);
                DeleteGdiObject(scaleBitmap);
                SelectGdiObject(chartDc, oldChartObject);
                DeleteDcHandle(chartDc);
                DeleteGdiObject(chartBitmap);
            }
        }

        private void LayoutComponents(object sender, EventArgs e)
        {
            Rectangle client = GetClientRect(this);
            object graphics = CreateControlGraphics(this);
            IntPtr hdc = GetGraphicsHdc(graphics);

            //深度尺区域
            rulerBounds.Y = client.Top + rulerHeight;
            rulerBounds.X = client.Right - rulerWidth;
            rulerBounds.Width = rulerWidth;
            rulerBounds.Height = client.Bottom - client.Top - rulerHeight;
            if (rulerBounds.Height < 0)
            {
                rulerBounds.Height = 0;
            }
            int bitmap = CreateBitmapFor(hdc, rulerBounds.Width, rulerBounds.Height);
            // A zero handle means bitmap creation failed; the old bitmap then stays selected and
            // in use.
            if (bitmap != 0)
            {
                SelectGdiObject(rulerDc, bitmap);
                if (HiMaxSys.SoftwareType == HiMaxType.MB)
                {
                    DrawRuler(rulerDc);
                }
                else
                {
                    RedrawFull();
                }
                // The old bitmap is deleted only after the new one has replaced it in the DC.
                DeleteGdiObject(rulerBitmap);
                rulerBitmap = bitmap;
            }

            //波形区域
            ClientArea.Y = rulerBounds.Top;
            ClientArea.X = client.Left;
            // The chart fills the area left of the ruler and below the top band. In the 600x400
            // example it is (0, 30, 560, 370).
            ClientArea.Width = client.Right - rulerWidth;
            ClientArea.Height = client.Bottom - client.Top - rulerHeight;
            // DepthScale is chart pixels per hundredth of the value range. For the default range
            // of 0 to 30 and a height of 370, it is 370 / 3000 ≈ 0.123.
            DepthScale = ClientArea.Height / ((valueRange.Max - valueRange.Min) * 100f);
            bitmap = CreateBitmapFor(hdc, ClientArea.Width, ClientArea.Height);
            if (bitmap != 0)
            {
                SelectGdiObject(chartDc, bitmap);
                if (HiMaxSys.SoftwareType == HiMaxType.MB)
                {
                    PaintContent(chartDc);
                }
                else
                {
                    ReDrawDepMap();
                }
                DeleteGdiObject(chartBitmap);
                chartBitmap = bitmap;
            }

            //刻度尺区域
            rulerRect.Y = client.Top;
            rulerRect.X = client.Left;
            rulerRect.Width = client.Right - rulerWidth;
            rulerRect.Height = rulerHeight;
            if (IsShowScale)
            {
                bitmap = CreateBitmapFor(hdc, rulerRect.Width, rulerRect.Height);
                if (bitmap != 0)
                {
                    SelectGdiObject(scaleDc, bitmap);
                    if (HiMaxSys.SoftwareType == HiMaxType.MB)
                    {
                        DrawLabelMarks(scaleDc);
                    }
                    else
                    {
                        RedrawRulerS();
                    }
                    DeleteGdiObject(scaleBitmap);
                    scaleBitmap = bitmap;
                }
            }
            ReleaseGraphicsHdc(graphics, hdc);
            DisposeGraphics(graphics);

            // Rectangle is a struct, so RectLayerWave gets a copy of the chart bounds as they are
            // at this point.
            RectLayerWave = ClientArea;
        }

        private void DrawLayerBitmap(IntPtr hdc)
        {
            // Copies only the chart layer, skipping it while the chart DC is zero.
            if (IsHandleNotEqual(chartDc, IntPtr.Zero))
            {
                CopyLayerPixels(hdc, ClientArea.Left, ClientArea.Top, ClientArea.Width, ClientArea.Height, chartDc, 0, 0, WindowsAPI.GDI.SRCCOPY);
            }
        }

        /// <summary>
        /// Redraws the chart outside a paint event by taking a temporary DC from a new Graphics on
        /// the control. The DC is released before that Graphics is disposed.
        /// </summary>
        public void ReDrawDepMap()
        {
            object graphics = CreateControlGraphics(this);
            IntPtr hdc = GetGraphicsHdc(graphics);
            RepaintDepthLayer(hdc);
            ReleaseGraphicsHdc(graphics, hdc);
            DisposeGraphics(graphics);
        }

        private void RepaintDepthLayer(IntPtr hdc)
        {
            // The result points are refreshed before the chart DC is redrawn, so the layer shows
            // the latest samples. The refreshed layer is then copied straight to the screen DC.
            UpdateResultPoint();
            PaintContent(chartDc);
            DrawLayerBitmap(hdc);
        }


        #endregion
    }
}
