using System;
using System.IO;
using Collector;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SurveyLib
{
    public class PLManagerTests
    {
        internal static CommonBaseLine NewLine(string name, double lat, int segments)
        {
            CommonBaseLine line = new CommonBaseLine();
            line.lineName = name;
            line.AddBasePoints(new[] { new PointXY(lat, 120.0), new PointXY(lat, 120.01) });
            for (int i = 0; i < segments; i++)
            {
                Line segment = new Line();
                segment.LineNumber = i + 1;
                segment.AddRange(new[] { new PointXY(lat + i * 0.001, 120.0), new PointXY(lat + i * 0.001, 120.01) });
                line.AddLine(segment);
            }
            return line;
        }

        [Fact]
        public void PlanLinesAreSavedToTheProjectsRedlineFileAndLoadedBackAsTheirOwnTypes()
        {
            ProgramFolder.Run(typeof(PLManagerTests).FullName, nameof(SaveAndLoadScenario));
        }

        internal static void SaveAndLoadScenario()
        {
            using (SurveyProject project = new SurveyProject())
            {
                PLManager manager = new PLManager();
                manager.Add(NewLine("L1", 30.0, 2));
                manager.Add(NewLine("L2", 30.1, 1));
                Assert.True(manager.Save());
                Assert.True(File.Exists(Path.Combine(project.Folder.Path, "P7redline.sw")));

                PLManager loaded = new PLManager();
                Assert.True(loaded.Load());
                Assert.Equal(2, loaded.BaseLinesCount);
                Assert.IsType<CommonBaseLine>(loaded[0]);
                Assert.Equal("L2", loaded[1].lineName);
                Assert.Equal(2, loaded[0].LineCount);
                Assert.Equal(30.001, loaded[0][1][0].dNorth, 9);
                Assert.Equal(120.01, loaded.AllView.ToEast, 9);
                Assert.Equal(30.1, loaded.AllView.ToNorth, 9);

                // Lines added after the load are numbered on from the loaded ones, and from zero after a clear.
                CommonBaseLine added = NewLine("L3", 30.2, 1);
                loaded.Add(added);
                Assert.Equal(3, added[0].totalNum);
                loaded.Clear();
                loaded.Add(added);
                Assert.Equal(0, added[0].totalNum);
            }
        }

        [Fact]
        public void UndoGoesBackToTheLastSavedStateAndRedoForward()
        {
            ProgramFolder.Run(typeof(PLManagerTests).FullName, nameof(UndoRedoScenario));
        }

        internal static void UndoRedoScenario()
        {
            using (new SurveyProject())
            {
                PLManager manager = new PLManager();
                manager.EnableRedo = true;
                manager.Add(NewLine("L1", 30.0, 1));
                manager.Save();
                manager.Add(NewLine("L2", 30.1, 1));
                manager.Save();

                Assert.True(manager.Undo());
                Assert.Equal(1, manager.BaseLinesCount);
                PLManager onDisk = new PLManager();
                onDisk.Load();
                Assert.Equal(1, onDisk.BaseLinesCount);
                Assert.True(manager.Redo());
                Assert.Equal(2, manager.BaseLinesCount);
                Assert.False(manager.Redo());

                // A new edit saved after an undo drops the undone state.
                Assert.True(manager.Undo());
                manager.Add(NewLine("L3", 30.2, 1));
                manager.Save();
                Assert.False(manager.Redo());
                Assert.Equal("L3", manager[1].lineName);
            }
        }

        [Fact]
        public void LinesAreNumberedAcrossContainersAndRenumberedWhenOneIsRemoved()
        {
            using (new SurveyProject())
            {
                PLManager manager = new PLManager();
                CommonBaseLine first = NewLine("L1", 30.0, 3);
                CommonBaseLine second = NewLine("L2", 30.1, 2);
                manager.Add(first);
                manager.Add(second);
                Assert.Equal(new long[] { 3, 4 }, Array.ConvertAll(second.Lines, l => l.totalNum));

                manager.RemoveAt(0);
                Assert.Equal(0, second.lineNum);
                Assert.Equal(new long[] { 0, 1 }, Array.ConvertAll(second.Lines, l => l.totalNum));
            }
        }

        [Fact]
        public void PreviousAndNextLineStepAcrossContainersAndStopAtTheEnds()
        {
            using (new SurveyProject())
            {
                PLManager manager = new PLManager();
                CommonBaseLine first = NewLine("L1", 30.0, 2);
                CommonBaseLine second = NewLine("L2", 30.1, 1);
                manager.Add(first);
                manager.Add(second);

                Line next = manager.GetNextLine(first[1]);
                Assert.Equal(second[0].totalNum, next.totalNum);
                Assert.NotSame(second[0], next);
                Assert.Equal(first[1].totalNum, manager.GetPreLine(second[0]).totalNum);
                Assert.Equal(first[1].totalNum, manager.GetPreLine(first[1]).totalNum + 1);
                Assert.Same(first[0], manager.GetPreLine(first[0]));
                Assert.Same(second[0], manager.GetNextLine(second[0]));
                Assert.Null(manager.GetNextLine(new Line()));
            }
        }
    }
}
