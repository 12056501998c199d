/*
 * Draws columns of depth/hardness samples from waveData as single pixels on DeviceContext.
 * DrawWave scrolls the existing picture sideways by |offset| pixels, clears the exposed strip with
 * BackgroundArgb, then draws only the columns that belong in that strip. RefreshWave clears the
 * whole map and redraws every column. In both, each column gives its X either from its index or,
 * in Mapper mode, from the elapsed time in Samples. Its points are coloured by GetPaletteColor, or
 * by Color4Hardness when the colour set is in gradient mode.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Drawing;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using System.Windows.Forms;
using ControlLib;
using WindowsAPI;
namespace DataProcess
{
    public partial class DrawDepth : PictureBox
    {
        public void DrawWave(int offset)
        {
            // GDI raster-operation code for a plain source copy, passed to CopyLayerPixels so the
            // shifted block is copied unchanged.
            const int SRCCOPY = 0x00CC0020;

            if (!ShowBackground)
            {
                return;
            }

            // The field is read once, so every loop below works on the same array even if waveData
            // is reassigned meanwhile.
            WaveData[] newWaveData = waveData;
            if (newWaveData.Length == 0)
            {
                return;
            }

            if (offset > 0)
            {
                FrameDirection = WaveFrameDirection.ToLeft;
            }
            if (offset < 0)
            {
                FrameDirection = WaveFrameDirection.ToRight;
            }
            // With offset 0, FrameWidth becomes 0 and FrameDirection keeps its previous value, so
            // the copy below moves nothing and neither drawing branch runs.
            FrameWidth = Math.Abs(offset);

            RECT rectBackMap = new RECT();
            if (FrameDirection == WaveFrameDirection.ToLeft)
            {
                //向左移动：原图左移，右侧空出的部分重新填充
                rectBackMap.Left = RectLayerWave.Width - FrameWidth;
                rectBackMap.Right = RectLayerWave.Width;
                rectBackMap.Top = 0;
                rectBackMap.Bottom = RectLayerWave.Height;
                // The source starts at x = FrameWidth and the destination at x = 0, so the picture
                // moves left by FrameWidth and its leftmost FrameWidth columns are dropped.
                CopyLayerPixels(DeviceContext, 0, 0, RectLayerWave.Width - FrameWidth, RectLayerWave.Height, DeviceContext, FrameWidth, 0, SRCCOPY);
            }
            else
            {
                //向右移动：原图右移，左侧空出的部分重新填充
                rectBackMap.Left = 0;
                rectBackMap.Right = FrameWidth;
                rectBackMap.Top = 0;
                rectBackMap.Bottom = RectLayerWave.Height;
                // The source starts at x = 0 and the destination at x = FrameWidth, so the picture
                // moves right and its rightmost FrameWidth columns are dropped.
                CopyLayerPixels(DeviceContext, FrameWidth, 0, RectLayerWave.Width - FrameWidth, RectLayerWave.Height, DeviceContext, 0, 0, SRCCOPY);
            }
            // The exposed strip is cleared before drawing, so stale pixels from the copy do not
            // show through where the new columns have no points.
            FillBackMap(DeviceContext, rectBackMap, BackgroundArgb);

            if (offset < 0)//向左偏移 offset<0 这时候新增部分，所以从左往右画
            {
                Point point = new Point();
                point.X = 0;
                // At most FrameWidth columns are drawn, taken from the start of the array. With 80
                // entries and FrameWidth 200, only 80 columns are drawn.
                int count = FrameWidth >= newWaveData.Length ? newWaveData.Length : FrameWidth;

                for (int n = 0; n < count; n++)
                {
                    int lastDepth = 0;
                    // In Mapper mode X comes from time rather than from the column count. For
                    // example, 250 ms after the first sample, with TimeOffset 0 and SampleStep
                    // 0.2, X is 50. Columns past the end of Samples reuse the previous X.
                    if (HiMaxSys.SoftwareType == HiMaxType.Mapper && n < Samples.Length)
                    {
                        TimeSpan span = Samples[n].OriginalData.Time - Samples[0].OriginalData.Time;
                        point.X = (int)((span.TotalMilliseconds + TimeOffset) * SampleStep);
                    }

                    WaveDataElement[] elements = (WaveDataElement[])GetElementList(newWaveData[n]);
                    foreach (WaveDataElement data in elements)
                    {
                        //小于标尺最小值的点不画
                        if (data.Depth <= RulerRange.Min || data.Depth == lastDepth)
                        {
                            continue;
                        }

                        // A zero hardness ends this column. Its remaining elements are not drawn.
                        if (data.Hardness == 0)
                        {
                            break;
                        }

                        Color c = GetPaletteColor(data.Hardness);
                        if (GetColorMode(SounderConfig.ColorSet) == ColorScheme.ColorMode.GradientColor)
                        {
                            c = Color4Hardness(data.Hardness);
                        }

                        // Y is the depth scaled by sound velocity over 1500, plus draft, minus
                        // heave, minus RulerRange.Min times 100, all times DepthScale. For
                        // example, depth 1000 at velocity 1500, draft 50, heave 0 and Min 2 gives
                        // (1000 + 50 − 200) × DepthScale = 850 × DepthScale.
                        point.Y = (int)Math.Round((data.Depth * GetSoundVelocity(newWaveData[n]) / 1500d +
                                                   GetDraft(newWaveData[n]) -
                                                   GetHeave(newWaveData[n]) -
                                                   RulerRange.Min * 100f) * DepthScale);
                        // Remembering the drawn depth lets the filter above skip an element whose
                        // depth equals the one just drawn, so the same pixel is not set twice in a
                        // row.
                        lastDepth = data.Depth;
                        SetPixelV(DeviceContext, point.X, point.Y, ColorTranslator.ToWin32(c));
                    }

                    // Outside Mapper mode each column takes the next pixel to the right.
                    if (HiMaxSys.SoftwareType != HiMaxType.Mapper)
                    {
                        point.X += 1;
                    }
                }
            }
            else if (offset > 0)
            {
                //对于大余的数据进行偏移 例如实际数据量为500 但frame 宽度为200.
                int nWaveStart = newWaveData.Length - FrameWidth;
                // nWaveStart is clamped at 0 because the array can hold fewer entries than
                // FrameWidth.
                if (nWaveStart < 0)
                {
                    nWaveStart = 0;
                }

                Point point = new Point();
                // X starts at the array index of the first drawn column. With 500 entries and
                // FrameWidth 200, entries 300 to 499 are drawn at X 300 to 499.
                point.X = nWaveStart;

                for (int n = nWaveStart; n < newWaveData.Length; n++)
                {
                    int lastDepth = 0;
                    if (HiMaxSys.SoftwareType == HiMaxType.Mapper && n < Samples.Length)
                    {
                        TimeSpan span = Samples[n].OriginalData.Time - Samples[0].OriginalData.Time;
                        point.X = (int)((span.TotalMilliseconds + TimeOffset) * SampleStep);
                    }

                    WaveDataElement[] elements = (WaveDataElement[])GetElementList(newWaveData[n]);
                    foreach (WaveDataElement data in elements)
                    {
                        if (data.Depth <= RulerRange.Min || data.Depth == lastDepth)
                        {
                            continue;
                        }

                        if (data.Hardness == 0)
                        {
                            break;
                        }

                        Color c = GetPaletteColor(data.Hardness);
                        if (GetColorMode(SounderConfig.ColorSet) == ColorScheme.ColorMode.GradientColor)
                        {
                            c = Color4Hardness(data.Hardness);
                        }

                        point.Y = (int)Math.Round((data.Depth * GetSoundVelocity(newWaveData[n]) / 1500d +
                                                   GetDraft(newWaveData[n]) -
                                                   GetHeave(newWaveData[n]) -
                                                   RulerRange.Min * 100f) * DepthScale);
                        lastDepth = data.Depth;
                        SetPixelV(DeviceContext, point.X, point.Y, ColorTranslator.ToWin32(c));
                    }

                    if (HiMaxSys.SoftwareType != HiMaxType.Mapper)
                    {
                        point.X += 1;
                    }
                }
            }
        }

     
        /// <summary>
        /// 画波形（触模剖面波形图加载和回放主方法）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RefreshWave()
        {
            // The whole map is cleared before the ShowBackground check, so the picture is blanked
            // even when the background is hidden.
            FillBackMap(DeviceContext, BackMapBounds, BackgroundArgb);
            WaveData[] newWaveData = waveData;
            if (!ShowBackground)
            {
                return;
            }

            Point point = new Point();
            point.X = 0;
            int n = 0;
            // Every column is drawn from X = 0 in one pass, with the same per-column rules as
            // DrawWave.
            while (n < newWaveData.Length)//之前是来一个点，画一个点，现在是整体画
            {
                int oldMaxWaveDepth = 0;
                if (HiMaxSys.SoftwareType == HiMaxType.Mapper && n < Samples.Length)
                {
                    TimeSpan span = Samples[n].OriginalData.Time - Samples[0].OriginalData.Time;
                    point.X = (int)((span.TotalMilliseconds + TimeOffset) * SampleStep);
                }

                WaveDataElement[] elements = (WaveDataElement[])GetElementList(newWaveData[n]);
                foreach (WaveDataElement data in elements)
                {
                    if (data.Depth <= RulerRange.Min || data.Depth == oldMaxWaveDepth)
                    {
                        continue;
                    }

                    if (data.Hardness == 0)
                    {
                        break;
                    }

                    Color c = GetPaletteColor(data.Hardness);
                    if (GetColorMode(SounderConfig.ColorSet) == ColorScheme.ColorMode.GradientColor)
                    {
                        c = Color4Hardness(data.Hardness);
                    }

                    point.Y = (int)Math.Round((data.Depth * GetSoundVelocity(newWaveData[n]) / 1500d + GetDraft(newWaveData[n]) - GetHeave(newWaveData[n]) - RulerRange.Min * 100f) * DepthScale);
                    oldMaxWaveDepth = data.Depth;
                    SetPixelV(DeviceContext, point.X, point.Y, ColorTranslator.ToWin32(c));
                }

                if (HiMaxSys.SoftwareType != HiMaxType.Mapper)
                {
                    point.X += 1;
                }
                n++;
            }
        }

        ///得到绘画颜色
        private Color GetPaletteColor(int e)
        {
            int n;
            // An empty palette falls back to red, so the index arithmetic below never runs on a
            // zero-length array.
            if (Palette.Length == 0)
            {
                return Color.Red;
            }
            else
            {
                // Hardness is mapped linearly onto the palette over a span of 64. For example,
                // hardness 32 with 16 entries gives floor(0.5 × 16) = 8. Values of 64 or more give
                // the last entry, and negative values give the first.
                n = (int)Math.Floor((double)e / 64 * Palette.Length);
                if (n < 0)
                {
                    return Palette[0];
                }

                if (n < Palette.Length)
                {
                    return Palette[n];
                }

                return Palette[Palette.Length - 1];
            }
        }

        /// <summary>
        /// 根据硬度计算实际在画图过程中的渐变颜色
        /// </summary>   
        private Color Color4Hardness(int hardness)
        {
            // Hardness is scaled over a span of 58 here, not the 64 used by GetPaletteColor.
            double scale = 58d;
            double mradio2;
            int n;
            Color[] staColor;
            Color color1, color2;

            if (Palette.Length == 0)
            {
                return Color.Red;
            }

            // This range test uses Palette. Hardness below 0 or at 58 and above returns a palette
            // end colour, and only values inside that range are blended from the gradient colours.
            n = (int)Math.Floor(hardness / scale * Palette.Length);
            if (n < 0)
            {
                return Palette[0];
            }
            if (n >= Palette.Length)
            {
                return Palette[Palette.Length - 1];
            }

            staColor = (Color[])GetGradientColor(SounderConfig.ColorSet);
            // mradio2 is the fractional position between gradient stops. For example, hardness 20
            // with 5 stops gives 20 / 58 × 4 ≈ 1.379, which falls between stop 1 and stop 2.
            mradio2 = hardness / scale * (staColor.Length - 1);
            double lower = Math.Floor(mradio2);
            double upper = Math.Ceiling(mradio2);
            double lowerWeight = 1d;
            double upperWeight = 0d;
            // When the position lands exactly on a stop, lower equals upper and the weights stay 1
            // and 0. This also avoids dividing by zero. Otherwise, for 1.379, upperWeight is 0.379
            // and lowerWeight is 0.621.
            if (lower != upper)
            {
                upperWeight = Math.Abs(mradio2 - lower) / Math.Abs(upper - lower);
                lowerWeight = Math.Abs(upper - mradio2) / Math.Abs(upper - lower);
            }

            // These clamps keep both indices inside staColor before they are used to index it.
            if (lower >= staColor.Length)
            {
                lower = staColor.Length - 1;
            }
            if (upper >= staColor.Length)
            {
                upper = staColor.Length - 1;
            }

            color1 = staColor[(int)lower];
            color2 = staColor[(int)upper];
            ///为了实现色阶间的过渡效果，进行rgb插值
            int a = (int)(color1.A * lowerWeight + color2.A * upperWeight);
            int r = (int)(color1.R * lowerWeight + color2.R * upperWeight);
            int g = (int)(color1.G * lowerWeight + color2.G * upperWeight);
            int b = (int)(color1.B * lowerWeight + color2.B * upperWeight);
            return Color.FromArgb(a, r, g, b);
        }
    }
}
