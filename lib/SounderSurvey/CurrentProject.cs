using System;
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CoordLib;
using SCollector.FunctionClass;

namespace AppLauncher
{
    /// <summary>
    /// What the survey window reads at start: the program's display settings, and the project whose file is
    /// named on the command line (SounderSurvey.exe &lt;project&gt;.hmx) as the open project, with the
    /// coordinate system of its dam file ("DamName_大坝配置.nmx" in the project's dam folder) when that file
    /// holds one. A project file that doesn't exist is created there first, as a new project of that name. The
    /// start of the other windows (Launcher.exe) opens its project here too.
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
            if (task == null && !File.Exists(path) && new SingleHiMaxTask().CreateNewProject(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path)))
            {
                task = new SingleHiMaxTask().CreateFromFile(path);
            }
            if (task != null)
            {
                HiMaxSys.ProjectTask = task;
                HiMaxSys.CurrentProjectPath = path;
                string damFile = Path.Combine(Path.Combine(Path.GetDirectoryName(path), "大坝"), task.ProjectCoord.DamName + "_大坝配置.nmx");
                bool ok;
                QUADATIADatumPar datumPar = DatumReader.ReadDatumPar(damFile, out ok, "");
                if (ok)
                {
                    HiMaxSys.CurrentCoord.DatumPar = datumPar;
                }
            }
        }
    }
}
