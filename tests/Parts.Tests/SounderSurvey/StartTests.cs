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
        /// SounderSurvey.exe started as the user starts it, on a project file that doesn't exist yet: it makes
        /// the new project there (no devices set: the window runs its simulation), the survey window loads it
        /// (its marks file appears there), shows and runs on without a crash report.
        /// </summary>
        [Fact]
        public void ProgramMakesTheNewProjectItIsGivenAndOpensTheSurveyWindowOnIt()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string reports = Path.Combine(folder, "troubleShoot");
            using (TempFolder project = new TempFolder())
            {
                string file = Path.Combine(project.Path, "P1", "P1.hmx");
                string[] before = Directory.Exists(reports) ? Directory.GetFiles(reports) : new string[0];

                ProcessStartInfo start = new ProcessStartInfo("mono", "SounderSurvey.exe \"" + file + "\"");
                start.WorkingDirectory = folder;
                start.UseShellExecute = false;
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process program = Process.Start(start))
                {
                    try
                    {
                        Assert.True(UiDriver.WaitFor(() => program.HasExited || File.Exists(Path.Combine(project.Path, "P1", "MarkPoint.cm")), 60000));
                        Assert.Equal("P1", new SingleHiMaxTask().CreateFromFile(file).ProjectCoord.DamName);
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
