using System;
using System.IO;
using SCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>
    /// The display settings of the survey software (HiMaxSys.CurrentDisplayConfig), kept in an INI file.
    /// A product's settings derive from it and read and write their own entries of the same file;
    /// other subsystems' settings sit in other pieces of this partial class.
    /// </summary>
    public partial class DisplayConfig
    {
        /// <summary>
        /// The settings file; the program points it at its settings folder.
        /// </summary>
        public string displayFilePath = Path.Combine(HiMaxSys.Config.Path, "DisplayConfig.ini");

        /// <summary>
        /// How soundings are drawn.
        /// </summary>
        public RecordDisplay RecordParam = new RecordDisplay();

        /// <summary>
        /// Reads the settings; false when the file does not exist.
        /// </summary>
        public virtual bool LoadParam()
        {
            return File.Exists(displayFilePath);
        }

        /// <summary>
        /// Makes sure the settings file exists, for the entries written after this; false when it can't
        /// be created.
        /// </summary>
        public virtual bool SaveParam()
        {
            try
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(displayFilePath));
                Directory.CreateDirectory(folder);
                if (!File.Exists(displayFilePath))
                {
                    File.WriteAllText(displayFilePath, "");
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Save()
        {
            return SaveParam();
        }
    }
}
