using System;
using System.Windows.Forms;


//!<设备命名空间
namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 测深参数类是实现仪器测量参数读取功能的类
    /// </summary>    
    public partial class DFSounderParam
    {
        /// <summary>
        /// 定义一个Draft访问变量
        /// </summary>
        private double draft;
        /// <summary>
        /// 获取和设置换能器压力或张力吃水的值,单位米
        /// </summary>
        public double Draft
        {
            get
            {
                return draft;
            }
            set
            {
                // Any value outside [0, 400000], including NaN, is not rejected but replaced with
                // 50. A caller never sees a failure, so reading Draft back is the only way to know
                // whether the value was kept.
                if (value >= 0 && value <= 400000) draft = value; else draft = (double)50;
            }
        }

        /// <summary>
        /// 定义一个仪器型号选择访问变量
        /// </summary>
        private SounderModle sounderModel;

        /// <summary>
        /// 获取和设置仪器型号,改变时通知
        /// </summary>
        public SounderModle SounderM
        {
            get
            {
                return sounderModel;
            }
            set
            {
                // The comparison is taken before the assignment, so the handler runs only on a
                // real change and reads the new model when it runs.
                bool IsChanged = sounderModel != value;
                sounderModel = value;

                // OnModerlEvent is a public Action field rather than an event. Outside code can
                // replace or clear every handler with a plain assignment, so subscribers should
                // use += on it.
                if (IsChanged && OnModerlEvent != null)
                    OnModerlEvent();
            }
        }
        /// <summary>
        /// A plain switch read by other code. The Heave setter does not consult it, so a stored
        /// heave remains even when this is false.
        /// </summary>
        public bool IsUseHeave;

        /// <summary>
        /// 标尺改变事件
        /// </summary>
        public event RulerChange RulerEvent = null;

        /// <summary>
        /// 标尺改变委托
        /// </summary>
        public delegate void RulerChange();


        /// <summary>
        /// 音速改变事件
        /// </summary>
        public event VelocityChangedHandler VelocityChanged;

        /// <summary>
        /// 音速改变委托
        /// </summary>
        public delegate void VelocityChangedHandler();

        /// <summary>
        /// 定义一个Heave振幅访问变量
        /// </summary>
        private double heave;
        /// <summary>
        /// 获取和设置仪器起伏的值(mm),[0,500]
        /// </summary>
        public double Heave
        {
            get
            {
                return heave;
            }
            set
            {
                // Zero, negatives, NaN and values above 500 all collapse to 0. Only (0, 500] is
                // stored as given, so 0 doubles as both "off" and "invalid".
                if (value > 0 && value <= 500) heave = value; else heave = 0;
            }
        }

        /// <summary>
        /// 定义一个RulerUnit单位访问变量
        /// </summary>
        private Unit rulerUnit;

        /// <summary>
        /// 获取和设置标尺单位且通知值改变,以标示仪器的测量单位,值[0,1,2]
        /// </summary>
        public Unit RulerUnit
        {
            get
            {
                return rulerUnit;
            }
            set
            {
                // Old and new units are compared before storing, so reassigning the same unit does
                // not redraw the ruler.
                bool IsChanged = rulerUnit != value;
                rulerUnit = value;
                if (IsChanged && RulerEvent != null)
                    RulerEvent();
            }
        }

        ///<summary>
        /// 定义一个自动调整量程访问变量
        ///</summary>
        private bool isAutoRange;

        /// <summary>
        /// 定义一个IsAutoTrackRuler访问开关变量
        /// </summary>
        private bool isAutoTrackRuler;

        /// <summary>
        /// 定义一个RulerRange访问变量
        /// </summary>
        private Range rulerRange;

        /// <summary>
        /// 获取和设置是否自动调整量程
        /// </summary>
        public bool IsAutoRange
        {
            get
            {
                return isAutoRange;
            }
            set
            {
                // Auto-range shares RulerEvent with the unit, range and track switches. Handlers
                // cannot tell which setting changed and must reread all of them.
                bool IsChanged = isAutoRange != value;
                isAutoRange = value;
                if (IsChanged && RulerEvent != null)
                    RulerEvent();
            }
        }

        /// <summary>
        /// 定义一个IsAutoTrackRuler访问开关变量
        /// </summary>
        public bool IsAutoTrackRuler
        {
            get
            {
                return isAutoTrackRuler;
            }
            set
            {
                // Same change-only rule as IsAutoRange; toggling twice raises RulerEvent twice.
                bool IsChanged = isAutoTrackRuler != value;
                isAutoTrackRuler = value;
                if (IsChanged && RulerEvent != null)
                    RulerEvent();
            }
        }
        /// <summary>
        /// 获取或设置标尺范围[0,400]米
        /// </summary>
        public Range RulerRange
        {
            get
            {
                return rulerRange;
            }
            set
            {
                // Invalid ranges are dropped silently and the old range stays. A range equal in
                // Min and Max to the current one is also skipped, so RulerEvent fires only for a
                // real change. For example, setting (5, 2000) again after construction raises
                // nothing, while (5, 2000) to (5, 1000) raises it once.
                if (value.Max > value.Min && value.Min >= 0 && value.Max <= 400000
                    && ((rulerRange.Min != value.Min) || (rulerRange.Max != value.Max)))
                {
                    // The range is stored before the event fires, so handlers reading RulerRange
                    // already see the new bounds.
                    rulerRange = value; if (RulerEvent != null) RulerEvent();
                }

            }
        }

        /// <summary>
        /// 定义一个SubScaleSpace访问变量
        /// </summary>
        public double SubScaleSpace;
        /// <summary>
        /// 定义一个MainScaleSpace访问变量
        /// </summary>
        public double MainScaleSpace;




        /// <summary>
        /// 定义一个PresentDepthH访问变量
        /// </summary>
        private double presentDepthH;
        /// <summary>
        /// 获取设置高频当前值并引发当前值改变事件
        /// </summary>
        public double PresentDepthH
        {
            get
            {
                return presentDepthH;
            }
            set
            {
                presentDepthH = value;
                // Unlike the ruler properties, this fires on every assignment, even when the depth
                // is unchanged. Handlers get 0 here to mark the high-frequency depth, and run once
                // per sounding.
                if (Presentdepth != null) Presentdepth(0);
            }
        }

        /// <summary>
        /// 定义一个PresentDepthL访问变量
        /// </summary>
        private double presentDepthL;
        /// <summary>
        /// 获取设置低频当前值并引发当前值改变事件
        /// </summary>
        public double PresentDepthL
        {
            get
            {
                return presentDepthL;
            }
            set
            {
                presentDepthL = value;
                // Same as the high-frequency depth but passes 1, so one handler can serve both
                // channels by switching on the ID.
                if (Presentdepth != null) Presentdepth(1);
            }
        }

        /// <summary>
        /// 定义一个Presentdepth硬件改变事件
        /// </summary>
        public event EventHandlePresentDepth Presentdepth;

        /// <summary>
        /// 当前深度改变委托,ID为0表示高频,1表示低频
        /// </summary>
        public delegate void EventHandlePresentDepth(int ID);

        /// <summary>
        /// 定义一个音标访问变量
        /// </summary>
        public enum VelocityChoose
        {
            /// <summary>
            /// 锁定音速
            /// </summary>
            Fix = 0,
            /// <summary>
            /// SVP音速
            /// </summary>
            SVP = 1,
            /// <summary>
            /// 表层音速
            /// </summary>
            Comulate = 2
        }

        /// <summary>
        /// VelocityFrom音速平均模式访问变量
        /// </summary>
        public VelocityChoose VelocityFrom;
        public double ManualSpace
        {
            // No range check here, unlike Draft and Heave, so any double, including negatives, is
            // stored as given.
            set { manualSpace = value; }
            get { return manualSpace; }
        }
        /// <summary>
        /// 定义一个手动设置量程值访问变量
        /// </summary>
        private double manualSpace = 50;

        /// <summary>
        /// 定义一个SounderVersion访问变量
        /// </summary>
        private string sounderVersion;
        /// <summary>
        /// 获取或设置测深仪硬件版本
        /// </summary>       
        public string SounderVersion
        {
            get
            {
                return sounderVersion;
            }
            set
            {
                // String.Compare orders null before any string and treats two nulls as equal, so
                // this comparison does not throw when the version has never been set.
                bool IsChanged = (String.Compare(sounderVersion, value) != 0);
                sounderVersion = value;
            }
        }

        /// - HMS-311 参数区 大小128Byte
        /// <summary>
        /// HMS-311 参数区
        /// </summary>
        public struct SysSettings
        {
            /// <summary>
            /// 工作模式
            /// </summary>
            public uint WorkMode;
            /// <summary>
            /// 声速 按照格式xxxx.xx，前端输入3000分辨率设置为0.1m/s,前端输入30000分辨率设置为0.01m/s
            /// </summary>
            public float SoundVel;
            /// <summary>
            /// 高频工作量程上限，单位为m
            /// </summary>
            public float RangeH;
            /// <summary>
            /// 低频工作量程上限，单位为m
            /// </summary>
            public float RangeL;
            /// <summary>
            /// 高频盲区(0.25m)
            /// </summary>
            public float HighBlindZone;
            /// <summary>
            /// 低频盲区(0.5m)
            /// </summary>
            public float LowBlindZone;
            /// <summary>
            /// 信号搜索点数
            /// </summary>
            public uint SearchNum;
            /// <summary>
            /// 绝对幅度判开门范围下限（单位：米，鉴于高频盲区的影响，该值不应低于高频盲区的值）
            /// </summary>
            public float RefRangeMin;
            /// <summary>
            /// 绝对幅度判开门范围上限（单位：米，可大于高频工作量程上限，小于低频工作量程上限。最大不超过450m，如调整量程则该值自动变化）
            /// </summary>
            public float RefRangeMax;
            /// <summary>
            /// 高频搜索相邻点数值小于搜索阈值的阈值个数（0表示关闭）
            /// </summary>
            public byte ErrorValueNumH;
            /// <summary>
            /// 低频搜索相邻点数值小于搜索阈值的阈值个数（0表示关闭）
            /// </summary>
            public byte ErrorValueNumL;
            /// <summary>
            /// 高频采用历史平均值做为采点值（bit1置1时有效）
            /// </summary>
            public byte IsManualCatchH;
            /// <summary>
            /// 高频采点值采用历史平均值时，平均值的计算范围（单位：米）
            /// </summary>
            public float CatchValueH;
            /// <summary>
            /// 高频按百分比波门（bit1bit2置1时有效）
            /// </summary>
            public byte IsPercentageGateH;
            /// <summary>
            /// 高频回波波门：范围增益为0时相对最大值的百分比（bit1bit2同时影响搜索与采点百分比的有效性）
            /// </summary>
            //波门[0~255]
            public uint PercentageGateH;
            /// <summary>
            /// 高频回波波门：百分比为0时，绝对波门的值（0表示关闭，该值仅影响采点，不影响搜索，波门取满量程为5%）
            /// </summary>
            public float ValueGateH;
            /// <summary>
            /// 低频采用历史平均值做为采点值（bit1置1时有效）
            /// </summary>
            public byte IsManualCatchL;
            /// <summary>
            /// 低频采点值采用历史平均值时，平均值的计算范围（单位：米）
            /// </summary>
            public float CatchValueL;
            /// <summary>
            /// 低频按百分比波门（bit1bit2置1时有效）
            /// </summary>
            public byte IsPercentageGateL;
            /// <summary>
            /// 低频回波波门：范围增益为0时相对最大值的百分比（bit1bit2同时影响搜索与采点百分比的有效性）
            /// </summary>
            public uint PercentageGateL;
            /// <summary>
            /// 低频回波波门：百分比为0时，绝对波门的值（0表示关闭，该值仅影响采点，不影响搜索，波门取满量程为5%）
            /// </summary>
            public float ValueGateL;
            /// <summary>
            /// 高频波浪数据采样频率（0~50Hz)
            /// </summary>
            public byte TrackSpeedH;
            /// <summary>
            /// 低频波浪数据采样频率（0~50Hz)
            /// </summary>
            public byte TrackSpeedL;
        }

        /// <summary>
        /// 卡尔曼1D参数结构
        /// </summary>
        public struct KalmanParam1D
        {
            /// <summary>
            /// Plain floats with no defaults, so a new instance starts with every term at 0 until
            /// the caller fills it.
            /// </summary>
            public float predictDepth;
            public float filterValue;
            public float kalmanGain;
            public float kalman_A;
            public float kalman_H;
            public float kalman_Q;
            public float kalman_R;
            public float kalman_P;
        }


        /// - 自动控制参数 大小24Byte 查看详细见-用户手册P80
        /// <summary>
        /// 自动控制参数
        /// </summary>
        public struct DFAutoControls
        {
            /// <summary>
            /// 脉冲功率选择值 高频部分
            /// </summary>
            public uint PowerValueH;
            /// <summary>
            /// 回波增益范围增益B
            /// </summary>
            public uint GainTVGBH;
            /// <summary>
            /// 脉冲模式选择值
            /// </summary>
            public uint PulseWidthValueH;
            /// <summary>
            /// 回波增益范围增益K
            /// </summary>
            public uint GainTVGKH;
            /// <summary>
            /// 判开门阈值
            /// </summary>
            public uint ThresholdH;
            /// <summary>
            /// 自动控制选项
            /// </summary>
            public uint AutoControlOptionH;
            /// <summary>
            /// 自动控制选项
            /// </summary>
            public uint RangeOverLow;
            /// <summary>
            /// 预留
            /// </summary>
            public uint ReserveH2;
            /// <summary>
            /// 预留
            /// </summary>
            public uint ReserveH3;
            /// <summary>
            /// Reserved slots are kept so that the low-frequency fields stay at the same position
            /// in the declared field order.
            /// </summary>
            public uint ReserveH4;
            public uint ReserveH5;
            public uint ReserveH6;
            /// <summary>
            /// 脉冲功率选择值 低频部分
            /// </summary>
            public uint PowerValueL;
            /// <summary>
            /// 回波增益范围增益B
            /// </summary>
            public uint GainTVGBL;
            /// <summary>
            /// 脉冲模式选择值
            /// </summary>
            public uint PulseWidthValueL;
            /// <summary>
            /// 回波增益范围增益K
            /// </summary>
            public uint GainTVGKL;
            /// <summary>
            /// 判开门阈值
            /// </summary>
            public uint ThresholdL;
            /// <summary>
            /// 自动控制选项
            /// </summary>
            public uint AutoControlOptionL;
            /// <summary>
            /// 预留
            /// </summary>
            public uint ReserveL1;
            /// <summary>
            /// 预留
            /// </summary>
            public uint ReserveL2;
            /// <summary>
            /// 预留
            /// </summary>
            public uint ReserveL3;
            /// <summary>
            /// Reserved slots mirror the high-frequency half, so both halves have the same number
            /// of fields.
            /// </summary>
            public uint ReserveL4;
            public uint ReserveL5;
            public uint ReserveL6;
        }

        /// <summary>
        /// 脉冲模式选择项
        /// </summary>
        public enum DFPulseModle
        {
            /// <summary>
            /// 自动
            /// </summary>
            Auto = 0x0,
            /// <summary>
            /// 中
            /// </summary>
            Middle = 0x1,
            /// <summary>
            /// 长
            /// </summary>
            Long = 0x2,
            /// <summary>
            /// 自定义
            /// </summary>
            Custom = 0x3,
            /// <summary>
            /// 特宽
            /// </summary>
            SpecialWide = 0x4,
            /// <summary>
            /// 窄
            /// </summary>
            NarrowMost = 0x5,
            /// <summary>
            /// 中窄
            /// </summary>
            Narrow = 0x6,
            /// <summary>
            /// 中宽
            /// </summary>
            Wide = 0x7
        }

        /// <summary>
        /// --信号配置信息区  大小24Byte
        /// </summary>
        public struct SignalInfo
        {
            /// <summary>
            /// 高频信号频率 12位(10k~200k)
            /// </summary>
            public uint HighFreq;
            /// <summary>
            /// 低频信号频率 12位(10k~200k)
            /// </summary>
            public uint LowFreq;
            /// <summary>
            /// 高频信号脉宽 12位(10ms~1ms)
            /// </summary>
            public uint HighPulseWidth;
            /// <summary>
            /// 低频信号脉宽 12位(10ms~1ms)
            /// </summary>
            public uint LowPulseWidth;
            /// <summary>
            /// 高频信号键控信号长度（0~50）
            /// </summary>
            public uint LenHighSignal;
            /// <summary>
            /// 低频信号键控信号长度（0~50）
            /// </summary>
            public uint LenLowSignal;
        }

        public DFSounderParam()
        {
            // Draft and heave are written to their fields directly, so the setters' fallbacks (50
            // for draft, 0 for heave) play no part in the starting values.
            draft = 0;
            // This goes through the property, but RulerEvent has no handlers yet, so no
            // notification is raised during construction.
            RulerUnit = Unit.Meter;
            SubScaleSpace = 20;
            MainScaleSpace = 200;
            VelocityFrom = VelocityChoose.Fix;
            // The field is written directly because the setter compares against the current range.
            // The setter also caps Max at 400000, which 2000 satisfies, so the starting range
            // could later be set again through the property.
            rulerRange = new Range(5d, 2000);
            heave = 0;
            // Handlers cannot exist while the constructor runs, so this clears nothing already
            // attached. It restates the null starting state that the event checks rely on.
            RulerEvent = null;
            IsUseHeave = false;
            // Both auto switches start on through their fields, so no RulerEvent is raised for
            // them at construction.
            isAutoTrackRuler = true;
            isAutoRange =  true;
            // Repeats the field initializer, so ManualSpace is 50 whichever runs last.
            manualSpace = 50;
            OnModerlEvent = null;

            // Starts as a non-null string, so SounderVersion can be read and compared before any
            // version is assigned.
            sounderVersion = "格式化字符串";
        }

        /// <summary>
        /// Declared after the constructor but initialized before its body runs, so the
        /// constructor's null assignment simply repeats the initializer.
        /// </summary>
        public Action OnModerlEvent = null;
    }
}
