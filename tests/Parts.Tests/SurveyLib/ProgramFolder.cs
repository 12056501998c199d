using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Parts.Tests.SurveyLib
{
    /// <summary>
    /// Runs a static scenario of these tests in a process of its own started from the tests' output folder
    /// (ProgramFolderHost.exe), where Application.StartupPath is the folder of Parts.dll as for the survey
    /// program; the test host's own start folder is the SDK's. Another folder that holds ProgramFolderHost.exe
    /// and the assemblies may be given. The process has a home folder of its own, so that what other processes
    /// leave in Mono's settings there (the folder file dialogs start in) doesn't reach it; one that hangs is
    /// ended after ten minutes.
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
            using (TempFolder home = new TempFolder())
            {
                start.EnvironmentVariables["HOME"] = home.Path;
                using (Process process = Process.Start(start))
                {
                    Task<string> errors = process.StandardError.ReadToEndAsync();
                    bool ended = process.WaitForExit(600000);
                    if (!ended)
                        process.Kill();
                    process.WaitForExit();
                    Assert.True(ended, "The scenario did not end within ten minutes.");
                    Assert.True(process.ExitCode == 0, errors.Result);
                }
            }
        }
    }
}
