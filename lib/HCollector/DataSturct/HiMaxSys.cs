using System;
using System.IO;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>
    /// The survey software's global state (current project, coordinate system, display settings, theme, licence
    /// dongle). The parts reach it as HiMaxSys (and, in older files, as TalsaTecSys: the same global).
    /// Each subsystem's members sit in a piece of this partial class beside it; this piece holds the core:
    /// the open project, its display settings, the software type and the installed template and format files.
    /// </summary>
    public static partial class HiMaxSys
    {
        /// <summary>
        /// Seconds the computer clock runs ahead of the last PPS pulse time (negative: behind).
        /// </summary>
        public static double PpsAdjustTime;

        /// <summary>
        /// The open project's task (ship, coordinates, devices). Set by the program when a project is opened.
        /// </summary>
        public static HiMaxTask ProjectTask;

        /// <summary>
        /// Full path of the open project file (.hmx); the project's folders sit beside it.
        /// </summary>
        public static string CurrentProjectPath = "";

        /// <summary>
        /// The display settings in use. Set by the program at start.
        /// </summary>
        public static DisplayConfig CurrentDisplayConfig;

        /// <summary>
        /// Which product variant runs (single or dual frequency sounder ...).
        /// </summary>
        public static HiMaxType SoftwareType = HiMaxType.SingleFrequency;

        /// <summary>
        /// Installation paths of the program.
        /// </summary>
        public static Config Config = new Config();

        /// <summary>
        /// Dam configuration template copied into every new project.
        /// </summary>
        public static string DefaultDamPath = Path.Combine(Config.Path, "Template", "DefaultDam.nmx");

        /// <summary>
        /// Ship outline template copied into every new project; its name is the project's contour name, which
        /// the survey window reads from &lt;program&gt;\Image\&lt;contour name&gt;.
        /// </summary>
        public static string DefaultShipFile = Path.Combine(Config.Path, "Image", "DefaultShip");

        /// <summary>
        /// Folder of the user-defined import and export formats (ends with a separator).
        /// </summary>
        public static string UserFormatDirectoy = Path.Combine(Config.Path, "UserFormat") + Path.DirectorySeparatorChar;

        /// <summary>
        /// Saves the given display settings to their file.
        /// </summary>
        public static bool SaveDisplayConfig(DisplayConfig config)
        {
            return config.SaveParam();
        }
    }
}
