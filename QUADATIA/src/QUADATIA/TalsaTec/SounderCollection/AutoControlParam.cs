/*
 * Holds gain, power and threshold settings, each with a flag for automatic control. Each setter
 * replaces an out-of-range value with that setting's default instead of clamping it to the nearest
 * bound.
 */
namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class AutoControlParam
    {
        private int gain;

        public int Gain
        {
            get
            {
                return this.gain;
            }
            set
            {
                // Gain must be 1 to 63. Anything else, such as 0 or 64, resets gain to the default
                // 25.
                if ((value < 1) || (value > 0x3f))
                {
                    this.gain = 0x19;
                    return;
                }
                this.gain = value;
            }
        }

        public bool IsAutoGain;
        public bool IsAutoPower;
        public bool IsAutoThreshold;
        private int power;

        public int Power
        {
            get
            {
                return this.power;
            }
            set
            {
                // Power must be 1 to 15. A value such as 16 stores the default 5.
                if ((value >= 1) && (value <= 0x0f))
                {
                    this.power = value;
                }
                else
                {
                    this.power = 5;
                }
            }
        }

        private int threshold;

        public int Threshold
        {
            get
            {
                return this.threshold;
            }
            set
            {
                // Threshold must be 1 to 10. A value of 0 or 11 stores the default 7.
                if ((value >= 1) && (value <= 10))
                {
                    this.threshold = value;
                }
                else
                {
                    this.threshold = 7;
                }
            }
        }
        public AutoControlParam()
        {
            this.IsAutoGain = true;
            this.IsAutoPower = true;
            this.IsAutoThreshold = true;
            // These are the same defaults each setter falls back to on bad input.
            this.gain = 0x19;
            this.power = 5;
            this.threshold = 7;
        }
    }
}
