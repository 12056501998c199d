using System.Globalization;
using System.Resources;

namespace SounderSurvey.Properties
{
    /// <summary>Resources of SounderSurvey: the texts come from src/Properties/Resources.resx beside the part.</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SounderSurvey.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string LayoutLoadFailed { get { return ResourceManager.GetString("LayoutLoadFailed", Culture); } }
    }
}
