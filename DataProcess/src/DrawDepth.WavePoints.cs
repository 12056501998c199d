/*
 * Builds the tick marks of a depth ruler for a PictureBox-derived control and manages its
 * off-screen GDI background buffer. BuildWavePoints clears marks and refills it with main, half
 * and minor DepthMarker entries. Each entry's Index is a pixel offset within rulerBounds and its
 * Depth is the value at that offset. In auto-scale mode it first calls ComputeTickStep to choose
 * the main spacing (currentValue) and then derives depthScale. The RectLayerWave and
 * BackMapColorWave setters swap the bitmap in bufferKey and the brush in BackgroundArgb, then
 * refill the buffer through the shared DeviceContext.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataProcess
{
    public partial class DrawDepth : PictureBox
    {
        /// <summary>
        /// Walks a growing sequence of candidate values and returns the one nearest target, with
        /// ties going to the lower one. The increment steps through 5, 10, 25 and 50 times a power
        /// of ten as the running total advances. It returns 1 when the total passes range first, or
        /// when the winning candidate is 0.
        /// </summary>
        private int ComputeTickStep(double range, int target)
        {
            if (target == 1 || target == 2)
                return target;

            int step = 0;
            int exponent = -1;
            int pattern = 0;
            int current = 0;
            int previous = 0;
            int phase = 0;
            int count = 0;

            // Trace: totals run 0, 5, 10, 15, 25, 50 and so on, so target 7 lies between 5 and 10,
            // and 14 <= 15 returns 5.
            while (current <= range)
            {
                // The increment only changes when phase is back at 0, which happens on every third
                // pass or whenever the total lands on a multiple of 25.
                if (phase == 0 && count != 0)
                {
                    switch (pattern % 4)
                    {
                        case 0:
                            exponent++;
                            step = (int)(PowerValue(10d, exponent) * 5d);
                            break;
                        case 1:
                            step = (int)(PowerValue(10d, exponent) * 10d);
                            break;
                        case 2:
                            step = (int)(PowerValue(10d, exponent) * 25d);
                            break;
                        case 3:
                            step = (int)(PowerValue(10d, exponent) * 50d);
                            break;
                    }
                    pattern++;
                }

                phase = count % 3;
                current += step;

                if (target >= previous && target <= current)
                {
                    if (target * 2 <= previous + current)
                        return previous > 0 ? previous : 1;
                    return current > 0 ? current : 1;
                }

                previous = current;
                if (current % 25 == 0)
                    phase = 0;
                count++;
            }

            return 1;
        }

        private void BuildWavePoints()
        {
            ClearDepthRecords(marks);
            // Assumes valueRange.Max > valueRange.Min; equal values make pixelsPerUnit infinite.
            double range = valueRange.Max - valueRange.Min;
            double pixelsPerUnit = rulerBounds.Height / range;
            double stepPixels = 0d;
            int subdivisions = 1;

            if (m_AutoRulerScale)
            {
                // Aims for about ten main ticks over the range.
                currentValue = ComputeTickStep(range, (int)RoundValue(range / 10d));
                stepPixels = currentValue * pixelsPerUnit;
                // Picks the finest subdivision whose minor ticks stay at least 5 pixels apart.
                // Example: currentValue 50 at 2 px per unit gives stepPixels 100, so there are 10
                // subdivisions and depthScale is 5.
                if (stepPixels / 10d >= 5d)
                {
                    depthScale = currentValue / 10d;
                    subdivisions = 10;
                }
                else if (stepPixels / 5d >= 5d)
                {
                    depthScale = currentValue / 5d;
                    subdivisions = 5;
                }
                else if (stepPixels / 2d >= 5d)
                {
                    depthScale = currentValue / 2d;
                    subdivisions = 2;
                }
                else
                {
                    depthScale = currentValue;
                    subdivisions = 1;
                }
            }
            else
            {
                stepPixels = currentValue * pixelsPerUnit;
                // In manual mode, currentValue and depthScale come from elsewhere, and
                // subdivisions truncates their ratio.
                subdivisions = (int)(currentValue / depthScale);
            }

            int stepCount = (int)RoundValue(range / currentValue);
            int start = (int)valueRange.Min;
            // Aligns start to a multiple of currentValue. Because C# % truncates toward zero, a
            // negative Min is moved upward, for example -7 becomes -5 with step 5.
            start -= start % currentValue;
            double subPixels = stepPixels / subdivisions;
            bool mainDrawn = false;

            // Runs one step past stepCount so the range end is still covered after aligning start;
            // the method stops early once a position reaches the ruler height.
            for (int step = 0; step <= stepCount + 1; step++)
            {
                int position = (int)RoundValue((start + step * currentValue - valueRange.Min) * pixelsPerUnit);
                if (position >= rulerBounds.Height)
                    return;
                if (position < 0)
                    continue;

                // Subticks before a main mark are only added for the first visible main mark, to
                // fill the gap above it. Later gaps are filled by the previous mark's after-ticks.
                if (!mainDrawn)
                {
                    for (int sub = 1; sub < subdivisions; sub++)
                    {
                        DepthMarker before = default(DepthMarker);
                        // With an even count, the middle subtick is marked Half, such as sub 5 of
                        // 10.
                        before.Marker = (subdivisions % 2 == 0 && sub == subdivisions / 2) ? MarkKind.Half : MarkKind.Minor;
                        if (position > sub * subPixels)
                        {
                            before.Index = position - (int)(sub * subPixels);
                            before.Depth = start + step * currentValue - sub * depthScale;
                            marks.Add(before);
                        }
                    }
                }

                DepthMarker main = default(DepthMarker);
                main.Marker = MarkKind.Main;
                main.Depth = start + step * currentValue;
                main.Index = position;
                marks.Add(main);
                mainDrawn = true;

                for (int sub = 1; sub < subdivisions; sub++)
                {
                    DepthMarker after = default(DepthMarker);
                    after.Marker = (subdivisions % 2 == 0 && sub == subdivisions / 2) ? MarkKind.Half : MarkKind.Minor;
                    if (position + sub * subPixels < rulerBounds.Height)
                    {
                        after.Index = position + (int)(sub * subPixels);
                        after.Depth = start + step * currentValue + sub * depthScale;
                        marks.Add(after);
                    }
                }
            }
        }

        public Rectangle RectLayerWave
        {
            get { return BackMapBounds; }
            set
            {
                // Does nothing until a device context exists.
                if (!IsHandleNotEqual(DeviceContext, IntPtr.Zero))
                    return;

                BackMapBounds = value;
                int bitmap = CreateBitmapFor(DeviceContext, BackMapBounds.Width, BackMapBounds.Height);
                if (bitmap != 0)
                {
                    // Selects the new bitmap before deleting the old one, since GDI does not free
                    // an object still selected into a device context. If creation returns 0, the
                    // old buffer is kept.
                    SelectGdiObject(DeviceContext, bitmap);
                    DeleteGdiObject(bufferKey);
                    bufferKey = bitmap;
                    FillBackMap(DeviceContext, BackMapBounds, BackgroundArgb);
                }
            }
        }

        public Color BackMapColorWave
        {
            get { return backMapColor; }
            set
            {
                backMapColor = value;
                // Frees the previous brush handle before replacing it, then repaints the buffer
                // with the new brush.
                DeleteGdiObject(BackgroundArgb);
                BackgroundArgb = CreateBrush(ToGdiColor(backMapColor));
                FillBackMap(DeviceContext, BackMapBounds, BackgroundArgb);
            }
        }

        public int FrameWidth { get { return frameWidth; } set { frameWidth = value; } }
        public WaveFrameDirection FrameDirection { get { return frameDirection; } set { frameDirection = value; } }
    }
}
