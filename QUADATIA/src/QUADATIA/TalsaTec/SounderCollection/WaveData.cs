/*
 * Holds one received waveform record for playback: the raw sample bytes and their type, the beam
 * elements, the depth output and the settings in force when it was received. Most settings are
 * stored raw by their setters and corrected in their getters, which usually write the corrected
 * value back into the field, so a bad value is fixed the first time it is read. The upper caps on
 * power and gain depend on the global HiMaxSys.SoftwareType, so the same record can read
 * differently in another software mode.
 */
using HCollector.DataSturct;
using System;
using System.Linq;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 回放需要的基本波形数据
    /// </summary>
    public class WaveData
    {
        /// <summary>
        /// 波形的接收时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 原始数据,除了高分辨率之外都是8bit数据
        /// </summary>
        public byte[] SourceData
        {
            // When nothing is set, a new empty array is returned on each read, so filling that
            // array changes nothing stored.
            get { return sourceData ?? new byte[0]; }
            set { sourceData = value; }
        }
        private byte[] sourceData;

        /// <summary>
        /// 波形数据类型,高和低为原始高/低信噪比,高分辨率不带信噪比信息
        /// </summary>
        public WaveDataType DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        private WaveDataType dataType = WaveDataType.High;

        /// <summary>
        /// 发射波束指向角度
        /// </summary>
        public WaveDataElement[] ElementList
        {
            // Same null guard as SourceData: callers can loop over the result without a null
            // check.
            get { return elementList ?? new WaveDataElement[0]; }
            set { elementList = value; }
        }
        private WaveDataElement[] elementList = new WaveDataElement[0];

        /// <summary>
        /// 测深输出值
        /// </summary>
        public int DepthOutput { get; set; }

        /// <summary>
        /// 测深输出,是否有效
        /// </summary>
        public bool DepthValid { get; set; }

        /// <summary>
        /// 波形的显示范围
        /// </summary>
        public Range RulerRange
        {
            get
            {
                // Repairs an empty or inverted range by widening it to 1000 above Min, written
                // back to the field; e.g. Min 500, Max 200 reads as Max 1500.
                if (rulerRange.Max <= rulerRange.Min)
                {
                    rulerRange.Max = rulerRange.Min + 1000;
                }
                return rulerRange;
            }
            set { rulerRange = value; }
        }
        private Range rulerRange;

        /// <summary>
        /// 波形的回波幅度的显示范围
        /// </summary>
        public int Threshold
        {
            get
            {
                // Clamps to 1..10 and stores the result; the field starts at 0, so an unset
                // threshold reads as 1, and 12 reads as 10.
                if (threshold < 1)
                {
                    threshold = 1;
                }
                else if (threshold > 10)
                {
                    threshold = 10;
                }
                return threshold;
            }
            set { threshold = value; }
        }
        /// <summary>
        /// 波形的回波幅度的显示范围
        /// </summary>
        private int threshold;
        /// <summary>
        /// 功率
        /// </summary>
        public int Power
        {
            get
            {
                // Values below 1 become 1 in every mode.
                if (power < 1)
                {
                    power = 1;
                }
                else if (power > 15)
                {
                    // The cap of 15 applies only in Sounder mode; in other modes a power of, say,
                    // 20 is returned unchanged.
                    if (HiMaxSys.SoftwareType == HiMaxType.Sounder)
                    {
                        power = 15;
                    }
                }
                return power;
            }
            set { power = value; }
        }
        private int power = 1;
        /// <summary>
        /// 增益
        /// </summary>
        public int Gain
        {
            get
            {
                // Negative gain reads as 0; the cap of 63 applies only in Sounder mode, so a value
                // of 70 survives in other modes.
                if (gain < 0)
                {
                    gain = 0;
                }
                else if (gain > 63)
                {
                    if (HiMaxSys.SoftwareType == HiMaxType.Sounder)
                    {
                        gain = 63;
                    }
                }
                return gain;
            }
            set { gain = value; }
        }
        private int gain = 33;
        /// <summary>
        /// 浪涌
        /// </summary>
        public int Heave
        {
            get
            {
                // Clamps to ±2000 and stores the result; e.g. 2500 reads as 2000 and -3000 as
                // -2000.
                if (heave > 2000)
                {
                    heave = 2000;
                }
                else if (heave < -2000)
                {
                    heave = -2000;
                }
                return heave;
            }
            set { heave = value; }
        }
        private int heave = 0;
        /// <summary>
        /// 声线修正
        /// </summary>
        public double SoundVelocity { get; set; }

        /// <summary>
        /// 换能器吃水
        /// </summary>
        public int Draft
        {
            get
            {
                // Unlike the other clamps, a negative draft reads as 0 without overwriting the
                // stored value, so the negative value stays in the field.
                if (draft < 0)
                {
                    return 0;
                }
                else
                {
                    return draft;
                }
            }
            set { draft = value; }
        }
        private int draft = 0;
        /// <summary>
        /// 设备定位计算的位置
        /// </summary>
        public PointBLH PositionBLH { get; set; }

        public bool IsMarkPoint { get; set; }    //是否是测深点

        public string EventMark { get; set; }
        /// <summary>
        /// 波形的门限
        /// </summary>
        public Range Gate
        {
            get
            {
                // An inverted gate collapses to a zero-width gate at Min, written back; Max equal
                // to Min is kept as is, unlike RulerRange, which needs Max strictly above Min.
                if (gate.Max < gate.Min)
                {
                    gate.Max = gate.Min;
                }
                return gate;
            }
            set { gate = value; }
        }

        /// <summary>
        /// 波形的门限
        /// </summary>
        private Range gate;
        /// <summary>
        /// 波形的发射脉宽
        /// </summary>
        public int Pulse { get; set; }
        /// <summary>
        /// 波形序号
        /// </summary>
        public int RecordNumber { get; set; }

        public int MarkNumber { get; set; }

        public DateTime PingSendTime { get; set; }
        /// <summary>
        /// Ping序号
        /// </summary>
        public uint PingNumber { get; set; }
        /// <summary>
        /// 高分辨率采样率H
        /// （仅显示用）
        /// </summary>
        public uint SamplingRateH { get; set; }

        /// <summary>
        /// 高分辨率采样率L
        /// （仅显示用）
        /// </summary>
        public uint SamplingRateL { get; set; }
    }
}
