using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.SounderSurvey
{
    public class StartTests
    {
        /// <summary>
        /// SounderSurvey.exe started as the user starts it, on a new project (no devices set: the window runs
        /// its simulation): the survey window loads the project (its marks file appears there), shows and runs
        /// on without a crash report.
        /// </summary>
        [Fact]
        public void ProgramOpensTheSurveyWindowOnTheProjectItIsGiven()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string reports = Path.Combine(folder, "troubleShoot");
            using (TempFolder project = new TempFolder())
            {
                string file = Path.Combine(project.Path, "P1.hmx");
                Assert.True(new SingleHiMaxTask().CreateNewProject(project.Path, "P1"));
                string[] before = Directory.Exists(reports) ? Directory.GetFiles(reports) : new string[0];

                ProcessStartInfo start = new ProcessStartInfo("mono", "SounderSurvey.exe \"" + file + "\"");
                start.WorkingDirectory = folder;
                start.UseShellExecute = false;
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process program = Process.Start(start))
                {
                    try
                    {
                        Assert.True(UiDriver.WaitFor(() => program.HasExited || File.Exists(Path.Combine(project.Path, "MarkPoint.cm")), 60000));
                        // The window shows after it has loaded; a failure there ends the program with a report.
                        Assert.False(UiDriver.WaitFor(() => program.HasExited, 3000), "the program ended");
                        Assert.Equal(before, Directory.Exists(reports) ? Directory.GetFiles(reports) : new string[0]);
                    }
                    finally
                    {
                        if (!program.HasExited)
                            program.Kill();
                        program.WaitForExit(10000);
                        if (Directory.Exists(reports))
                            foreach (string report in Directory.GetFiles(reports).Except(before))
                                File.Delete(report);
                    }
                }
            }
        }
    }
}
