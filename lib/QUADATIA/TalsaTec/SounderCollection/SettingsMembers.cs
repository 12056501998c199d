using System.Drawing;
using HiMAX.Common.FunctionLib;

// Settings members that SounderConfig's section loaders and savers read and write and the settings
// classes do not declare: plain values, kept only in the settings files.
namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class SounderParam
    {
        // SounderSet section of the settings file (SounderConfig.LoadSounderConfig).
        public double ShoalScale;
        public double SVCPre;
        public int FreqPre;
        public int PulsePre;
        public double SidePreLength;
        public int Gain;
        public int Power;
        public double Offset;
        public double MinDepth;
        public double MaxDepth;
        public double BeamAngle;
        public double Threshold;
        // Written by SounderConfig.SaveSounderParam.
        public int MainTriggerRate;
        public int SubTriggerRate;
        public int HighCatch;
        public double SpeedComplement;
        public int EmitSound;
        public double Depth;
        public double RollCorrect;
        public bool IsVsbl;
        public Range SlopeRange;
        public int WorkMode;
        public Range SlopeManualSet;
        public double Heading;
        public double Speed;
    }

    public partial class DFSounderParam
    {
        // DFSounder section of SounderParam.ini (SounderConfig.LoadDFSounderParam).
        public bool IsDelay;
        public bool IsChangeEchoPhase;
        // DFSounderSet section of the settings file (SounderConfig.SaveDFSounderConfig, LoadDFSounderConfig).
        public double ShoalScale;
        public bool IsTestScale;
        public double HeaveAngle;
    }

    public partial class ShowParam
    {
        // ShowSet section of the settings file (SounderConfig.LoadShowConfig).
        public Color ScaleColor;
        public bool ShowScale;
        public Color DepthColor;
        public bool ShowDepth;
        public Color MarkColor;
        public bool ShowMark;
        public bool ShowStatusBar;
        public double ZoomRate = 1d;
        // Written by SounderConfig.SaveShowParam.
        public Color BackColor;
        public bool IsShowBarPic;
        public Color BarColor;
        public int RecentDataTime;
        public Color HistroyColor;
        public int BiasLevel;
        public Color ScanColor;
        public int RefreshDataTime;
        public Color TrueHorizontalColor;
        public bool IsUseColor;
        public bool IsSyncShow;
        public double SoundHorizon;
    }

    public partial class AutoControlParam
    {
        // H_AutoControl / L_AutoControl sections of InstrumentSetup.INI (SounderConfig.LoadHighAutoConfig, LoadLowAutoConfig).
        public int AutoPowerValueH;
        public int AutoGainValueH;
        public int AutoThresholdValueH;
        // Written by SounderConfig.SaveHighAutoControl and SaveLowAutoControl.
        public int GainDifferent;
        public int PowerDifferent;
        public int ThresholdPower;
    }

    public partial class DFParams
    {
        // DFParams section of InstrumentSetup.INI (SounderConfig.LoadDFAutoConfig).
        public SounderParam.PulseModle AutoPulseModle;
        public SounderParam.PulseModle ManualPulseModle;
        public int AutoGainValueManualH;
        public int AutoGainValueManualL;
        public int AutoPowerValueH;
        public int AutoPowerValueL;
        public int AutoPulseWidthH;
        public int AutoPulseWidthL;
        public int RangeThresholdsLower;
        public int RangeThresholdsUpper;
        public int HRangeThresholds;
        public int LRangeThresholds;
        public int AutoRangeFactor;
        public int GainShift;
        public int GainShiftUp;
        public int GainShiftDown;
        public int GainHistCounter;
        public int BadgainPersent;
        public int WidthHistCounter;
        public int BadWidthPersent;
    }

    public partial class MarkParam
    {
        // MarkSet section of InstrumentSetup.INI and Mark section of SounderParam.ini (SounderConfig.LoadMarkConfig).
        public bool DrawTransducerDepthFlag;
        public Color SoundingLineColor;
        public Color DesignDepthLineColor;
        public bool DrawSoundingLineFlag;
        public bool DrawDesignDepthLineFlag;
        public bool DrawGridLines;
        public bool DrawSgnalHead;
        public bool DrawFillLevel;
        public string FillLevelStyle;
    }

    public partial class PortsParam
    {
        // Ports section of InstrumentSetup.INI and PortSet section of the settings file (SounderConfig.LoadPortsConfig).
        public DataProvideMode DataProvideMode;
        public bool isDeviceConnected;
    }

    public partial class DFControlStruct
    {
        // DFControl section of SounderParam.ini (SounderConfig.LoadDFControlParam). They are settings only:
        // the command packet (ToBytes) carries the fields of the device's own layout.
        public uint WorkMode { get; set; }
        public uint RangeLevel { get; set; }
        public uint PingMode { get; set; }
        public uint SyncMode { get; set; }
        public uint Gain { get; set; }
        public uint GainMode { get; set; }
        public uint TVGCurve { get; set; }
        public uint TVGOffset { get; set; }
        public uint BlankingDistance { get; set; }
        public uint ThresholdMode { get; set; }
        public uint FilterMode { get; set; }
        public uint GainH { get; set; }
        public uint TVGH { get; set; }
        public uint ThresholdH { get; set; }
        public uint BandwidthH { get; set; }
        public uint GateH { get; set; }
        public uint GainL { get; set; }
        public uint TVGL { get; set; }
        public uint ThresholdL { get; set; }
        public uint BandwidthL { get; set; }
        public uint GateL { get; set; }
        public uint OutputMode { get; set; }
        public uint OutputRate { get; set; }
        public uint DataFormat { get; set; }
        public uint BaudRate { get; set; }
    }
}

namespace SounderCollection.DataStructs
{
    public partial class OutputParam
    {
        // Outputprm section of InstrumentSetup.INI and Output section of SounderParam.ini (SounderConfig.LoadOutputConfig).
        public string UserInputedLineName;
        public int OutputFileType;
        public int OutputDataType;
        public bool SaveOriginalDataFlag;
    }
}
