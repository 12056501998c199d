using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    public static partial class HiMaxSys
    {
        /// <summary>
        /// 加密狗: the licence check the parts call.
        /// </summary>
        public static readonly DogControl CurrentDog = new DogControl();
    }
}
