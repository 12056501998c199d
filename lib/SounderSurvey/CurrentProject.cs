using System;
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector.FunctionClass;

namespace AppLauncher
{
    /// <summary>
    /// What the survey window reads at start: the program's display settings, and the project whose file is
    /// named on the command line (SounderSurvey.exe &lt;project&gt;.hmx) as the open project.
    /// </summary>
    internal static class CurrentProject
    {
        internal static void Open()
        {
            HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig();
            HiMaxSys.CurrentDisplayConfig.LoadParam();
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length < 2)
            {
                return;
            }
            string path = Path.GetFullPath(args[1]);
            HiMaxTask task = new SingleHiMaxTask().CreateFromFile(path);
            if (task != null)
            {
                HiMaxSys.ProjectTask = task;
                HiMaxSys.CurrentProjectPath = path;
            }
        }
    }
}
