/*
 * Carries per-file settings: the GcdType, data, temp and sampling file paths, file name, depth
 * mode and smoothing mode; the constructor sets every string field to empty rather than null.
 */
using HCollector;
using HCollector.DataSturct;


namespace DataProcess
{
    public class FileAttribute
    {
        public enum DepthModel { HighFrequncy = 0, LowFrequncy = 1, };
        public enum SmoothModel { None, m3, m5, m7, m9, m11 };

        public HiMaxType GcdType;

        public string FileDatapath;

        public string FileTempPath;

        public string FileName;

        public string SamplingFile;

        public DataProcess.DepthModel DepthM;

        public DataProcess.SmoothModel EditModel;

        public FileAttribute()
        {
            FileName = "";
            FileDatapath = "";
            FileTempPath = "";
            SamplingFile = "";
        }
    }

}
