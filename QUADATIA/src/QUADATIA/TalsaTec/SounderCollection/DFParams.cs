/*
 * Holds the settings of a sounder with a low and a high channel, and turns them into a fixed byte
 * block that is sent over a serial link. The constructor first calls Reset to fill the backing
 * fields with defaults, then turns on every auto flag. Some setters (Range, the pulse-width modes,
 * the powers, and the Manual and Diffusion gains) raise ParamChange with a fresh GetBytes()
 * snapshot, but only when the stored value really changes. The Manual and Diffusion gains are kept
 * shifted into the upper 16 bits by DizhiHebing and are read back through DizhiFenhe.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class DFParams
    {
        /// <summary>
        ///文件名头 
        /// </summary>
        public string Head { get; set; }
        /// <summary>
        /// 数据类型 固定为1
        /// </summary>
        public int DataType{get;set;}
        /// <summary>
        /// 当前测量范围
        /// </summary>
        public int Range
        {
            get
            {
                return range;
            }
            set
            {
                // Assigning the current value sends nothing. Subscribers always get the whole
                // serialized block, not just the field that changed.
                if (range != value)
                {
                    range = value;
                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }
        /// <summary>
        /// 帧率 范围1-20
        /// </summary>
        public int FrameRate{get;set;}
        /// <summary>
        /// 低频道采样率
        /// </summary>
        public int SamplingRateL { get; set;}
        /// <summary>
        /// 高频道采样率
        /// </summary>
        public int SamplingRateH{get;set;}
        /// <summary>
        /// 信号类型 0为CW信号 1为线性调频信号
        /// </summary>
        public  int SignalType { get; set;}
        /// <summary>
        /// 低频道起始频率
        /// </summary>
        public int StartFrequencyL { get; set; }
        /// <summary>
        /// 低频道 结束频率
        /// </summary>
        public int EndFrequencyL { get; set; }
        /// <summary>
        /// 高频道 起始频率
        /// </summary>
        public int StartFrequencyH{get;set;}
        /// <summary>
        /// 高频道 结束频率
        /// </summary>
        public int EndFrequencyH{get;set;}
        /// <summary>
        /// 低频道脉宽（US）
        /// </summary>
        public int PulseWidthL
        {
            get
            {
                // There is no setter, so this value changes only through Reset or through the
                // PulseWidthModleL switch.
                return pulseWidthL;
            }
        } 
        /// <summary>
        /// 高频道脉宽（US）
        /// </summary>
        public int PulseWidthH
        {
            get
            {
                return pulseWidthH;
            }
        }
        /// <summary>
        /// 低频道脉宽模式
        /// </summary>
        public SounderParam.PulseModle PulseWidthModleL
        {
            get
            {
                return modelL;
            }
            set
            {
                // Reset never sets modelL, so it starts at the enum's default. Assigning that
                // default first skips this branch and leaves pulseWidthL at Reset's 200.
                if (modelL != value)
                {
                    modelL = value;
                    // Auto and Narrow both give 200 µs, Middle 500, Wide 1000 and NarrowMost 40.
                    // Any other enum value still stores the mode and raises the event, but keeps
                    // the previous width.
                    switch (modelL)
                    {
                        case SounderParam.PulseModle.Auto:
                            pulseWidthL = 200;
                            break;
                        case SounderParam.PulseModle.Narrow:
                            pulseWidthL = 200;
                            break;
                        case SounderParam.PulseModle.Middle:
                            pulseWidthL = 500;
                            break;
                        case SounderParam.PulseModle.Wide:
                            pulseWidthL = 1000;
                            break;
                        case SounderParam.PulseModle.NarrowMost:
                            pulseWidthL = 40;
                            break;
                    }
                    // The event fires only after pulseWidthL is updated, so the serialized bytes
                    // already carry the new width.
                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }
        /// <summary>
        /// 高频道脉宽模式
        /// </summary>
        public SounderParam.PulseModle PulseWidthModleH
        {
            get
            {
                return modelH;
            }
            set
            {
                if (modelH!= value)
                {
                    modelH = value;
                    // The high channel uses its own table: Auto and Narrow give 100 µs, Middle
                    // 400, Wide 800 and NarrowMost 10. Unlisted values keep the previous width.
                    switch (modelH)
                    {
                        case SounderParam.PulseModle.Auto:
                            pulseWidthH = 100;
                            break;
                        case SounderParam.PulseModle.Narrow:
                            pulseWidthH = 100;
                            break;
                        case SounderParam.PulseModle.Middle:
                            pulseWidthH = 400;
                            break;
                        case SounderParam.PulseModle.Wide:
                            pulseWidthH = 800;
                            break;
                        case SounderParam.PulseModle.NarrowMost:
                            pulseWidthH = 10;
                            break;
                    }
                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }
        /// <summary>
        /// 是否自动调整测量范围
        /// </summary>
        public bool IsAutoRange;
        /// <summary>
        /// 是否自动调整低频道发射功率
        /// </summary>
        public bool IsAutoPowerL;
        /// <summary>
        /// 是否自动调整高频道发射功率
        /// </summary>
        public bool IsAutoPowerH;
        /// <summary>
        /// 是否自动调整低频道增益  决定着GainManualL值的有效性
        /// </summary>
        public bool IsAutoGainManualL;
        /// <summary>
        /// 是否自动调整高频道增益  决定着GainManualH值的有效性
        /// </summary>
        public bool IsAutoGainManualH;
        /// <summary>
        /// 是否自动调整低频脉宽  决定着PulseWidthModleL值的有效性
        /// </summary>
        public bool IsAutoPulseWidthL;
        /// <summary>
        /// 是否自动调整为高频脉宽  决定着PulseWidthModleH值的有效性
        /// </summary>
        public bool IsAutoPulseWidthH;
        /// <summary>
        /// 低频道发射功率  0-96 - 96dB=2.5V 由列表PowerList根据该值传值
        /// </summary>
        public int PowerL
        {
            get
            {
                return powerL;
            }
            set
            {
                // No range check is made here. Any int is stored and serialized as given.
                if (powerL != value)
                {
                    powerL = value;
                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }
        /// <summary>
        /// 高频道发射功率  0-96 - 96dB=2.5V 由列表PowerList根据该值传值
        /// </summary>
        public int PowerH
        {
            get
            {
                return powerH;
            }
            set
            {
                if (powerH != value)
                {
                    powerH = value;
                    if (ParamChange != null)
                    {
                        ParamChange(GetBytes());
                    }
                } 
            }
        }
        /// <summary>
        /// 低频道和差支路增益
        /// </summary>
        public int GainManualL
        {
            get
            {
                // Returns only the upper 16 bits of the stored word and drops the low half; for
                // example, a stored 0x00050000 reads back as 5.
                int h, l;
                DizhiFenhe(gainManualL, out h, out l);
                 return h;
            }
            set
            {
                // The value is moved into the upper 16 bits, so 5 is stored as 327680
                // (0x00050000). Shifts never throw in C#, so 65536 becomes 0 and then reads back
                // as 0.
                int newValue = DizhiHebing(value, 0);
                if (gainManualL != newValue)
                {
                    gainManualL = newValue;
                    if (ParamChange != null)
                    {
                        ParamChange(GetBytes());
                    } 
                }
            }
        }
        /// <summary>
        /// 低频道方位支路增益
        /// </summary>
        public int GainAbsorbL
        {
            get
            {
                // Unlike the Manual and Diffusion gains, this gain is stored raw, without a shift.
                return gainAbsorbL;
            }
            set
            {
                // This setter raises no ParamChange, so a new value only goes out with the next
                // change that does notify.
                gainAbsorbL = value;
            }
        }
        /// <summary>
        /// 低频道和俯仰支路增益
        /// </summary>
        public int GainDiffusionL
        {
            get
            {
                int h, l;
                DizhiFenhe(gainDiffusionL, out h, out l);
                return h;
            }
            set
            {
                // Same shift-and-compare rule as GainManualL. A negative value such as -1 is
                // stored as 0xFFFF0000 and reads back as -1.
                int newValue = DizhiHebing(value, 0);
                if (gainDiffusionL != newValue)
                {
                    gainDiffusionL = newValue;
                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }
        /// <summary>
        /// 高频道和差支路增益
        /// </summary>
        public int GainManualH
        {
            get
            {
                int h, l;
                DizhiFenhe(gainManualH, out h, out l);
                return h;
            }
            set
            {
                // The check compares shifted values, so any two inputs whose upper 16 bits match
                // after the shift count as equal.
                int newValue = DizhiHebing(value, 0);
                if (gainManualH != newValue)
                {
                    gainManualH = newValue;
                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }
        /// <summary>
        /// 高频道方位支路增益
        /// </summary>
        public int GainAbsorbH
        {
            get
            {
                return gainAbsorbH;
            }
            set
            {
                // Stored raw and silently, like GainAbsorbL.
                gainAbsorbH = value;
            }
        }
        /// <summary>
        /// 高频俯仰支路增益
        /// </summary>
        public int GainDiffusionH
        {
            get
            {
                int h, l;
                DizhiFenhe(gainDiffusionH, out h, out l);
                return h;
            }
            set
            {
                int newValue = DizhiHebing(value, 0);
                if (gainDiffusionH != newValue)
                {
                    gainDiffusionH = newValue;
                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }
        /// <summary>
        /// 参数变化
        /// </summary>
        public event ParamChangeEventHandler ParamChange=null;
        /// <summary>
        /// Handlers receive the full array built by GetBytes, ready to write to the port.
        /// </summary>
        public delegate void ParamChangeEventHandler(byte[] param);
        /// <summary>
        /// 无参构造函数，必需使用，若不实现参数设置的通信的初始化至关重要
        /// </summary>
        public DFParams()
        {
            // Reset writes the backing fields directly, so no ParamChange fires during
            // construction.
            Reset();
            // The auto flags are plain fields: GetBytes never serializes them, and setting them
            // raises no event.
            IsAutoRange = true;
            IsAutoPowerL = true;
            IsAutoPowerH = true;
            IsAutoGainManualL = true;
            IsAutoGainManualH = true;
            IsAutoPulseWidthL = true;
            IsAutoPulseWidthH = true;
        }
        /// <summary>
        /// 将参数设置对象转换为字节数组 以便串口数据传送
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            // The layout is a 32-byte ASCII marker, then 20 ints of 4 bytes each in host byte
            // order (BitConverter), then 40 zero bytes, then the same 32-byte marker, for 184
            // bytes in total.
            List<byte> list = new List<byte>();
            // The marker is a literal, so changing the Head property does not change the output.
            list.AddRange(Encoding.ASCII.GetBytes("DistribeFile:Distribe_Info_Begin"));
            list.AddRange(BitConverter.GetBytes(DataType));
            list.AddRange(BitConverter.GetBytes(Range));
            list.AddRange(BitConverter.GetBytes(FrameRate));
            list.AddRange(BitConverter.GetBytes(SamplingRateL));
            list.AddRange(BitConverter.GetBytes(SamplingRateH));
            list.AddRange(BitConverter.GetBytes(SignalType));
            list.AddRange(BitConverter.GetBytes(StartFrequencyL));
            list.AddRange(BitConverter.GetBytes(EndFrequencyL));
            list.AddRange(BitConverter.GetBytes(StartFrequencyH));
            list.AddRange(BitConverter.GetBytes(EndFrequencyH));
            // The pulse widths written here come from the mode tables (or from Reset), not from a
            // direct assignment.
            list.AddRange(BitConverter.GetBytes(PulseWidthL));
            list.AddRange(BitConverter.GetBytes(PulseWidthH));
            list.AddRange(BitConverter.GetBytes(PowerL));
            list.AddRange(BitConverter.GetBytes(PowerH));
            // The Manual and Diffusion gains are written from their backing fields in shifted
            // form, so a gain of 5 appears as 327680 (bytes 00 00 05 00 on a little-endian host),
            // not as 5.
            list.AddRange(BitConverter.GetBytes(gainManualL));
            list.AddRange(BitConverter.GetBytes(gainAbsorbL));
            list.AddRange(BitConverter.GetBytes(gainDiffusionL));
            list.AddRange(BitConverter.GetBytes(gainManualH));
            list.AddRange(BitConverter.GetBytes(gainAbsorbH));
            list.AddRange(BitConverter.GetBytes(gainDiffusionH));
            // The 36 and 4 zero bytes together make 40 bytes of fill between the last gain and the
            // closing marker.
            list.AddRange(new byte[36]);
            list.AddRange(new byte[4]);
            // The closing marker uses the same text as the opening one.
            list.AddRange(Encoding.ASCII.GetBytes("DistribeFile:Distribe_Info_Begin"));
            return list.ToArray();
        }
        #region 私有数据--------------------------------------------------
        private void Reset()
        {
            // Head is set here but is never read by GetBytes.
            Head = "DistribeFile:Distribe_Info_Begin";
            DataType = 1;
            // Backing fields are set directly so that Reset never raises ParamChange.
            range = 30;
            FrameRate = 1;
            SamplingRateL = 160;
            SamplingRateH = 160;
            SignalType = 0;
            StartFrequencyL = 24;
            EndFrequencyL = 0;
            StartFrequencyH = 200;
            EndFrequencyH = 0;
            // These widths match what the Auto/Narrow entries of the two mode tables would give:
            // 200 µs for low and 100 µs for high.
            pulseWidthL = 200;
            pulseWidthH = 100;
            // Both channels start at a power of 3; the gains all start at 0.
            powerL = 3;
            powerH = 3;
            gainManualL = 0;
            gainAbsorbL = 0;
            gainDiffusionL = 0;
            gainManualH = 0;
            gainAbsorbH = 0;
            gainDiffusionH = 0; 
        }
        /// <summary>
        /// 将两个整数合并
        /// </summary>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <returns></returns>
        private int DizhiHebing(int high, int low)
        {
            // Puts high in the upper 16 bits and adds low: high 5 with low 3 gives 0x00050003
            // (327683). In this class low is always passed as 0.
            return ((high << 16) + low);
        }
        /// <summary>
        /// 返回整数的高低字节
        /// </summary>
        /// <param name="b"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        private void DizhiFenhe(int b, out int high, out int low)
        {
            // Keeps the lower 16 bits: 0x00050003 gives low = 3.
            low = (b & 0x0000FFFF);
            // Subtracts the low half, then shifts right by 16. The shift is arithmetic, so the
            // sign carries through: 0x00050003 gives 5, and 0xFFFF0000 gives -1.
            high = (b - low) >> 16;
        }
        /// <summary>
        /// This is the backing field behind Range. Reset sets it to 30.
        /// </summary>
        private int range;
        private int pulseWidthL;
        private int pulseWidthH;
        private int powerL;
        private int powerH;
        /// <summary>
        /// This and the other Manual and Diffusion gain fields below hold values already shifted by
        /// DizhiHebing. The Absorb gains hold raw values.
        /// </summary>
        private int gainManualL;
        private int gainAbsorbL;
        private int gainDiffusionL;
        private int gainManualH;
        private int gainAbsorbH;
        private int gainDiffusionH;
        /// <summary>
        /// The current mode of each channel. Reset leaves both modes at the enum default, apart
        /// from the pulse widths.
        /// </summary>
        private SounderParam.PulseModle modelL;
        private SounderParam.PulseModle modelH;
        #endregion
    }
}
