/*
 * Serializable settings record for sampling: the chosen mode, the interval between samples and
 * whether sampling is switched on.
 */
using HCollector.FunctionClass;
using System;
using System.Diagnostics.Contracts;

namespace DataProcess
{
    /// <summary>
    /// 采样设置
    /// </summary>
    [Serializable]
    public class SamplingSet
    {
        /// <summary>
        /// 设置开启采样的模式
        /// </summary>
        public SamplingModel Model;
        /// <summary>
        /// 采样的时间间隔
        /// </summary>
        public double SamplingInservel;
        /// <summary>
        /// 是否采样
        /// </summary>
        public bool IsSampling;
        /// <summary>
        /// Defaults are SetTime mode, an interval of 20 and sampling off.
        /// </summary>
        public SamplingSet()
        {
            Model = SamplingModel.SetTime;
            SamplingInservel = 20;
            IsSampling = false;
        }
    }
}
