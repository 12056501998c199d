using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using SCollector.FunctionClass;

namespace DataProcess
{
    internal static partial class ProcessHelpers
    {
        #region Sampling window (SamplingForm)

        internal static object GetErrorPositions(ProcessData[] data) { return ClassFilter.GetErrPos(data); }
        internal static object GetProcessDataList(SamplingClass sampling) { return sampling.ProcessDataList; }
        internal static void LoadSamplingFiles(SamplingClass sampling) { sampling.LoadFileList(); }
        internal static void RefreshDepthData(DepthControl control, ProcessData[] data, WaveData[] waves) { control.UpdataData(data, waves); }
        internal static void SetDepthData(DepthControl control, ProcessData[] data) { control.DepthData = data; }
        internal static void PushWaveData(DepthControl control, WaveData[] waves) { control.UpdateWave(waves); }
        internal static object ReadResultFile(object path) { return ProjectMapFileEx.ReadResFile((string)path); }
        internal static object ReadTempDataFile(string path) { return ProjectMapFileEx.ReadTempFile(path); }

        /// <summary>The message shown when a survey file can't be read: a hidden table.</summary>
        internal static object GetSamplingResource() { return ""; }

        #endregion
    }
}
