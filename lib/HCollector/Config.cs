using System;
using System.IO;

namespace HCollector
{
    /// <summary>
    /// Installation settings of the survey software (HiMaxSys.Config).
    /// </summary>
    public class Config
    {
        /// <summary>
        /// The program's folder, ending with a separator; images and templates sit below it.
        /// </summary>
        public string Path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;

        /// <summary>
        /// Fixed texts shared by the windows.
        /// </summary>
        public static class HiPublicConfig
        {
            /// <summary>
            /// Prefix of a map scale shown as "1:n"; readers skip exactly these two characters.
            /// </summary>
            public const string ScaleValueBlank = "1:";
        }
    }
}
