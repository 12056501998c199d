using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using TideCorrect.FunctionClass;
using Xunit;

namespace Parts.Tests.TideCorrect
{
    /// <summary>What the tide tests share: stations made in memory, result files written with SCollector.FunctionClass's writer, dialogs answered.</summary>
    internal static class TideHelpers
    {
        public static readonly DateTime SurveyDay = new DateTime(2024, 5, 6);

        /// <summary>A station at (x, y) whose levels are given as (minutes after 08:00, level).</summary>
        public static TideFile Station(string path, string name, double x, double y, params double[] minuteLevel)
        {
            TideFile file = new TideFile(path);
            file.StationName = name;
            file.X = x;
            file.Y = y;
            file.TideData = Enumerable.Range(0, minuteLevel.Length / 2)
                .Select(i => new TideData(SurveyDay.AddHours(8).AddMinutes(minuteLevel[2 * i]), minuteLevel[2 * i + 1])).ToArray();
            return file;
        }

        /// <summary>A result file whose soundings are taken every 10 minutes from 08:00 at the given plane positions.</summary>
        public static void Result(string path, params double[] northEast)
        {
            ResFileInfo info = new ResFileInfo();
            info.RecordTime = "2024-05-06 08:00:00";
            info.Points = Enumerable.Range(0, northEast.Length / 2).Select(i =>
            {
                ResPointData p = new ResPointData();
                p.OrgData.Time = SurveyDay.AddHours(8).AddMinutes(10 * i);
                p.OrgData.SampleNorth = northEast[2 * i];
                p.OrgData.SampleEast = northEast[2 * i + 1];
                p.OrgData.SampleDepthH = 5;
                return p;
            }).ToArray();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Assert.True(ProjectMapFileEx.WriteResFile(path, info));
        }

        public static float[] Tides(string path)
        {
            ResFileInfo info = ProjectMapFileEx.ReadResFile(path);
            Assert.True(info.bTideCorrect);
            return info.Points.Select(p => p.TideCorrect).ToArray();
        }

        /// <summary>Runs the action on the next dialog of type T once it shows (a modal dialog blocks the test's own code).</summary>
        public static void When<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            UiDriver.WhenShown(act, match);
        }

        /// <summary>Answers the next message box with OK once it shows.</summary>
        public static void WhenMessageBox()
        {
            When<Form>(box =>
            {
                box.DialogResult = DialogResult.OK;
                box.Close();
            }, UiDriver.IsMessageBox);
        }
    }
}
