using System.Globalization;
using System.Resources;

namespace SurveyLib.Properties
{
    /// <summary>
    /// The strings of SurveyLib (Resources.resx): layer names and the grid's label formats. The entries the
    /// code reaches by obfuscated names are a hidden table and give no text.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("SurveyLib.Properties.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string _2011_3_7_22051
        {
            get { return ResourceManager.GetString("_2011_3_7_22051", Culture); }
        }

        internal static string GridLayer_Name
        {
            get { return ResourceManager.GetString("GridLayer_Name", Culture); }
        }

        internal static string MarkLayerName
        {
            get { return ResourceManager.GetString("MarkLayerName", Culture); }
        }

        internal static string GridLayer_DrawGridTip_length_unit
        {
            get { return ResourceManager.GetString("GridLayer_DrawGridTip_length_unit", Culture); }
        }

        internal static string GridLayer_DrawGridTip_scale_unit
        {
            get { return ResourceManager.GetString("GridLayer_DrawGridTip_scale_unit", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_geogCScoordTextFormat
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_geogCScoordTextFormat", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_fSXoqCkvov_pre
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_fSXoqCkvov_pre", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_fSXoqCkvov_dot
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_fSXoqCkvov_dot", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_fSXoqCkvov_c
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_fSXoqCkvov_c", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_fSXoqCkvov_s
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_fSXoqCkvov_s", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_fSXoqCkvov_N
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_fSXoqCkvov_N", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_fSXoqCkvov_S
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_fSXoqCkvov_S", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_fSXoqCkvov_fN
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_fSXoqCkvov_fN", Culture); }
        }

        internal static string GridLayer_DrawCrossGrid_fSXoqCkvov_fS
        {
            get { return ResourceManager.GetString("GridLayer_DrawCrossGrid_fSXoqCkvov_fS", Culture); }
        }

        internal static object IE6CpUby0Q()
        {
            return "";
        }

        internal static object OmiCReH8qj()
        {
            return "";
        }

        internal static object rwdCqGU4um()
        {
            return "";
        }

        internal static object wEHCkXWWKm()
        {
            return "";
        }
    }
}
