using System.Drawing;

namespace SingleSurvey.DataStruct
{
    /// <summary>
    /// 导航信息
    /// </summary>
    public struct NaviInfo
    {
        /// <summary>
        /// 船位的坐标
        /// </summary>
        public Point shipPostion;
        /// <summary>
        /// 导航位置的坐标
        /// </summary>
        public Point naviPostion;
        /// <summary>
        /// 方位角
        /// </summary>
        public double angle;
        /// <summary>
        /// 剩余的航行时间
        /// </summary>
        public int time;
        /// <summary>
        /// 剩余的航程
        /// </summary>
        public double distance;
        /// <summary>
        /// 转弯半径
        /// </summary>
        public double screenR;
        /// <summary>
        /// 转向点的名字
        /// </summary>
        public string naviName;
    }
}
