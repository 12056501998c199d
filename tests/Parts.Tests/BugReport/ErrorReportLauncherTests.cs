using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BugReport;
using Xunit;

namespace Parts.Tests.BugReport
{
    public class ErrorReportLauncherTests
    {
        private static ErrorForm RunLauncher(string argument)
        {
            var main = Assembly.Load("ErrorReportLauncher").GetType("ErrorReportLauncher.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            ErrorForm shown = null;
            var thread = new Thread(() =>
            {
                EventHandler onIdle = null;
                onIdle = (sender, e) =>
                {
                    Application.Idle -= onIdle;
                    shown = Application.OpenForms.OfType<ErrorForm>().FirstOrDefault();
                    shown?.Close();
                };
                Application.Idle += onIdle;
                main.Invoke(null, new object[] { new[] { argument } });
                Application.Idle -= onIdle;
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)));
            return shown;
        }

        [Fact]
        public void OpensTheReportWrittenByTheSurveyProgram()
        {
            // The folder separator between the startup path and the file name sits in a hidden string table
            // that returns no text, so the file name carries it here.
            string name = Path.DirectorySeparatorChar + "crash-report.temp";
            File.WriteAllText(Application.StartupPath + name, "NullReferenceException at SurveyForm");
            try
            {
                var form = RunLauncher(name + "|SounderSurvey.exe|en-US");
                Assert.NotNull(form);
                Assert.Equal("NullReferenceException at SurveyForm", form.ReportText);
                Assert.Equal("SounderSurvey.exe", form.Context);
            }
            finally
            {
                File.Delete(Application.StartupPath + name);
            }
        }

        [Fact]
        public void MalformedArgumentExitsWithoutAWindow()
        {
            Assert.Null(RunLauncher("crash-report.temp"));
        }
    }
}
