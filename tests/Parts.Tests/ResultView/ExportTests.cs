using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ResultView;
using SCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.ResultView
{
    /// <summary>Exports as the batch processing (IntelligentProcess) makes them: OutPutResultFile of a new ResultFileManagerForm.</summary>
    public class ExportTests
    {
        private static string R(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void ResultFilesAreExportedInEachFormat()
        {
            using (ResultProject project = new ResultProject())
            {
                List<ResFileInfo> files = new List<ResFileInfo> { project.Write("a", 1, 2, 3320000, 500000), project.Write("b", 1, 1, 3320100, 500000) };
                List<string> names = new List<string> { "a", "b" };
                ResPointData[] points = files.SelectMany(f => f.Points).ToArray();
                ResultFileManagerForm export = new ResultFileManagerForm();
                Func<int, string> combined = type =>
                {
                    string path = project.Project.Folder.File("all" + type);
                    export.OutPutResultFile(path, type, files, names, true, true);
                    return path;
                };
                // Codes run on over the files; the depth is the result with its sign turned.
                string[] dat = points.Select((p, i) => (i + 1) + ",," + R(p.OrgData.SampleEast) + "," + R(p.OrgData.SampleNorth) + "," + R(p.OrgData.SampleDepthH)).ToArray();
                Assert.Equal(dat, File.ReadAllLines(combined(0)));
                Assert.Equal(points.Select(p => R(p.OrgData.SampleNorth) + " " + R(p.OrgData.SampleEast) + " " + R(p.OrgData.SampleDepthH)), File.ReadAllLines(combined(1)));
                Func<ResPointData, string> time = p => p.OrgData.Time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                Assert.Equal(points.Select((p, i) => (i + 1) + "," + R(p.OrgData.SampleNorth) + "," + R(p.OrgData.SampleEast) + "," + R(p.OrgData.SampleDepthH) + "," + time(p)), File.ReadAllLines(combined(2)));
                Assert.Equal(points.Select((p, i) => (i + 1) + "," + R(p.OrgData.SampleB) + "," + R(p.OrgData.SampleL) + "," + R(p.OrgData.SampleDepthH) + "," + time(p)), File.ReadAllLines(combined(3)));
                Assert.Equal(points.Select(p => R(p.OrgData.SampleB) + " " + R(p.OrgData.SampleL) + " " + R(p.OrgData.SampleDepthH)), File.ReadAllLines(combined(4)));
                Assert.Equal(points.Select(p => R(p.OrgData.SampleB) + " " + R(p.OrgData.SampleL) + " " + R(p.OrgData.SampleDepthH) + " " + time(p)), File.ReadAllLines(combined(5)));
                // DXF: a point and a label of the result for each sounding.
                string[] dxf = File.ReadAllLines(combined(6));
                Assert.Equal(points.Select(p => (-p.OrgData.SampleDepthH).ToString("f3")), dxf.Where(l => l.StartsWith("-") && l.Contains(".") && l.Length == 6));

                // One file a result file in the folder (the low frequency here): codes start again, XYZ
                // keeps its extension, the other point formats get .dat, DXF .dxf.
                string folder = project.Project.Folder.File("each");
                Directory.CreateDirectory(folder);
                export.OutPutResultFile(folder, 0, files, names, false, false);
                export.OutPutResultFile(folder, 1, files, names, false, false);
                export.OutPutResultFile(folder, 6, files, names, false, false);
                Assert.Equal(new[] { "a.dat", "a.dxf", "a.xyz", "b.dat", "b.dxf", "b.xyz" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                ResPointData last = files[1].Points[0];
                Assert.Equal("1,," + R(last.OrgData.SampleEast) + "," + R(last.OrgData.SampleNorth) + "," + R(last.OrgData.SampleDepthL), File.ReadAllLines(Path.Combine(folder, "b.dat")).Single());
                // The DXF label shows the low-frequency result too.
                Assert.Contains((-last.OrgData.SampleDepthL).ToString("f3"), File.ReadAllLines(Path.Combine(folder, "b.dxf")));
            }
        }

        [Fact]
        public void CustomLayoutWritesItsColumnsWithItsSeparator()
        {
            using (ResultProject project = new ResultProject())
            {
                List<ResFileInfo> files = new List<ResFileInfo> { project.Write("a", 1, 2, 3320000, 500000), project.Write("b", 1, 1, 3320100, 500000) };
                ResultFileManagerForm export = new ResultFileManagerForm();
                // The layout the export dialog hands over (the dialog itself can't open: see README).
                OutPutCustomFormat layout = new OutPutCustomFormat { data = new[] { OutPutDepthAttr.code, OutPutDepthAttr.LineName, OutPutDepthAttr.North, OutPutDepthAttr.DepthDiff, OutPutDepthAttr.RelativeHeightLow }, Separator = ';' };
                typeof(ResultFileManagerForm).GetField("outputFormat", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).SetValue(export, layout);
                string path = project.Project.Folder.File("custom.txt");
                export.OutPutResultFile(path, 7, files, new List<string> { "a", "b" }, true, true);
                string[] lines = File.ReadAllLines(path);
                Assert.Equal("Point;Survey line;X;Depth difference, low - high (m);Sounding, low frequency (m)", lines[0]);
                ResPointData p = files[1].Points[0];
                // The low-frequency depth is 0.2 m deeper; the sounding is the low-frequency result with its sign turned.
                Assert.Equal("3;b;" + p.OrgData.SampleNorth.ToString("F3") + ";0.200;" + p.OrgData.SampleDepthL.ToString("F3"), lines[3]);
                Assert.Equal(4, lines.Length);
            }
        }
    }
}
