using IntelligentProcess.DataStruct;

namespace IntelligentProcess
{
    /// <summary>
    /// The settings of the batch processing (IntelligentForm; kept by IntelligentConfig in the project folder).
    /// Its parts are value types: each settings dialog edits a copy, and only OK hands it back.
    /// </summary>
    public class IntelligentCfg
    {
        public FilterConfig WaterFilter;
        public FilterConfig HeighFilter;
        public SampleConfig Sample;
        public ResoutputConfig Resoutput;
        public GNSSConfig GNSSFilter;

        /// <summary>With defaults true: median filters of level 1, sampling every 10 m, depth results as DAT,
        /// fixes of any quality; otherwise every setting at its first value.</summary>
        public IntelligentCfg(bool defaults)
        {
            if (!defaults)
                return;
            WaterFilter.FilterMethod = EnumFilterWay.Median;
            WaterFilter.FilterIntensity = 1;
            HeighFilter.FilterMethod = EnumFilterWay.Median;
            HeighFilter.FilterIntensity = 1;
            Sample.SampleMethod = EnumSampleWay.DistenceSample;
            Sample.SampleIntensity = 10;
            Resoutput.ResultData = EnumResoutputData.DataAll;
            Resoutput.Resputefile = EnumResoutputFile.TXT;
            GNSSFilter.GNSSState = EnumGNSS.Single;
        }
    }

    /// <summary>A filter step: the method and its level (the window is five points a level; 0 skips it).</summary>
    public struct FilterConfig
    {
        public EnumFilterWay FilterMethod;
        public int FilterIntensity;
    }

    /// <summary>The sampling step: the method and its interval (metres or seconds).</summary>
    public struct SampleConfig
    {
        public EnumSampleWay SampleMethod;
        public int SampleIntensity;
    }

    /// <summary>The result output: which depths and which export format.</summary>
    public struct ResoutputConfig
    {
        public EnumResoutputData ResultData;
        public EnumResoutputFile Resputefile;
    }

    /// <summary>The least fix quality a sounding keeps.</summary>
    public struct GNSSConfig
    {
        public EnumGNSS GNSSState;
    }
}
