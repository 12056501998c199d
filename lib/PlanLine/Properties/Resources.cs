using System.Drawing;
using System.Globalization;
using System.Resources;

namespace PlanLine.Properties
{
    /// <summary>
    /// Resources of PlanLine: the texts come from Properties/Resources.resx beside the part; the images
    /// (button icons, the toolbar's button background) are blank; the entries under obfuscated names are a
    /// hidden table and return no text.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("PlanLine.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string InnerRadiusError { get { return ResourceManager.GetString("InnerRadiusError", Culture); } }
        internal static string ChannelLine_Text { get { return ResourceManager.GetString("ChannelLine_Text", Culture); } }
        internal static string AreaLine_Text { get { return ResourceManager.GetString("AreaLine_Text", Culture); } }
        internal static string VerticalLine_Text { get { return ResourceManager.GetString("VerticalLine_Text", Culture); } }
        internal static string ParallelLine_Text { get { return ResourceManager.GetString("ParallelLine_Text", Culture); } }
        internal static string NoPoints_error { get { return ResourceManager.GetString("NoPoints_error", Culture); } }
        internal static string CrossLine_Tips { get { return ResourceManager.GetString("CrossLine_Tips", Culture); } }
        internal static string CrossLine_StartEndTips { get { return ResourceManager.GetString("CrossLine_StartEndTips", Culture); } }
        internal static string ImportSucceeded { get { return ResourceManager.GetString("ImportSucceeded", Culture); } }
        internal static string ImportFailed { get { return ResourceManager.GetString("ImportFailed", Culture); } }
        internal static string FileOperError { get { return ResourceManager.GetString("FileOperError", Culture); } }

        internal static Bitmap CoordUnit { get { return new Bitmap(16, 16); } }
        internal static Bitmap SwitchUnit { get { return new Bitmap(16, 16); } }
        internal static Bitmap ToolButtonBack { get { return new Bitmap(32, 32); } }

        internal static string h27q0WIG5q() { return string.Empty; }
        internal static string yIE648gEnB() { return string.Empty; }
        internal static string yxu6Z45CAI() { return string.Empty; }
    }
}
