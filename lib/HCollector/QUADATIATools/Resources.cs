using System.Drawing;

namespace HCollector.QUADATIATools
{
    /// <summary>
    /// The survey program's shared pictures and its numbered string table. The toolbar background is a blank
    /// picture; the numbered strings are a hidden table and give no text.
    /// </summary>
    public class Resources
    {
        private static Resources instance;

        /// <summary>Where the toolbar buttons' background picture lies.</summary>
        public static string ToolPath = "Tool";

        public static Resources Instance()
        {
            if (instance == null)
                instance = new Resources();
            return instance;
        }

        public Image GetBackgroundImage(string path)
        {
            return new Bitmap(32, 32);
        }

        public static string GetString(int id)
        {
            return string.Empty;
        }
    }
}
