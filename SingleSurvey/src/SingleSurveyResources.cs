/*
 * Supplies images from the project resources and fixed Chinese display strings as static read-only
 * properties, and each getter returns the same literal every time. The status window uses the
 * image lookup for its receiver icons, the HStr101 to HStr108 texts for mode labels and the
 * station prefix, and HStr_StatusInfomation for its title.
 */
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using SingleSurvey.Properties;
using HCollector.Controls;

namespace SingleSurvey
{
    public class SingleSurveyResources
    {
        #region Rescoures Methodd
        /// <summary>
        /// Returns null when the name is not in the resource set, so the status icon table gets a
        /// null entry instead of an exception; an object that is not an Image makes the cast throw.
        /// </summary>
        public static Image GetResourceImage(string name)
        {
            object image = Resources.ResourceManager.GetObject(name);
            if (image != null)
                return (Image)image;
            return null;
        }
        #endregion

        #region 状态栏

        public static string HStr1
        {
            get { return "卫星定位系统"; }
        }

        public static string HStr2
        {
            get { return "精细化波束测深系统"; }
        }

        public static string HStr3
        {
            get { return "中海达地理信息系统数字化移动测量系统"; }
        }
        public static string HStr4
        {
            get { return "天气"; }
        }

        /// <summary>
        /// These are the mode labels used by the status window: mode 1 shows HStr102, 2 shows
        /// HStr107, 3 shows HStr103, 4 shows HStr104, 5 shows HStr108, and any other mode shows
        /// HStr101.
        /// </summary>
        public static string HStr102
        {
            get { return "单点"; }
        }

        public static string HStr103
        {
            get { return "RTK"; }
        }

        public static string HStr104
        {
            get { return "浮动RTK"; }
        }

        /// <summary>
        /// The status window appends the station count directly to this text, with no separator.
        /// </summary>
        public static string HStr105
        {
            get { return "请耐心等待，共"; }
        }

        public static string HStr107
        {
            get { return "差分"; }
        }

        public static string HStr108
        {
            get { return "双频RTK"; }
        }

        public static string HStr101
        {
            get { return "无解"; }
        }

        public static string HStr7681
        {
            get { return "接收机"; }
        }

        public static string HStr7682
        {
            get { return "信号\n状态"; }
        }


        public static string HStr5
        {
            get { return "实时状态"; }
        }
        #endregion

        #region frmStatus

        public static string HStr270
        {
            get { return "名称　"; }
        }

        public static string HStr271
        {
            get { return "纬度"; }
        }
        public static string HStr272
        {
            get { return "经度"; }
        }
        public static string HStr273
        {
            get { return "大地高"; }
        }
        public static string HStr274
        {
            get { return "速度"; }
        }
        public static string HStr275
        {
            get { return "基线长"; }
        }
        public static string HStr276
        {
            get { return "天线高"; }
        }
        public static string HStr277
        {
            get { return "艏向"; }
        }
        public static string HStr278
        {
            get { return "艏向偏移"; }
        }
        public static string HStr283
        {
            get { return "时间"; }
        }

        public static string HStr1000
        {
            get { return "参数名称"; }
        }
        public static string HStr1001
        {
            get { return "基准站"; }
        }
        public static string HStr1002
        {
            get { return "运动站"; }
        }

        public static string HStr1003
        {
            get { return "实时状态"; }
        }
        #endregion
        #region 单频测量
        /// <summary>
        /// 磁罗经
        /// </summary>
        public static string HStr060_f
        {
            get { return "磁罗经"; }
        }

        /// <summary>
        /// POS
        /// </summary>
        public static string HStr061_f
        {
            get { return "POS"; }
        }

        /// <summary>
        /// 一端测量
        /// </summary>
        public static string HStr062_f
        {
            get { return "一端测量"; }
        }

        public static string HStr_JCS
        {
            get { return "两端测量"; }
        }

        /// <summary>
        /// 状态信息
        /// </summary>
        public static string HStr_StatusInfomation
        {
            get { return "状态信息"; }
        }
    
        #endregion
    }
}
