using System;
using System.IO;
using System.Xml.Serialization;
using Collector;

namespace Mariner
{
    /// <summary>
    /// Part of the chart engine stand-in (see MapManager.cs): the chart display settings. They are kept in
    /// MapParams.xml in the chart library folder, so every window's chart shows with the same settings;
    /// setting mapparams saves them and raises ApplyUpdataParams.
    /// </summary>
    public class ParamGather
    {
        public delegate void UpdateParamsHandler();

        /// <summary>Raised after mapparams is set.</summary>
        public event UpdateParamsHandler ApplyUpdataParams;

        MapParams current;

        /// <summary>With defaults, starts from the default settings instead of the saved ones.</summary>
        public ParamGather(bool defaults)
        {
            current = Defaults();
            string path = SettingsFile;
            if (defaults || !File.Exists(path))
                return;
            try
            {
                using (FileStream stream = File.OpenRead(path))
                    current = (MapParams)new XmlSerializer(typeof(MapParams)).Deserialize(stream);
            }
            catch (InvalidOperationException)
            {
                // An unreadable file leaves the defaults.
            }
        }

        static string SettingsFile
        {
            get { return Path.Combine(MapManager.LibraryFolder, "MapParams.xml"); }
        }

        public MapParams mapparams
        {
            get { return current; }
            set
            {
                current = value;
                Directory.CreateDirectory(MapManager.LibraryFolder);
                using (FileStream stream = File.Create(SettingsFile))
                    new XmlSerializer(typeof(MapParams)).Serialize(stream, value);
                UpdateParamsHandler handler = ApplyUpdataParams;
                if (handler != null)
                    handler();
            }
        }

        /// <summary>Every feature group and text shown; shallow 2 m, safety and deep contours 30 m; day colours.</summary>
        static MapParams Defaults()
        {
            MapParams p = new MapParams();
            p.LightShowInf = true;
            p.ShallowFill = true;
            p.depthSetting.ShallowWater = 2;
            p.depthSetting.SafeWater = 30;
            p.depthSetting.DeepContour = 30;
            p.chartGroup = (ChartGroup)AllOn(new ChartGroup());
            p.textDisplay = (TextDisplay)AllOn(new TextDisplay());
            p.SymbolStyle = SymbolShowStyle.ENC;
            p.ShowMode = ShowStandard.ECDIS;
            p.MapColorMode = ColorMode.day;
            return p;
        }

        static object AllOn(object flags)
        {
            foreach (System.Reflection.FieldInfo field in flags.GetType().GetFields())
                field.SetValue(flags, true);
            return flags;
        }
    }
}
