using System.IO.Compression;

namespace compression
{
    /// <summary>Zip files of the chart updates.</summary>
    public static class ZipClass
    {
        /// <summary>Unpacks every file of the zip into the folder, keeping the zip's sub-folders.</summary>
        public static void UnZipFile(string zipFile, string folder)
        {
            ZipFile.ExtractToDirectory(zipFile, folder);
        }
    }
}
