namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台工作模式
    /// </summary>
    public enum MODE_TYPE
    {
        RemoteControl = 1,//遥控模式
        Auto = 2,//自主模式
        Cruise = 3,//巡航模式
        Pause = 4,//暂停模式
        /// <summary>
        /// Homing modes are the homing types plus 10, so StraightBack goes from 1 to 11.
        /// </summary>
        StraightBack = 11,//直线返航 
        HomeBack = 12,//原路返航
        PlanBack = 13,// 规划返航
    }
}
