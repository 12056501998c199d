using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// Keeps the survey window's docking layouts: one DockPanel layout file per name,
    /// &lt;settings folder&gt;\Layout\&lt;name&gt;.xml, the name in use being CurDisplay.CurrentLayoutName
    /// (DefaultFilename at first). The containers register their panels in ContentFromPersist under their
    /// persist strings, and the survey window the menu items that reopen a panel in PerformClickPersist.
    /// </summary>
    public class LayoutPersistor
    {
        /// <summary>Name of the default layout.</summary>
        public const string DefaultFilename = "默认加载项";

        /// <summary>Message shown when a layout file can't be loaded.</summary>
        public static string LoadFailedMessage = "The window layout could not be loaded; the default layout is used.";

        private const string LayoutExtension = ".xml";
        private static readonly string LayoutDirectory = Path.Combine(HiMaxSys.Config.Path, "Layout");

        private DisplayConfig curDisplay;

        /// <summary>The panels of the layout, by persist string.</summary>
        public Dictionary<string, DockContent> ContentFromPersist = new Dictionary<string, DockContent>();

        /// <summary>Menu items that open a panel, by the persist string of the panel they open.</summary>
        public Dictionary<string, ToolStripMenuItem> PerformClickPersist = new Dictionary<string, ToolStripMenuItem>();

        /// <summary>Whether the layout is written when the window closes.</summary>
        public bool IsSaveLayout = true;

        /// <summary>The display settings holding the current layout name (the program's, until one is set).</summary>
        public DisplayConfig CurDisplay
        {
            get { return curDisplay ?? HiMaxSys.CurrentDisplayConfig; }
            set { curDisplay = value; }
        }

        /// <summary>Names of the layouts saved in a folder (the file names without extension).</summary>
        public static List<string> GetDirFileList(string directory)
        {
            List<string> names = new List<string>();
            if (Directory.Exists(directory))
            {
                foreach (string file in Directory.GetFiles(directory, "*" + LayoutExtension))
                {
                    names.Add(Path.GetFileNameWithoutExtension(file));
                }
                names.Sort();
            }
            return names;
        }

        /// <summary>The file of the named layout; its folder is created when missing.</summary>
        public string GetLayoutFileDir(string layoutName)
        {
            Directory.CreateDirectory(LayoutDirectory);
            return Path.Combine(LayoutDirectory, layoutName + LayoutExtension);
        }

        /// <summary>The file of the layout in use.</summary>
        public string GetCurrentLayoutFilePath()
        {
            string name = CurDisplay == null ? null : CurDisplay.CurrentLayoutName;
            return GetLayoutFileDir(string.IsNullOrEmpty(name) ? DefaultFilename : name);
        }

        /// <summary>The file of the default layout.</summary>
        public string GetDefautLayoutFileDir()
        {
            return GetLayoutFileDir(DefaultFilename);
        }

        /// <summary>Makes the default layout the one in use and saves that choice.</summary>
        public void SetDefaultAsCurentLayout()
        {
            CurDisplay.CurrentLayoutName = DefaultFilename;
            CurDisplay.SaveParam();
        }

        /// <summary>
        /// Takes every registered panel out of its dock panel (without closing it), so a layout can be
        /// loaded into the emptied panel and the panels shown again.
        /// </summary>
        public void CloseAllContents()
        {
            foreach (DockContent content in ContentFromPersist.Values)
            {
                if (content != null && !content.IsDisposed)
                {
                    content.DockPanel = null;
                }
            }
        }

        /// <summary>
        /// Checks a layout file before the container loads it: false when it is missing or not a layout.
        /// A panel of the layout that has a menu item in PerformClickPersist is opened through that item, so
        /// that the container has it when it loads the file.
        /// </summary>
        public bool LoadLayout(string layoutFile)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(layoutFile);
            }
            catch
            {
                return false;
            }
            XmlNodeList contents = document.SelectNodes("/DockPanel/Contents/Content");
            if (contents == null || contents.Count == 0)
            {
                return false;
            }
            foreach (XmlNode content in contents)
            {
                XmlAttribute persist = content.Attributes["PersistString"];
                ToolStripMenuItem item;
                if (persist != null && PerformClickPersist.TryGetValue(persist.Value, out item) && item != null)
                {
                    item.PerformClick();
                }
            }
            return true;
        }
    }
}
