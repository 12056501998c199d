using System;
using System.IO;
using DataProcessLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.DataProcessLib
{
    public class SamplingClassTests
    {
        private static SingleRecord Record(int second, double high, double low, SingleRecord.DepthQuality quality)
        {
            return new SingleRecord { Time = new DateTime(2024, 5, 6, 7, 8, second), SampleDepthH = high, SampleDepthL = low, SampleQuality = quality, RecordNumber = second };
        }

        private static void WriteSurvey(string path)
        {
            SurveyFile file = new SurveyFile { SrcSoftware = HiMaxType.DualFrequency };
            Assert.True(file.Open(path, OpenMode.Write));
            file.Write(Record(0, 10.0, 11.0, SingleRecord.DepthQuality.HeavyDepth | SingleRecord.DepthQuality.LightDepth));
            // Fixes, headings, attitude and track points sit between the soundings; reading soundings skips them.
            file.Write(new GPSInfo { Time = DateTime.Now, Latitude = 30.5, Quality = GPSInfo.GPSQuality.Fixed });
            file.Write(new HeadingInfo { Time = DateTime.Now, Heading = 92.5 });
            file.Write(new RPHInfo { Time = DateTime.Now, Roll = 1.5 });
            file.Write(new TrackRecord { Time = DateTime.Now, SampleB = 30.5, MarkNumber = 1 });
            file.Write(Record(1, 10.5, 0.0, SingleRecord.DepthQuality.HeavyDepth | SingleRecord.DepthQuality.AlgorithmCommendHF));
            file.Write(Record(2, 11.0, 12.0, SingleRecord.DepthQuality.HeavyDepth | SingleRecord.DepthQuality.LightDepth | SingleRecord.DepthQuality.Mark));
            file.Close();
        }

        [Fact]
        public void SurveyFilesAreListedAndReadAsDualFrequencyDepthsWithSavedEdits()
        {
            using (TempFolder dir = new TempFolder())
            {
                string rec = dir.File("Record") + Path.DirectorySeparatorChar, res = dir.File("Result") + Path.DirectorySeparatorChar;
                new SamplingClass(rec, res).LoadFileList();
                WriteSurvey(rec + "A.gcd");
                File.WriteAllText(rec + "notes.txt", "");
                File.WriteAllText(res + "A_res.res", "");
                File.WriteAllLines(res + "Result.log", new[] { "A:A_res" });

                SamplingClass sampling = new SamplingClass(rec, res);
                sampling.LoadFileList();
                FileAttribute file = Assert.Single(sampling.FileList);
                Assert.Equal("A", file.FileName);
                Assert.Equal(res + "A.temp", file.FileTempPath);
                Assert.Equal("A_res", file.SamplingFile);

                sampling.CurrentFile = file;
                Assert.True(sampling.ReadSurveydata());
                ProcessData[] data = sampling.ProcessDataList;
                Assert.Equal(3, data.Length);
                Assert.Equal(HiMaxType.DualFrequency, file.GcdType);
                Assert.Equal(DepthModel.DoubleModel, file.DepthM);
                Assert.Equal(new[] { 10.5, 0.0 }, data[1].DepthData.Depth_Edit);
                Assert.Equal(new[] { 0, 1 }, data[1].DepthData.Quality);
                Assert.Equal(new[] { 1, 0 }, data[1].DepthData.Valid);
                Assert.Equal(2, data[2].PointName);

                data[1].DepthData.Depth_Edit[0] = 10.25;
                data[1].IsSampled = data[2].IsSampled = true;
                Assert.True(ProjectMapFileEx.WriteTempFile(file.FileTempPath, ProcessData.ProsessToTemp(data)));
                ResPointData[] result = ProcessData.ProcessToResult(data);
                Assert.Equal(new[] { 2, 3 }, Array.ConvertAll(result, r => r.Code));
                Assert.Equal(10.25, result[0].OrgData.SampleDepthH);

                SamplingClass again = new SamplingClass(rec, res);
                again.LoadFileList();
                again.CurrentFile = again.FileList[0];
                Assert.True(again.ReadSurveydata());
                Assert.Equal(10.25, again.ProcessDataList[1].DepthData.Depth_Edit[0]);
                Assert.True(again.ProcessDataList[2].IsSampled);
                Assert.False(again.ProcessDataList[0].IsSampled);

                File.WriteAllText(rec + "B.gcd", "not a survey file");
                again.LoadFileList();
                again.CurrentFile = Array.Find(again.FileList, f => f.FileName == "B");
                Assert.False(again.ReadSurveydata());
                Assert.Equal(3, again.ProcessDataList.Length);
            }
        }
    }
}
