using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppLauncher;
using Parts.Tests.SurveyLib;
using Xunit;

namespace Parts.Tests.SounderSurvey
{
    public class CrashReportTests
    {
        /// <summary>
        /// Run in the tests' folder as the program's folder: an error reaching the survey program's handler is
        /// written to troubleShoot\&lt;date&gt;-&lt;time&gt;.temp there.
        /// </summary>
        private static void CrashScenario()
        {
            string folder = Path.Combine(Application.StartupPath, "troubleShoot");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            typeof(StartupController).GetMethod("OnThreadException", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("sounder lost")) });
            string report = File.ReadAllText(Directory.GetFiles(folder, "*.temp").Single());
            Directory.Delete(folder, true);
            if (!report.Contains("InvalidOperationException: sounder lost"))
                throw new Exception("report: " + report);
        }

        [Fact]
        public void ErrorIsWrittenToTheTroubleShootFolder()
        {
            ProgramFolder.Run(typeof(CrashReportTests).FullName, nameof(CrashScenario));
        }
    }
}
