using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SounerDataIO.Properties
{
    /// <summary>
    /// Resources of SounerDataIO: the texts come from SounerDataIO/Properties/Resources.resx beside the
    /// part; the button images are blank (the buttons carry their captions from the windows' .resx).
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
                    resourceMan = new ResourceManager("SounerDataIO.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static string Text(string name) { return ResourceManager.GetString(name, Culture); }

        internal static string Caption_Warning { get { return Text("Caption_Warning"); } }
        internal static string Warning_FileOpenFailed { get { return Text("Warning_FileOpenFailed"); } }
        internal static string DataIO_Finished { get { return Text("DataIO_Finished"); } }
        internal static string DataIO_NoProgress { get { return Text("DataIO_NoProgress"); } }
        internal static string DataIO_ReadFile { get { return Text("DataIO_ReadFile"); } }
        internal static string DataIO_SpeedUp { get { return Text("DataIO_SpeedUp"); } }
        internal static string DataIO_SpeedDn { get { return Text("DataIO_SpeedDn"); } }
        internal static string PlayF_3x { get { return Text("PlayF_3x"); } }
        internal static string PlayB_3x { get { return Text("PlayB_3x"); } }
        internal static string PlayBackTime { get { return Text("PlayBackTime"); } }
        internal static string PlayBackEnd { get { return Text("PlayBackEnd"); } }
        internal static string PlayBackStartFail { get { return Text("PlayBackStartFail"); } }

        internal static Bitmap Play { get { return new Bitmap(16, 16); } }
        internal static Bitmap PlayBack { get { return new Bitmap(16, 16); } }
        internal static Bitmap SpeedUp { get { return new Bitmap(16, 16); } }
        internal static Bitmap SpeedDown { get { return new Bitmap(16, 16); } }
        internal static Bitmap CloseButton { get { return new Bitmap(16, 16); } }
        internal static Bitmap Setting { get { return new Bitmap(16, 16); } }
        internal static Bitmap ButtonPlay_Normal { get { return new Bitmap(16, 16); } }
        internal static Bitmap ButtonStop_Normal { get { return new Bitmap(16, 16); } }
        internal static Bitmap ButtonFast_Normal { get { return new Bitmap(16, 16); } }
        internal static Bitmap ButtonSlow_Normal { get { return new Bitmap(16, 16); } }
        internal static Bitmap ButtonClose_Normal { get { return new Bitmap(16, 16); } }
        internal static Bitmap ButtonRange_Normal { get { return new Bitmap(16, 16); } }
    }
}
