namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// TCP通讯命令ID
    /// </summary>
    public enum TCP_MESSAGE_ID
    {
        /// <summary>
        /// USV返回ID基础
        /// </summary>
        CMD_USV_BASE = 100,
        /// <summary>
        /// GCS连接服务器
        /// 设置
        /// </summary>
        CMD_GCS_CONNECT = 80,
        /// <summary>
        /// GCS主控计算机断开USV服务器
        /// 设置
        /// </summary>
        CMD_GCS_DISCONNECT = 81,
        /// <summary>
        /// 查询本指挥客户机的连接状态
        /// 连接/断开服务器
        /// 得到
        /// </summary>
        CMD_GCS_CONNECT_STATUS_GET = 82,
        /// <summary>
        /// USV服务器返回连接状态
        /// </summary>
        CMD_USV_CONNECT_STATUS_GET = 182,
        /// <summary>
        /// 查询USV服务器软件的版本号
        /// 得到
        /// </summary>
        CMD_GCS_SERVER_VERSION_GET = 90,
        /// <summary>
        /// USV服务器返回软件版本号
        /// </summary>
        CMD_USV_SERVER_VERSION_GET = 190,
        /// <summary>
        /// 心跳请求
        /// 设置
        /// </summary>
        CMD_GCS_HEART = 1,
        /// <summary>
        /// USV服务器返回心跳
        /// </summary>
        CMD_USV_HEART = 101,
        /// <summary>
        /// 设置当前运行模式
        /// 设置
        /// </summary>
        CMD_GCS_MODE_SET = 2,
        /// <summary>
        /// 查询操纵台当前运行模式
        /// 得到
        /// </summary>
        CMD_GCS_MODE_GET = 3,
        /// <summary>
        /// 操纵台当前的USV服务器返回
        /// 运行模式
        /// 配置成功
        /// </summary>
        CMD_USV_MODE_GET = 103,
        /// <summary>
        /// 设置巡航速度
        /// </summary>
        CMD_GCS_CRUISING_SPEED_SET = 4,
        /// <summary>
        /// 查询巡航速度
        /// 得到
        /// </summary>
        CMD_GCS_CRUISING_SPEED_GET = 5,
        /// <summary>
        /// USV服务器返回当前巡航速度
        /// </summary>
        CMD_USV_CRUISING_SPEED_GET = 105,
        /// <summary>
        /// 设置返航点
        /// </summary>
        CMD_GCS_HOME_SET = 6,
        /// <summary>
        /// 查询返航点
        /// </summary>
        CMD_GCS_HOME_GET = 7,
        /// <summary>
        /// USV服务器返回返航点信息
        /// </summary>
        CMD_USV_HOME_GET = 107,
        /// <summary>
        /// 通知USV复位航迹
        /// </summary>
        CMD_GCS_RESET_TASK_SET = 8,
        /// <summary>
        /// 设置当前航迹点
        /// </summary>
        CMD_GCS_CURRENT_WAYPOINT_SET = 9,
        /// <summary>
        /// 获取当前航迹点
        /// </summary>
        CMD_GCS_CURRENT_WAYPOINT_GET = 10,
        /// <summary>
        /// USV服务器返回当前航迹点信息
        /// </summary>
        CMD_USV_CURRENT_WAYPOINT_GET = 110,
        /// <summary>
        /// 设置航迹点
        /// </summary>
        CMD_GCS_WAYPOINTS_SET = 11,
        /// <summary>
        /// 查询航迹点
        /// </summary>
        CMD_GCS_WAYPOINTS_GET = 12,
        /// <summary>
        /// 返回航迹点
        /// </summary>
        CMD_USV_WAYPOINTS_GET = 112,
        /// <summary>
        /// 获取/回传当前电池电压
        /// </summary>
        CMD_GCS_BATT_VOLT_GET = 13,
        /// <summary>
        /// A reply ID is its request ID plus CMD_USV_BASE, so 13 plus 100 gives 113.
        /// </summary>
        CMD_USV_BATT_VOLT_GET = 113,
        /// <summary>
        /// 设置失效保护参数
        /// 设置
        /// </summary>
        CMD_GCS_SAFEFAIL_SET = 14,
        /// <summary>
        /// 查询该参数
        /// 得到
        /// </summary>
        CMD_GCS_SAFEFAIL_GET = 15,
        /// <summary>
        /// usv服务器返回该参数
        /// 配置成功 
        /// 当前返回
        /// </summary>
        CMD_USV_SAFEFAIL_GET = 115,
        /// <summary>
        /// USV服务器返回的执行结果
        /// </summary>
        CMD_USV_RESULT = 200,
        /// <summary>
        /// The two ranges overlap (the server version reply is 190), so both directions cannot
        /// share one numeric check. CMD_END is one past the result ID of 200.
        /// </summary>
        CMD_END = 201
    }
}
