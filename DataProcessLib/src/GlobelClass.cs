/*
 * Declares two value types whose string fields are marshalled by value as fixed-length character
 * buffers, giving each struct a fixed size when passed to or from unmanaged memory.
 */
using System.Runtime.InteropServices;

namespace DataProcessLib
{
    #region Surveypoint Struct
    public struct SurveyPointStrut
    {
        // 定义点名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public string pointName;
        // 定义日期
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public string Date;
        // 定义时间
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public string Time;
        // 定义纬度
        public double B;
        // 定义经度
        public double L;
        // 定义水深
        public double depth;
        // 定义水位
        public double surface;
        // 定义误差等级
        public int error;
    }

    public struct WaterDepth
    {
        public int N;

        /// <summary>
        /// The buffer holds 12 characters including the terminator, so longer strings are cut when
        /// marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string date;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string time;

        public double B;
        public double L;
        public double H;
        public double S;
    }
    #endregion

}
