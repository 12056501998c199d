using System;
using System.IO;
using System.Windows.Forms;
using HCollector.DataSturct;
using QUADATIA.CoordLib;
using SCollector.FunctionClass;

namespace Launcher
{
    internal static class Program
    {
        /// <summary>
        /// Opens the project file named as the first argument (.hmx) as the current project, then shows the
        /// list of windows.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SingleDisplayConfig displayConfig = new SingleDisplayConfig();
            displayConfig.LoadParam();
            HiMaxSys.CurrentDisplayConfig = displayConfig;
            if (args.Length > 0)
            {
                OpenProject(Path.GetFullPath(args[0]));
            }
            Application.Run(new LauncherForm());
        }

        /// <summary>
        /// Makes the project file the current project: its task, its path, and the coordinate system of its
        /// dam file ("DamName_大坝配置.nmx" in the project's dam folder) when that file holds one.
        /// </summary>
        private static void OpenProject(string projectFile)
        {
            SingleHiMaxTask task = new SingleHiMaxTask();
            if (!task.LoadParam(projectFile))
            {
                return;
            }
            HiMaxSys.ProjectTask = task;
            HiMaxSys.CurrentProjectPath = projectFile;
            string damFile = Path.Combine(Path.Combine(Path.GetDirectoryName(projectFile), "大坝"), task.ProjectCoord.DamName + "_大坝配置.nmx");
            bool ok;
            QUADATIADatumPar datumPar = DatumReader.ReadDatumPar(damFile, out ok, "");
            if (ok)
            {
                HiMaxSys.CurrentCoord.DatumPar = datumPar;
            }
        }
    }
}
