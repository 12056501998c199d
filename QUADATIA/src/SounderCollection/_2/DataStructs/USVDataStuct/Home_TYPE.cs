using SounderCollection._2.DataStructs.USVDataStuct;

namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    ///设置回家类型 1直线返航 2原路返航 3规划返航
    /// </summary>
    public enum Home_TYPE
    {
        /// <summary>
        /// Values start at 1, so zero is not a valid homing type.
        /// </summary>
        StraightBack=1,
        HomeBack=2,
        PlanBack=3, 
    }

}
