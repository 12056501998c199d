
namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 声速计算功能
    /// </summary>
    public class SounderVelocity
    {
        /// <summary>
        /// 获取或设置项目中采用的声速
        /// </summary>
        public double Velocity { get; set; }
        /// <summary>
        /// 获取或设置项目中采用的吃水值
        /// </summary>
        public double Draft;
        /// <summary>
        /// 获取或设置两次测深比对时的测量水深
        /// </summary>
        public double ComPareDepth;
        /// <summary>
        /// Backing field for HError. It is also written directly by ComulateSounderError, which
        /// bypasses the [-1, 1] range check in the setter.
        /// </summary>
        double _HError;
        /// <summary>
        /// 获取垂直换能器修正值
        /// </summary>
        public double HError
        {
            get { return _HError; }
            set
            {
                // Values outside [-1, 1] are silently ignored, so the previous correction stays in
                // effect.
                if (value >= -1 && value <= 1)
                {
                    _HError = value;
                }
            }
        }
        double _LError;
        /// <summary>
        /// 获取斜测换能器修正值
        /// </summary>
        public double LError
        {
            get { return _LError; }
            set
            {
                if (value >= -1 && value <= 1)
                {
                    _LError = value;
                }
            }
        }
        /// <summary>
        /// 构造一个新的声速文件。
        /// </summary>
        public SounderVelocity()
        {
            Velocity = 1480;
            Draft = 0;
            HError = 0;
            LError = 0;
            ComPareDepth = 0;
        }

        /// <summary>
        /// 利用温度和盐度计算声速值
        /// </summary>
        /// <param name="Temperature">计算声速采用的水温</param>
        /// <param name="Salinity">计算声速采用的含盐量</param>
        /// <returns></returns>
        public double ComulateSounderV(double Temperature, double Salinity)
        {
            // Empirical formula in m/s, with salinity relative to 35. Example: T=10, S=35 gives
            // 1450 + 42.06 - 3.66 = 1488.4.
            return 1450 + 4.206 * Temperature - 0.0366 * Temperature * Temperature + 1.137 * (Salinity - 35);
        }
        /// <summary>
        /// 利用测深比对的结果来计算测深仪的新的声速值。
        /// </summary>
        /// <param name="realDepth">计算声速采用的实测的水深</param>
        /// <param name="ComPareDepth">计算声速采用的测深仪测得的水深</param>
        public void ComulateVeloctiy(double realDepth, double ComPareDepth)
        {
            // Scales the current velocity by the ratio of true depth to sounder depth after
            // removing draft and HError. Example: 1480 * (10 - 0.5) / (10.1 - 0.5) ≈ 1464.6. If
            // ComPareDepth equals Draft + HError, the divisor is zero and the result is infinite or
            // NaN.
            this.Velocity = this.Velocity * (realDepth - Draft - HError) / (ComPareDepth - Draft - HError);
        }

        /// <summary>
        /// 计算测深仪测量误差
        /// </summary>
        /// <param name="realDepth">实测水深</param>
        /// <param name="ComPareDepth">测深仪测量水深</param>
        /// <param name="ID">变频模式（0 高;1 低)</param>
        public void ComulateSounderError(double realDepth, double ComPareDepth, int ID)
        {
            // ID values other than 0 and 1 leave both corrections unchanged.
            if (ID == 0)
            {
                // Written to the field, so the result is stored even when it falls outside the
                // [-1, 1] range the HError setter enforces.
                _HError = ComPareDepth - realDepth - Draft;
            }
            else if (ID == 1)
            {
                _LError = ComPareDepth - realDepth - Draft;
            }
           
        }

    }
}
