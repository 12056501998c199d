using System;
using System.Windows.Forms;

namespace Launcher
{
    internal static class Program
    {
        /// <summary>
        /// Opens the project file named as the first argument (.hmx) as the current project, as the survey
        /// program does, then shows the list of windows.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppLauncher.CurrentProject.Open();
            Application.Run(new LauncherForm());
        }
    }
}
