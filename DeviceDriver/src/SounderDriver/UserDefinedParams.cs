using HCollector.DataSturct;

namespace DeviceDriver.SounderDriver
{
    /// <summary>
    /// Describes how to pick values out of a user-defined sounder frame. Being a struct, copies are
    /// independent and a default instance has null head and end markers and zero for every index
    /// and length. Offsets and lengths are bytes, so each lies between 0 and 255. Fields come in
    /// parallel sets for relative and absolute elevation.
    /// </summary>
    public struct UserDefinedParams
    {
        /// <summary>
        /// 自定义设备名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 自定义设备数据头标识
        /// </summary>
        public byte[] _dataHead;
        /// <summary>
        /// 自定义设备数据尾标识
        /// </summary>
        public byte[] _dataEnd;
        /// <summary>
        /// 自定义设备的数据类型
        /// </summary>
        public SounderInfo.SounderDataType _dataType;
        /// <summary>
        /// 自定义设备的数据单位
        /// </summary>
        public byte _dataUnit;
        /// <summary>
        /// 自定义设备相对高程，所占位数的起始索引
        /// </summary>
        public byte _indexHighError;
        /// <summary>
        /// 自定义设备相对高程，所占数据的起始索引
        /// </summary>
        public byte _indexHighBegin;

        /// <summary>
        /// 自定义设备相对高程，所占数据的长度
        /// </summary>
        public byte _indexHighLenth;
        /// <summary>
        /// 自定义设备相对高程误差
        /// </summary>
        public byte _highError;
        /// <summary>
        /// 自定义设备绝对高程，所占位数的起始索引
        /// </summary>
        public byte _indexLowError;
        /// <summary>
        /// 自定义设备绝对高程，所占数据的起始索引
        /// </summary>
        public byte _indexLowBegin;
        /// <summary>
        /// 自定义设备绝对高程，所占数据的长度
        /// </summary>
        public byte _indexLowLenth;
        /// <summary>
        /// 自定义设备绝对高程误差
        /// </summary>
        public byte _lowError;
    }
}
