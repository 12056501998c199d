/*
 * Holds one sounder's settings: draft, sound velocity, alarms, gains, frequencies, error offsets,
 * current depths and ruler/display options. Most setters check the value against a fixed range;
 * some put a default in its place when it is out of range, while others ignore it and keep the old
 * value. Three events let listeners react: RulerEvent for ruler and range changes, ModerlEvent for
 * the transducer mode, and VelocityChanged for sound velocity. Presentdepth reports each depth
 * update, with an ID that tells high frequency from low. The constructor sets defaults through the
 * setters and then clears all three handlers.
 */
using System;
using System.Linq;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 声纳参数控制
    /// </summary>
    public partial class SounderParam
    {
        private double draft;
        private double sounderVelocity;
        private double shallowWaterAlarm;
        private int h_TVG;
        private int h_ShallowGain;
        private int l_TVG;
        private int l_ShallowGain;
        private double h_Frequency;
        private double l_Frequency;
        private double l_Penetrate;
        private double heave;
        private double h_Error;
        private double l_Error;
        private double presentDepthH;
        private double presentDepthL;
        private Unit rulerUnit;
        private bool isAutoRuler;
        private bool isAutoRange;
        private bool isAutoRulerRange;
        private Range rulerRange;
        private Range validRange;
        /// <summary>
        /// Backing field for ManualSpace; its setter stores any value without a range check.
        /// </summary>
        private double testLineDepth;
        public PulseModle PulseWidth;
        public VelocityChoose VelocityFrom;
        public bool IsMaxPulse;
        /// <summary>
        /// 0:正常
        /// 1:陡坡
        /// 2:悬崖
        /// </summary>
        public Terrain BedTerrain;
        public double Voltage;
        public LowCatchModle LowCatch;
        public bool IsUseHeave;
        public double MainScaleSpace;
        public double SubScaleSpace;
        public DeviceType DeviceType;
        private SounderModle sounderM;
        /// <summary>
        /// 换能器模式
        /// </summary>
        public SounderModle SounderM
        {
            get { return sounderM; }
            // ModerlEvent is raised only when the mode really changes, so setting the same mode
            // twice calls no handler.
            set {
                if (this.sounderM != value)
                {
                    this.sounderM = value;
                    if (ModerlEvent != null)
                    {
                        ModerlEvent();
                    }
                }
            }
        }
        /// <summary>
        /// 吃水
        /// </summary>
        public double Draft
        {
            get { return draft; }
            set
            {
                // Values from 0 to 1500 inclusive are kept; anything else, such as -1 or 2000, is
                // replaced by 50 rather than rejected.
                if (value<=1500&&value>=0)
                {
                    draft = value;
                }
                else
                {
                    draft = 50;
                }
            }
        }
        /// <summary>
        /// Raised by the RulerUnit, IsAutoRuler, IsAutoRange and RulerRange setters, each only when
        /// its value changes.
        /// </summary>
        public delegate void RulerChange();
        public event RulerChange RulerEvent;
        public delegate void ModelChange();
        public event ModelChange ModerlEvent;
        public double ManualSpace
        {
            get { return testLineDepth; }
            set
            {
                testLineDepth = value;
            }
        }
        /// <summary>
        /// 传感器流速
        /// </summary>
        public delegate void VelocityChangedHandler();
        /// <summary>
        /// Raised by SounderVelocity on every assignment.
        /// </summary>
        public event VelocityChangedHandler VelocityChanged;
        public double SounderVelocity
        {
            get { return sounderVelocity; }
            set
            {
                // A value outside 1200 to 1800 is replaced by 1480, so assigning 1000 stores 1480.
                if (value >= 1200 && value <= 1800)
                {
                     sounderVelocity= value;
                }
                else
                {
                    sounderVelocity = 1480;
                }
                // This runs after the value has been stored or replaced, even when it did not
                // change, so handlers can read SounderVelocity and see the new value.
                if (VelocityChanged != null)
                { 
                    VelocityChanged();
                }
            }
        }
        /// <summary>
        /// 浅水报警
        /// </summary>
        public double ShallowWaterAlarm
        {
            get { return shallowWaterAlarm; }
            set
            {
                // Zero is outside the accepted range, so assigning 0 stores 200, the same as
                // assigning 3500.
                if (value > 0 && value <= 3000)
                { 
                    shallowWaterAlarm= value;
                }
                else
                    shallowWaterAlarm = 200;
            }
        }
        /// <summary>
        /// 突变报警
        /// </summary>
        private double depthChangeAlarm;

        public double DepthChangeAlarm
        {
            get { return depthChangeAlarm; }
            set
            { 
                // Accepts 50 to 5000; a value such as 20 becomes 100.
                if (value >= 50 && value <= 5000)
                { 
                    depthChangeAlarm = value;
                }
                else
                {
                    depthChangeAlarm = 100;
                }
            }
        }
        /// <summary>
        /// 高频TVG1/2/3
        /// </summary>
        public int H_TVG
        {
            get { return h_TVG; }
            set
            {
                // The same 1 to 8 range and default 4 apply to L_TVG below.
                if (value >= 1 && value <= 8)
                {
                    h_TVG = value;
                }
                else
                {
                    h_TVG = 4;
                }
            }
        }
        /// <summary>
        /// 高频浅水增益
        /// </summary>
        public int H_ShallowGain
        {
            get { return h_ShallowGain; }
            set
            {
                // Accepts 1 to 40; a value such as 0 or 41 becomes 21. L_ShallowGain uses the same
                // rule.
                if (value >= 1 && value <= 40)
                {
                    h_ShallowGain = value;
                }
                else
                {
                    h_ShallowGain = 21;
                }
            }
        }
        /// <summary>
        /// 低频TVG1/2/3
        /// </summary>
        public int L_TVG
        {
            get { return l_TVG; }
            set
            {
                if (value >= 1 && value <= 8)
                {
                    l_TVG = value;
                }
                else
                {
                    l_TVG=4;
                }
            }
        }
        /// <summary>
        /// 低频浅水增益
        /// </summary>
        public int L_ShallowGain
        {
            get { return l_ShallowGain; }
            set
            {
                if (value >= 1 && value <= 40)
                {
                    l_ShallowGain = value;
                }
                else
                {
                    l_ShallowGain = 21;
                }
            }
        }
        /// <summary>
        /// 高频声纳频率
        /// </summary>
        public double H_Frequency
        {
            get { return h_Frequency; }
            set
            {
                // Accepts 100 to 750; a value such as 50 becomes 200.
                if (value >= 100 && value <=750)
                {
                    h_Frequency = value;
                }
                else
                {
                    h_Frequency = 200;
                }
            }
        }
        /// <summary>
        /// 低频声纳频率
        /// </summary>
        public double L_Frequency
        {
            get { return l_Frequency; }
            set
            {
                // The low-frequency range is 10 to 50, with 20 as its default.
                if (value>= 10 && value<= 50)
                {
                    l_Frequency = value;
                }
                else
                {
                    l_Frequency = 20;
                }
            }
        }
        /// <summary>
        /// 穿透力
        /// </summary>
        public double L_Penetrate
        {
            get { return l_Penetrate; }
            set
            {
                // Accepts 0 to 500; a value such as 600 or -1 becomes 50.
                if (value >= 0 && value <= 500)
                {
                    l_Penetrate = value;
                }
                else
                {
                    l_Penetrate = 50;
                }
            }
        }

        public double Heave
        {
            get { return heave; }
            set
            {
                // Zero is excluded from the accepted range, yet the fallback is also 0, so zero
                // and negative values both store 0.
                if(value >0 && value <= 500)
                {
                    heave = value;
                }
                else
                {
                    heave = 0;
                }
            }
        }
        /// <summary>
        /// 高频误差
        /// </summary>
        public double HError
        {
            get { return h_Error; }
            set
            {
                // Unlike the clamped setters above, a value outside -100 to 100 is ignored and the
                // previous error is kept; no event is raised in any case.
                if (value >= -100 && value <= 100)
                {
                    if (value != h_Error)
                    {
                        h_Error = value;
                    }
                    else
                    {
                        return;
                    }
                   
                }
            }
        }
        /// <summary>
        /// 低频误差
        /// </summary>
        public double LError
        {
            get { return l_Error; }
            set
            {
                if (value >= -100 && value <= 100)
                {
                    // Same rule as HError: an out-of-range value leaves l_Error unchanged.
                    if (value != l_Error)
                    {
                        l_Error = value;
                    }
                    else
                    {
                        return;
                    }
  
                }
            }
        }
        /// <summary>
        /// 现用高频深度
        /// </summary>
        public double PresentDepthH
        {
            get { return presentDepthH; }
            set
            {
                presentDepthH = value;
                // Raised with ID 0 on every assignment, even when the depth is the same.
                if (Presentdepth!=null)
                { 
                    Presentdepth(0);
                }
            }
        }
        /// <summary>
        /// 现用低频深度
        /// </summary>
        public double PresentDepthL
        {
            get { return presentDepthL; }
            set
            {
                presentDepthL = value;
                // Raised with ID 1, so one handler can tell which frequency's depth changed.
                if (Presentdepth != null)
                { 
                    Presentdepth(1);
                }
            }
        }
        /// <summary>
        /// 精度单位
        /// </summary>
        public Unit RulerUnit
        {
            get { return rulerUnit; }
            set
            {
                // Only a real change raises RulerEvent.
                if (rulerUnit != value)
                {
                    rulerUnit = value;
                    if (RulerEvent != null)
                    {
                        RulerEvent();
                    }
                }
            }
        }
        /// <summary>
        /// 是否自动切换刻度
        /// </summary>
        public bool IsAutoRuler
        {
            get { return isAutoRuler; }
            set
            {
                if (isAutoRuler != value)
                { 
                    isAutoRuler= value;
                    if (RulerEvent != null)
                    {
                        RulerEvent();
                    }
                }
            }
        }
        /// <summary>
        /// 是否自动切换精度
        /// </summary>
        public bool IsAutoRange
        {
            get { return isAutoRange; }
            set
            {
                if (isAutoRange != value)
                {
                    isAutoRange= value;
                    if (RulerEvent != null)
                    {
                        RulerEvent();
                    }
                }
            }
        }
        /// <summary>
        /// 是否自动切换显示范围
        /// </summary>
        public bool IsAutoRulerRange
        {
            get { return isAutoRulerRange; }
            set
            {
                // Stored without any event, unlike the other ruler flags.
                isAutoRulerRange = value;
            }
        }
        /// <summary>
        /// 显示范围
        /// </summary>
        public Range RulerRange
        {
            get { return rulerRange; }
            set
            {
                // An invalid range is dropped and the old one kept: (10, 5) fails Max > Min, and
                // (-1, 20) fails Min >= 0.
                if (value.Max<=100000
                    &&value.Max > value.Min
                    && value.Min >= 0)
                {
                    // Min and Max are compared rather than the objects, so assigning an equal
                    // range raises no RulerEvent.
                    if (rulerRange.Min != value.Min || rulerRange.Max != value.Max)
                    { 
                        rulerRange = value;
                        if (RulerEvent != null)
                        {
                            RulerEvent();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 有效范围
        /// </summary> 
        public Range ValidRange
        {
            get { return validRange; }
            set
            { 
                // Uses the same checks as RulerRange, but stores even an equal range and raises no
                // event.
                if (value.Max<=100000
                    &&value.Max > value.Min
                    && value.Min >= 0)
                { 
                    validRange= value;
                  
                }
            }
        }
        /// <summary>
        /// 换能器软件版本
        /// </summary>
        private string sounderVersion;

        public string SounderVersion
        {
            get { return sounderVersion; }
            set
            {
                if (sounderVersion != value)
                {
                    sounderVersion= value;
                }
            }
        }

        /// <summary>
        /// Handlers receive 0 for high-frequency depth and 1 for low-frequency depth.
        /// </summary>
        public event EventHandlePresentDepth Presentdepth;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SounderParam()
        { 
            // Most defaults go through the setters, so they pass the same range checks as later
            // assignments.
            HError=0.0;
            LError = 0.0;
            // The field is set directly and then through the Draft setter; 0 is within range, so
            // both give 0.
            draft = 0.0;
            Draft = 0.0;
            SounderVelocity = 1480;
            ShallowWaterAlarm = 200;
            DepthChangeAlarm = 100;
            H_TVG = 4;
            H_ShallowGain = 21;
            L_ShallowGain = 21;
            L_TVG = 4;
            H_Frequency = 200;
            L_Frequency = 20;
            L_Penetrate = 100;
            Heave = 0.0;
            // Assigned to the field directly, so the setter's change check does not run.
            sounderVersion = "V10.15.05";
            PresentDepthH = 0.0;
            PresentDepthL = 0.0;
            RulerUnit = Unit.Meter;
            // IsAutoRuler raises RulerEvent only if the value changes from the field's current
            // value.
            IsAutoRuler = true;
            // Assigning 0 falls into ShallowWaterAlarm's fallback branch, so the stored value ends
            // as 200, the same as two lines earlier.
            ShallowWaterAlarm = 0;
            // Sets the three handlers to null here, so any handler attached before this point is
            // dropped.
            Presentdepth = null;
            ModerlEvent = null;
            RulerEvent = null;
            testLineDepth = 50;
            // Goes through the SounderM setter, which calls no handler because ModerlEvent was set
            // to null just above.
            SounderM = SounderModle.Single;
            RulerUnit=Unit.Meter;
            // Assigned to the field directly, bypassing the setter's checks and RulerEvent; the
            // RulerRange setter compares against this value.
            rulerRange = new Range(0.0,5000.0);
            VelocityFrom = VelocityChoose.Auto;
            MainScaleSpace = 200;
            SubScaleSpace = 20;

            // Also assigned directly; 25 to 10000 would also pass the ValidRange setter's checks.
            validRange = new Range(25, 10000);
            PulseWidth = PulseModle.Auto;
            IsMaxPulse=true;
            BedTerrain = Terrain.Normal;
            Voltage = 100;
            LowCatch = LowCatchModle.Skin;
            IsUseHeave=false;
            DeviceType = DeviceType.Unknown;
        }
        /// <summary>
        /// The ID is 0 when PresentDepthH changes and 1 when PresentDepthL changes.
        /// </summary>
        public delegate void EventHandlePresentDepth(int ID);
        /// <summary>
        /// 换能器地形判断
        /// </summary>
        public enum Terrain
        { 
            Normal =0,
            AbruptSlope=1,
            Cliff=2
        }
        /// <summary>
        /// 声速来源
        /// </summary>
        public enum VelocityChoose
        { 
            Fix=0,
            SVP=1,
            Comulate=2,
            Auto=3
        }
        /// <summary>
        /// 脉冲宽度
        /// </summary>
        public enum PulseModle
        { 
            Auto=0,
            Narrow=1,
            Middle=2,
            Wide=3,
            NarrowMost=4
        }
        /// <summary>
        /// 补底模式
        /// </summary>
        public enum LowCatchModle
        { 
            Skin=0,
            Next=1,
            Wide=2
        }
    }
}
