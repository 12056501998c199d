namespace DataCorrect.DelayCorrect
{
    /// <summary>
    /// Pairs a candidate delay with its correlation score, one entry per delay tried.
    /// </summary>
    public struct AutoCorrelationStruct
    {
        /// <summary>
        /// 延遲
        /// </summary>
        public double Delay;
        /// <summary>
        /// 相關性
        /// </summary>
        public double Correlation;
    }
}
