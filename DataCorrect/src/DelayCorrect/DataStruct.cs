/*
 * Declares an empty class whose parameterless constructor does nothing.
 */
using SCollector;

namespace DataCorrect.DelayCorrect
{
    /// <summary>
    /// 存储原始测深数据结构体
    /// </summary>
    public class DataStruct
    {
        public DataStruct()
        {
        }
    }
}
