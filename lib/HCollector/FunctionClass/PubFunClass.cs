using System.IO;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// Shared path helpers of the sounder settings (SounderConfig.DFLoadParam).
    /// </summary>
    public static class PubFunClass
    {
        /// <summary>
        /// Joins a folder, an optional sub-folder (null or empty for none) and a file name into one path.
        /// </summary>
        public static string MergeFilePath(string filePath, string fileName, string subPath)
        {
            return Path.Combine(filePath, subPath ?? string.Empty, fileName);
        }
    }
}
