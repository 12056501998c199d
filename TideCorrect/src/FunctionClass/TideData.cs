/*
 * Holds one tide observation as two public, changeable fields: a timestamp and a height. TideFile
 * keeps an array of these and writes each one as a date, time and height line.
 */
using System;
using System.Runtime.CompilerServices;

namespace TideCorrect.FunctionClass 
{
    public class TideData 
    {
        //潮位时间
        public DateTime TideDataTime;
        //潮位高
        public double Tide;
        // 无返回值，用于创建新实例
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TideData()
        {
            TideDataTime = default(DateTime);
            Tide = 0.0;
        }

        // 这里是新增的构造函数，用于给属性赋值
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TideData(DateTime dateTime, double tide)
        {
            TideDataTime = dateTime;
            Tide = tide;
        }
    }
}
