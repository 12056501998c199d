namespace ResultView.FunctionClass
{
    /// <summary>
    /// The extent of one coordinate or value of a point set: its least and greatest value. A value type;
    /// the default (and Reset) is 0 to 0.
    /// </summary>
    public struct Range
    {
        private double min;
        private double max;

        public Range(double min, double max)
        {
            this.min = min;
            this.max = max;
        }

        public double Min
        {
            get { return min; }
            set { min = value; }
        }

        public double Max
        {
            get { return max; }
            set { max = value; }
        }

        public void Reset()
        {
            min = 0d;
            max = 0d;
        }
    }
}
