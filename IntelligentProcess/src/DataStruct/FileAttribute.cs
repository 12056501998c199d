/*
 * Groups a file's data and temporary paths, name and sampling file with its depth and smoothing
 * models. The constructor empties the four strings and leaves the other fields at their defaults.
 */
namespace IntelligentProcess.DataStruct
{
    public class FileAttribute//存储文件基础属性
    {
        public HCollector.DataSturct.HiMaxType GcdType;
        public string FileDatapath;//文件路径
        public string FileTempPath;//文件路径
        public string FileName;//文件名字

        public string SamplingFile;
        public DepthModel DepthM;
        public SmoothModel EditModel;
        public FileAttribute()
        {
            FileDatapath = "";
            FileName = "";
            SamplingFile = "";
            FileTempPath = "";
        }
    }
}
