/*
 * Holds automatic-control settings for a transducer as paired H and L fields, exposed as public
 * fields and pass-through properties. The constructor fills them with fixed starting values and
 * leaves all automatic modes off. The H and L reset methods can later clear the auto gain, power
 * and threshold modes for one suffix.
 */
namespace QUADATIA.TalsaTec.SounderCollection
{
	/// <summary>
	/// 换能器控制参数
	/// </summary>
	public partial class DFAutoControlParam
	{
	    private int defaultHighLevel;
	    public byte ErrorValueNumH;
	    private int defaultLowLevel;
	    private float defaultHighBlindZone;
	    public float CatchValueH;
	    public uint PercentageGateH;
	    private int defaultErrorCount;
	    public byte ErrorValueNumL;
	    private int defaultThresholdL;
	    private float defaultLowBlindZone;
	    public float CatchValueL;
	    public uint PercentageGateL;
	    private int defaultThresholdH;
	    public byte IsManualCatchH;
	    public byte IsPercentageGateH;
	    public float ValueGateH;
	    public byte IsManualCatchL;
	    public byte IsPercentageGateL;
	    public float ValueGateL;
	    public byte TrackSpeedH;
	    public byte TrackSpeedL;
	    public bool IsAutoPowerL;
	    int defaultStep;
	    public bool IsAutoPowerH;
	    public bool IsAutoGainTVGBL;
	    public bool IsAutoGainTVGBH;
	    public bool IsAutoThresholdH;
	    public bool IsAutoThresholdL;
	    private int thresholdH;
	    public bool IsAutoPulseWidthH;
	    public bool IsAutoPulseWidthL;
	    public bool IsAutoRangeL;
	    public bool IsAutoRangeH;
	    private int thresholdL;
	    private float highBlindZone;
	    private float lowBlindZone;
	
	    /// <summary>
	    /// The setter stores any int without a range check, so the constructor's 7 stays until a
	    /// caller overwrites it.
	    /// </summary>
	    public int ThresholdH
	    {
	        set
	        {
	            thresholdH = value;
	        }
	        get
	        {
	            return thresholdH;
	        }
	    }
	
	    public int ThresholdL
	    {
	        get
	        {
	            return thresholdL;
	        }
	        set
	        {
	            thresholdL = value;
	        }
	    }
	
	    /// <summary>
	    /// The setter stores the value as given, so each write replaces the last. The constructor
	    /// relies on this when it writes the field and then the property.
	    /// </summary>
	    public float HighBlindZone
	    {
	        set
	        {
	            highBlindZone = value;
	        }
	        get
	        {
	            return highBlindZone;
	        }
	    }
	
	    public float LowBlindZone
	    {
	        set
	        {
	            lowBlindZone = value;
	        }
	        get
	        {
	            return lowBlindZone;
	        }
	    }
	
	    /// <summary>
	    /// This is an ordinary method, not a constructor. It clears only the H auto gain, power and
	    /// threshold flags, leaving pulse width, range and the other H settings as they are.
	    /// </summary>
	    public void DFAutoControlParamH()
	    {
	        IsAutoGainTVGBH = false;
	        IsAutoPowerH = false;
	        IsAutoThresholdH = false;
	    }
	
	    /// <summary>
	    /// Does the same reset for the L suffix.
	    /// </summary>
	    public void DFAutoControlParamL()
	    {
	        IsAutoGainTVGBL = false;
	        IsAutoPowerL = false;
	        IsAutoThresholdL = false;
	    }
	
	    /// <summary>
	    /// 构造方法(测深仪控制参数初始化)
	    /// </summary>
	    public DFAutoControlParam()
	    {
	        // Where a field is written more than once below, the later write decides. Here both
	        // writes agree, so thresholds end at 7, error count at 5, and levels at 205 and 190.
	        defaultStep = 4;
	        thresholdH = 7;
	        thresholdL = 7;
	        defaultThresholdL = 7;
	        defaultErrorCount = 5;
	        defaultThresholdH = 7;
	        defaultHighLevel = 205;
	        defaultLowLevel = 190;
	        defaultHighBlindZone = 0.5f;
	        defaultLowBlindZone = 1f;
	        thresholdL = 7;
	        thresholdH = 7;
	        defaultThresholdH = 7;
	        defaultErrorCount = 5;
	        defaultHighLevel = 205;
	        defaultLowLevel = 190;
	        defaultThresholdL = 7;
	        defaultStep = 4;
	        this.IsAutoPowerL = false;
	        this.IsAutoGainTVGBL = false;
	        this.IsAutoThresholdL = false;
	        this.IsAutoPulseWidthL = false;
	        this.IsAutoRangeL = false;
	        this.IsAutoPowerH = false;
	        this.IsAutoGainTVGBH = false;
	        this.IsAutoThresholdH = false;
	        this.IsAutoPulseWidthH = false;
	        this.IsAutoRangeH = false;
	        this.TrackSpeedL = 6;
	        this.TrackSpeedH = 9;
	        this.ErrorValueNumL = 5;
	        this.ErrorValueNumH = 5;
	        // The field gets 0.2 and is then overwritten through the property, so the high blind
	        // zone ends at 0.5. The low one goes from 0.8 to 1.0.
	        this.highBlindZone = 0.2f;
	        this.HighBlindZone = 0.5f;
	        this.lowBlindZone = 0.8f;
	        this.LowBlindZone = 1f;
	        this.IsManualCatchL = 0;
	        this.CatchValueL = 0f;
	        // The byte flags here take 0 or 1. Manual catch is off with a catch value of 0, and
	        // the percentage gate is on at 10.
	        this.IsPercentageGateL = 1;
	        this.PercentageGateL = 10;
	        this.ValueGateL = 0.5f;
	        this.IsManualCatchH = 0;
	        this.CatchValueH = 0f;
	        this.IsPercentageGateH = 1;
	        this.PercentageGateH = 10;
	        this.ValueGateH = 0.5f;
	        // Clears L flags already set false above, so the final state is unchanged.
	        this.DFAutoControlParamL();
	    }
	}
}
