/*
 * A HiMaxTask variant that adds a sound velocity, stored in its own INI section next to the base
 * project parameters. LoadParam reads the velocity and then defers to the base load. SaveParam
 * saves the base parameters first and only then writes the velocity. CreateNewProject fills a
 * project folder from default files and writes a .hmx from a fresh instance. CreateFromFile loads
 * such a file and returns null on failure.
 */
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector.DataStruct;

namespace SCollector.FunctionClass
{
    public class SingleHiMaxTask : HiMaxTask
    {
        public SounderVelocity SounderVelocity = new SounderVelocity();
        public SingleHiMaxTask()
        {
            // 1500 is the default, and LoadParam falls back to it too.
            SounderVelocity.Velocity = 1500.0;
        }

        public override bool LoadParam(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            INIClass iNIClass = new INIClass(filePath);
            string section = "";
            section = "声速配置";
            try
            {
                // A missing key or unparsable text ends up in the catch, which restores 1500
                // instead of failing the load.
                SounderVelocity.Velocity = double.Parse(iNIClass.ReadString(section, "声速"));
            }
            catch
            {
                SounderVelocity.Velocity = 1500.0;
            }
            // Only the base load decides the result; a bad velocity never makes it false.
            return base.LoadParam(filePath);
        }

        public override bool SaveParam(string filePath)
        {
            // If the base save fails, the velocity is not written either.
            if (!base.SaveParam(filePath))
            {
                return false;
            }
            try
            {
                INIClass iNIClass = new INIClass(filePath);
                string section = "";
                section = "声速配置";
                // "F0" rounds to a whole number, e.g. 1483.6 is saved as "1484", so fractions are
                // lost on reload.
                iNIClass.WriteValue(section, "声速", SounderVelocity.Velocity.ToString("F0"));
            }
            catch
            {
                return false;
            }
            return true;
        }

        public override bool CreateNewProject(string directory, string name)
        {
            // Builds a new instance instead of using this one, so the new project gets default
            // parameters, not the caller's current ones.
            SingleHiMaxTask singleHiMaxTask = new SingleHiMaxTask();
            try
            {
                singleHiMaxTask.CreateProjectDirectory(directory);
                // The dam config is copied under a name derived from the project, overwriting any
                // existing file.
                File.Copy(HiMaxSys.DefaultDamPath, directory + "\\大坝\\" + name + "_大坝配置.nmx", true);
                singleHiMaxTask.ProjectCoord.DamName = name;
                singleHiMaxTask.BoatShape.ContourName = Path.GetFileNameWithoutExtension(HiMaxSys.DefaultShipFile);
                File.Copy(HiMaxSys.DefaultShipFile, directory + "\\船型\\" + singleHiMaxTask.BoatShape.ContourName + ".nmx", true);
                // The sounder settings shipped beside the program (SounderSettings), which the sounder windows
                // read from the project folder only.
                string settings = Path.Combine(HiMaxSys.Config.Path, "SounderSettings");
                foreach (string file in Directory.GetFiles(settings, "*", SearchOption.AllDirectories))
                {
                    // Strips the settings folder prefix and appends the rest to directory, keeping
                    // the subfolder layout, e.g. SounderSettings\a\b.ini becomes
                    // directory\a\b.ini.
                    string target = directory + file.Substring(settings.Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
            }
            catch
            {
                // Any failure in creating folders or copying returns false, and the .hmx is then
                // not written.
                return false;
            }
            return singleHiMaxTask.SaveParam(directory + "\\" + name + ".hmx");
        }

        /// <summary>
        /// Ignores this instance's state and returns a freshly loaded task.
        /// </summary>
        public override HiMaxTask CreateFromFile(string filePath)
        {
            SingleHiMaxTask singleHiMaxTask = new SingleHiMaxTask();
            if (singleHiMaxTask.LoadParam(filePath))
            {
                return singleHiMaxTask;
            }
            return null;
        }
    }
}
