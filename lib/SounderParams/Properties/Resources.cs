using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SounderParams.Properties
{
    /// <summary>
    /// Resources of SounderParams: the readable entries come from Properties/Resources.resx beside the
    /// part; the hidden entries (GetResourceA to E, GetDefault, the load-failure message GetLoadFailedMessage,
    /// FormSounderSet's pictureBox image GetPictureBoxImage) are a hidden table and return no text (or no image).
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
                    resourceMan = new ResourceManager("SounderParams.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string PasswordRequired { get { return ResourceManager.GetString("PasswordRequired", Culture); } }

        internal static string ParamLoadFailed { get { return ResourceManager.GetString("ParamLoadFailed", Culture); } }

        internal static string GetResourceA() { return string.Empty; }

        internal static string GetResourceB() { return string.Empty; }

        internal static string GetResourceC() { return string.Empty; }

        internal static string GetResourceD() { return string.Empty; }

        internal static string GetResourceE() { return string.Empty; }

        internal static string GetDefault() { return string.Empty; }

        internal static string GetLoadFailedMessage() { return string.Empty; }

        internal static Image GetPictureBoxImage() { return null; }
    }
}
