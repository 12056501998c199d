/*
 * Picks one depth from a ping's list of echo edges and appends a summary of that ping to a rolling
 * memory list. SelectDepthEcho first widens the depth window if no echo starts inside it. It then
 * takes the first qualifying echo in the window, or else the echo nearest the reference depth,
 * while splitting echo widths and width-weighted hardness into a found part and a noise part.
 * deviationCount and memoryFull persist across calls, so the widest echo can override the chosen
 * depth after 50 straight disagreeing calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AutoControl = SounderAutoControl.AutoControl;
using QUADATIA.TalsaTec.SounderCollection;

namespace DepthPicking
{
    internal partial class EchoDepthSelector
    {
        /// <summary>
        /// Up values become depths by dividing by this and multiplying by waterSpeed, so Up 3000
        /// gives 3000 / 1500 * 1480 = 2960.
        /// </summary>
        private double referenceSoundSpeed;
        /// <summary>
        /// Echoes narrower than this are never depth candidates, but they still feed the noise and
        /// widest-echo tallies.
        /// </summary>
        private long minEchoWidth;
        /// <summary>
        /// Counts consecutive calls in which the widest echo disagrees with the chosen depth; it
        /// resets to 0 otherwise or after an override.
        /// </summary>
        private int deviationCount;
        /// <summary>
        /// Set once the memory list reaches capacity, and stays set here, so the widest-echo
        /// override only applies after that.
        /// </summary>
        private bool memoryFull;
        private double waterSpeed;

        public EchoDepthSelector()
        {
            this.referenceSoundSpeed = 1500.0;
            this.minEchoWidth = 6L;
            this.waterSpeed = 1480.0;
        }

        /// <summary>
        /// Affects only conversions made by later calls.
        /// </summary>
        public void SetWaterSpeed(double speed)
        {
            this.waterSpeed = speed;
        }

        public AutoControl.DepthValid_Echo SelectDepthEcho(ref AutoControl.AutoDataStruct process, ref AutoControl.MemoryDepth_Struct memoryDepth, Range depthRange, double referenceDepth)
        {
            AutoControl.DepthValid_Echo result = new AutoControl.DepthValid_Echo();
            // An empty list, or a lone entry with EchoNunber <= 0, returns the default result with
            // depth 0.
            int count = GetUpDownCount(process.ListUpDown);
            if (count <= 0)
            {
                return result;
            }
            if (count == 1 && process.ListUpDown[0].EchoNunber <= 0)
            {
                return result;
            }

            int bestPulseIndex = 0;
            int startIndex = 0;
            // An entry at index 0 with EchoNunber -1 is skipped by both scans, and its width is
            // kept as shockWidth.
            if (process.ListUpDown[0].EchoNunber == -1)
            {
                startIndex = 1;
            }
            // Seeded from index 0 even when that entry is skipped; if it stays the widest,
            // maxEchoDepth stays 0 and the override is disabled.
            long maxEchoWidth = process.ListUpDown[0].EchoWidth;
            double maxEchoDepth = 0d;

            // 测深范围内是否有回波
            bool hasEchoInRange = false;
            // Any echo type counts here, not only EchoNunber 1.
            for (int i = startIndex; i < GetUpDownCount(process.ListUpDown); i++)
            {
                if (process.ListUpDown[i].Up >= depthRange.Min && process.ListUpDown[i].Up <= depthRange.Max)
                {
                    hasEchoInRange = true;
                    break;
                }
            }
            if (!hasEchoInRange)
            {
                // The margin is 20% of the half-width, but at least 3: Min 10 and Max 100 give 45
                // * 0.2 = 9, so the window becomes 1 to 109.
                double margin = (depthRange.Max - depthRange.Min) / 2d * 0.2;
                if (margin < 3d)
                {
                    margin = 3d;
                }
                depthRange.Min -= margin;
                depthRange.Max += margin;
            }

            AutoControl.DepthValid_Echo nearestDepth = new AutoControl.DepthValid_Echo();
            // Starts high so that the first candidate closer than 36000 becomes the nearest.
            double nearestDiff = 36000d;
            bool found = false;
            long foundWidth = 0L;
            int foundHardness = 0;
            // A following echo whose Up is within this of lastDown is merged into the found echo.
            long maxJump = 10L;
            bool isWidest = true;
            long noiseWidth = 0L;
            int noiseHardness = 0;
            long shockWidth = 0L;
            long nextUp = 0L;
            long lastDown = 0L;
            if (process.ListUpDown[0].EchoNunber == -1)
            {
                shockWidth = process.ListUpDown[0].EchoWidth;
            }

            for (int i = startIndex; i < GetUpDownCount(process.ListUpDown); i++)
            {
                AutoControl.UpDownEcho_Struct echo = process.ListUpDown[i];
                if (echo.EchoWidth >= this.minEchoWidth && echo.EchoNunber == 1)
                {
                    // The first in-window echo whose hardness plus 10 reaches MeanHardress wins;
                    // later candidates fall through to the nearest-depth branch.
                    if (echo.Up >= depthRange.Min && echo.Up <= depthRange.Max && !found && echo.AverageHardness + 10 >= process.MeanHardress)
                    {
                        result.Depth = LongToDouble(echo.Up) / this.referenceSoundSpeed * this.waterSpeed;
                        // Convert.ToInt32 rounds the valid-range Min to the nearest integer, with
                        // ties going to even.
                        if (result.Depth == 0d || result.Depth < DoubleToInt(GetValidRange(SounderConfig.SounderSet).Min))
                        {
                            result.IsValid = false;
                        }
                        else
                        {
                            result.IsValid = true;
                        }
                        bestPulseIndex = i;
                        found = true;
                        lastDown = echo.Down;
                        foundWidth = echo.EchoWidth;
                        // Stored as hardness times width so it can be divided by total width
                        // later.
                        foundHardness = echo.AverageHardness * (int)echo.EchoWidth;
                    }
                    else
                    {
                        // Here BestDepth is used, not Up.
                        double echoDepth = LongToDouble(echo.BestDepth) / this.referenceSoundSpeed * this.waterSpeed;
                        double diff = AbsDouble(referenceDepth - echoDepth);
                        if (nearestDiff > diff)
                        {
                            nearestDepth.Depth = echoDepth;
                            nearestDepth.IsValid = false;
                            bestPulseIndex = i;
                            nearestDiff = diff;
                            // A nearest echo is valid only when deeper than the valid-range Min
                            // plus 1000.
                            if (echoDepth > DoubleToInt(GetValidRange(SounderConfig.SounderSet).Min + 1000d))
                            {
                                nearestDepth.IsValid = true;
                            }
                        }
                    }
                }

                // Using <= means the last of several equally wide echoes sets maxEchoDepth.
                if (maxEchoWidth <= echo.EchoWidth)
                {
                    maxEchoWidth = echo.EchoWidth;
                    maxEchoDepth = LongToDouble(echo.Up) / this.referenceSoundSpeed * this.waterSpeed;
                }

                // The last echo has no successor, so it is added to neither noise nor found.
                if (i != GetUpDownCount(process.ListUpDown) - 1)
                {
                    nextUp = process.ListUpDown[i + 1].Up;
                    // Before a find, every echo is noise; after it, lastDown 500 and nextUp 505
                    // differ by 5, which is within 10, so the successor joins found.
                    if (!found || AbsLong(lastDown - nextUp) > maxJump)
                    {
                        noiseWidth += echo.EchoWidth;
                        noiseHardness += echo.AverageHardness * (int)echo.EchoWidth;
                    }
                    else
                    {
                        lastDown = echo.Down;
                        foundWidth += process.ListUpDown[i + 1].EchoWidth;
                        foundHardness += process.ListUpDown[i + 1].AverageHardness * (int)process.ListUpDown[i + 1].EchoWidth;
                    }
                }
            }

            // No in-window echo was chosen, so the nearest echo is used instead.
            if (result.Depth == 0d)
            {
                result = nearestDepth;
                if (nearestDepth.Depth == 0d || nearestDepth.Depth < DoubleToInt(GetValidRange(SounderConfig.SounderSet).Min))
                {
                    result.IsValid = false;
                }
            }

            if (maxEchoWidth > foundWidth)
            {
                isWidest = false;
            }

            // Fires only when the widest echo is not the found one and lies more than 50 from the
            // chosen depth.
            if (this.memoryFull && !isWidest && maxEchoDepth != 0d && AbsDouble(maxEchoDepth - result.Depth) > 50d)
            {
                this.deviationCount++;
                if (this.deviationCount >= 50)
                {
                    result.Depth = maxEchoDepth;
                    result.IsValid = true;
                    this.deviationCount = 0;
                }
            }
            else
            {
                this.deviationCount = 0;
            }

            // 记忆深度已满时移除最早的记录
            if (GetMemoryDepthCount(memoryDepth.ListMemoryDepth) >= memoryDepth.ListMaxCount)
            {
                // The oldest entry is removed before the add below, keeping the count at
                // ListMaxCount.
                RemoveMemoryDepthAt(memoryDepth.ListMemoryDepth, 0);
                this.memoryFull = true;
            }

            if (foundWidth != 0L)
            {
                // Gives a width-weighted mean: widths 4 and 6 with hardness 20 and 30 give (80 +
                // 180) / 10 = 26.
                foundHardness /= (int)foundWidth;
            }
            else
            {
                foundHardness = 0;
            }

            if (noiseWidth != 0L)
            {
                noiseHardness /= (int)noiseWidth;
            }
            else
            {
                noiseHardness = 0;
            }

            AutoControl.SinglePing_Struct item = new AutoControl.SinglePing_Struct();
            item.Depth = result;
            item.EchoWidth.Value = foundWidth;
            item.EchoWidth.IsValid = isWidest;
            item.EchoHardness = foundHardness;
            item.NoiseWidth = noiseWidth;
            item.NoiseHardness = noiseHardness;
            item.ShockWidth = shockWidth;
            memoryDepth.ListMemoryDepth.Add(item);

            // process is passed by ref, so the caller sees this index.
            process.BestPulseIndex = bestPulseIndex;
            return result;
        }

        /// <summary>
        /// These helpers cast their object argument, so any other type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetUpDownCount(object m)
        {
            return ((List<AutoControl.UpDownEcho_Struct>)m).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double LongToDouble(long m)
        {
            return Convert.ToDouble(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Range GetValidRange(object m)
        {
            return ((SounderParam)m).ValidRange;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DoubleToInt(double m)
        {
            return Convert.ToInt32(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double AbsDouble(double m)
        {
            return Math.Abs(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long AbsLong(long m)
        {
            return Math.Abs(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMemoryDepthCount(object m)
        {
            return ((List<AutoControl.SinglePing_Struct>)m).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMemoryDepthAt(object m, int o)
        {
            ((List<AutoControl.SinglePing_Struct>)m).RemoveAt(o);
        }
    }
}
