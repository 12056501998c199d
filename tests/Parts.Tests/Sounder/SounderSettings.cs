using System;
using System.IO;

namespace Parts.Tests.Sounder
{
    /// <summary>
    /// A project folder holding copies of the sounder settings files shipped with Parts (SounderParam.ini and
    /// Setting\USB Serial Port).
    /// </summary>
    internal sealed class SounderSettings : IDisposable
    {
        private readonly TempFolder root = new TempFolder();
        public readonly string Project;

        public SounderSettings()
        {
            Project = Path.Combine(root.Path, "P1");
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SounderSettings");
            Directory.CreateDirectory(Path.Combine(Project, "Setting"));
            File.Copy(Path.Combine(shipped, "SounderParam.ini"), Path.Combine(Project, "SounderParam.ini"));
            File.Copy(Path.Combine(shipped, "Setting", "USB Serial Port"), Path.Combine(Project, "Setting", "USB Serial Port"));
        }

        public string DFParamFile
        {
            get { return Path.Combine(Project, "SounderParam.ini"); }
        }

        public string SettingFile
        {
            get { return Path.Combine(Project, "Setting", "USB Serial Port"); }
        }

        public void Dispose()
        {
            root.Dispose();
        }
    }
}
