using System;
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace Parts.Tests.SurveyLib
{
    /// <summary>
    /// An open project in a temp folder: HiMaxSys's project path and task point at it (with a Gauss-Krueger
    /// plane about 120°E as its coordinate system) until Dispose puts the old ones back.
    /// </summary>
    internal sealed class SurveyProject : IDisposable
    {
        private readonly string oldPath = HiMaxSys.CurrentProjectPath;
        private readonly HiMaxTask oldTask = HiMaxSys.ProjectTask;
        private readonly CoordConvert oldCoord = HiMaxSys.CurrentCoord;
        public readonly TempFolder Folder = new TempFolder();
        public readonly HiMaxTask Task = new HiMaxTask();

        public SurveyProject()
        {
            Task.ProjectInfo.ProjectNumber = "P7";
            HiMaxSys.ProjectTask = Task;
            HiMaxSys.CurrentProjectPath = Folder.File("P7.hmx");
            HiMaxSys.CurrentCoord = new CoordConvert(120.0);
        }

        public void Dispose()
        {
            HiMaxSys.CurrentProjectPath = oldPath;
            HiMaxSys.ProjectTask = oldTask;
            HiMaxSys.CurrentCoord = oldCoord;
            Folder.Dispose();
        }
    }
}
