using System;
using System.IO;

namespace QUADATIA
{
    /// <summary>
    /// File helpers of the device drivers (error logs beside the program).
    /// </summary>
    public static class QUADATIA_IO
    {
        /// <summary>
        /// The program's folder, ending with a separator.
        /// </summary>
        public static string CurrentPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static void AppendStringToFile(string path, string text)
        {
            File.AppendAllText(path, text);
        }
    }
}
