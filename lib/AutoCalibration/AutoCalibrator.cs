using System;
using SounderAutoControl.AutoControl;

namespace AutoCalibration
{
    /// <summary>
    /// Automatic power and gain of the single-frequency sounder (AutoMain): after each ping it looks at
    /// the bottom echo that was picked (the newest entry of the depth memory) and at the ping's noise, and
    /// steps the gain, then the power, towards an echo that is neither weak nor saturated. Hardness is the
    /// echo data's 0..63 scale; gain stays within 1..63 and power within 1..15, the ranges the auto
    /// control settings accept.
    /// </summary>
    public class AutoCalibrator
    {
        private const int MinGain = 1;
        private const int MaxGain = 63;
        private const int MinPower = 1;
        private const int MaxPower = 15;
        // Echo hardness below LowHardness is weak, at or above HighHardness saturated.
        private const int LowHardness = 24;
        private const int HighHardness = 56;
        // More noise runs than this in one ping means the receiver is driven too hard.
        private const int NoiseLimit = 5;

        private AutoDataStruct autoData;
        private MemoryDepth_Struct memoryDepth;

        /// <summary>
        /// The current ping's echo analysis.
        /// </summary>
        public void ApplyAutoData(AutoDataStruct data)
        {
            autoData = data;
        }

        /// <summary>
        /// The depth memory; its newest entry is the current ping's pick.
        /// </summary>
        public void SetMemoryDepth(MemoryDepth_Struct memory)
        {
            memoryDepth = memory;
        }

        /// <summary>
        /// Steps gain and power (each only when its auto flag is set) by one place: down when the echo is
        /// saturated or the ping noisy, up when the echo is weak or no valid bottom was found. Gain moves
        /// first and power only once gain is at its limit. The special firmware versions step the gain by 2.
        /// </summary>
        public void Calibrate(bool isSpecialVersion, bool isAutoPower, bool isAutoGain, ref int power, ref int gain)
        {
            int level = EchoLevel();
            int step = isSpecialVersion ? 2 : 1;
            if (level > 0)
            {
                if (isAutoGain && gain > MinGain)
                {
                    gain = Math.Max(MinGain, gain - step);
                }
                else if (isAutoPower && power > MinPower)
                {
                    power--;
                }
            }
            else if (level < 0)
            {
                if (isAutoGain && gain < MaxGain)
                {
                    gain = Math.Min(MaxGain, gain + step);
                }
                else if (isAutoPower && power < MaxPower)
                {
                    power++;
                }
            }
        }

        /// <summary>
        /// -1 for a weak or missing bottom echo, 1 for a saturated echo or a noisy ping, 0 otherwise.
        /// </summary>
        private int EchoLevel()
        {
            if (memoryDepth == null || memoryDepth.ListMemoryDepth.Count == 0)
            {
                return -1;
            }
            SinglePing_Struct ping = memoryDepth.ListMemoryDepth[memoryDepth.ListMemoryDepth.Count - 1];
            if (ping.EchoHardness >= HighHardness || (autoData != null && autoData.NoiseCount > NoiseLimit))
            {
                return 1;
            }
            if (!ping.Depth.IsValid || ping.EchoHardness < LowHardness)
            {
                return -1;
            }
            return 0;
        }
    }
}
