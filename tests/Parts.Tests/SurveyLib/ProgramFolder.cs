using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Parts.Tests.SurveyLib
{
    /// <summary>
    /// Runs a static scenario of these tests in a process of its own started from the tests' output folder
    /// (ProgramFolderHost.exe), where Application.StartupPath is the folder of Parts.dll as for the survey
    /// program; the test host's own start folder is the SDK's. Another folder that holds ProgramFolderHost.exe
    /// and the assemblies may be given.
    /// </summary>
    internal static class ProgramFolder
    {
        public static void Run(string type, string method, string folder = null)
        {
            folder = folder ?? AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "ProgramFolderHost.exe") + "\" " + type + "." + method);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, errors);
            }
        }
    }
}
