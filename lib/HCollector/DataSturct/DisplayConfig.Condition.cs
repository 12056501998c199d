using System.Drawing;
using System.Globalization;
using System.Reflection;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>
    /// How one value of the survey status panel is shown: whether, and with which font size, colour and style.
    /// </summary>
    public class ConditionPara
    {
        public bool isShow = true;
        public float fontSize = 9F;
        public Color fontColor = Color.Black;
        public FontStyle fontStyle = FontStyle.Regular;
    }

    /// <summary>
    /// The values of the survey status panel (DisplayConfig.Condition), one ConditionPara a value; the
    /// panel finds them by field name (the names of SingleSurvey's AllInfo).
    /// </summary>
    public class ConfigCondition
    {
        public ConditionPara HighDepth = new ConditionPara();
        public ConditionPara LowDepth = new ConditionPara();
        public ConditionPara Status = new ConditionPara();
        public ConditionPara StarNum = new ConditionPara();
        public ConditionPara PDOP = new ConditionPara();
        public ConditionPara LOG = new ConditionPara();
        public ConditionPara Time = new ConditionPara();
        public ConditionPara B = new ConditionPara();
        public ConditionPara L = new ConditionPara();
        public ConditionPara H = new ConditionPara();
        public ConditionPara N = new ConditionPara();
        public ConditionPara E = new ConditionPara();
        public ConditionPara Height = new ConditionPara();
        public ConditionPara Heading = new ConditionPara();
        public ConditionPara Speed = new ConditionPara();
        public ConditionPara WaterLevel = new ConditionPara();
        public ConditionPara BottomElevation = new ConditionPara();
        public ConditionPara SurveyLine = new ConditionPara();
        public ConditionPara DataCollection = new ConditionPara();
        public ConditionPara Marking = new ConditionPara();
        public ConditionPara Roll = new ConditionPara();
        public ConditionPara Pitch = new ConditionPara();
        public ConditionPara Heave = new ConditionPara();
        public ConditionPara Headings = new ConditionPara();
        public ConditionPara Draught = new ConditionPara();
        public ConditionPara DepthDiff = new ConditionPara();
        public ConditionPara Temp = new ConditionPara();
        public ConditionPara SoundVolocity = new ConditionPara();
        public ConditionPara PingRate = new ConditionPara();

        /// <summary>Hides every value (the panel then shows again the ones chosen).</summary>
        public void HideAll()
        {
            foreach (FieldInfo field in typeof(ConfigCondition).GetFields())
            {
                ((ConditionPara)field.GetValue(this)).isShow = false;
            }
        }
    }

    public partial class DisplayConfig
    {
        public ConfigCondition Condition = new ConfigCondition();

        /// <summary>
        /// Reads each ConditionPara of Condition (keys "&lt;field&gt;.isShow", ".fontSize", ".fontColor", ".fontStyle");
        /// a missing value keeps its default.
        /// </summary>
        private void LoadCondition(INIClass ini)
        {
            foreach (FieldInfo field in typeof(ConfigCondition).GetFields())
            {
                ConditionPara para = (ConditionPara)field.GetValue(Condition);
                para.isShow = ReadBool(ini, field.Name + ".isShow", para.isShow);
                float size;
                if (float.TryParse(ini.ReadString(Section, field.Name + ".fontSize"), NumberStyles.Float, CultureInfo.InvariantCulture, out size))
                    para.fontSize = size;
                int argb;
                if (int.TryParse(ini.ReadString(Section, field.Name + ".fontColor"), NumberStyles.Integer, CultureInfo.InvariantCulture, out argb))
                    para.fontColor = Color.FromArgb(argb);
                int style;
                if (int.TryParse(ini.ReadString(Section, field.Name + ".fontStyle"), NumberStyles.Integer, CultureInfo.InvariantCulture, out style))
                    para.fontStyle = (FontStyle)style;
            }
        }

        private void SaveCondition(INIClass ini)
        {
            foreach (FieldInfo field in typeof(ConfigCondition).GetFields())
            {
                ConditionPara para = (ConditionPara)field.GetValue(Condition);
                ini.WriteValue(Section, field.Name + ".isShow", para.isShow.ToString());
                ini.WriteValue(Section, field.Name + ".fontSize", para.fontSize.ToString(CultureInfo.InvariantCulture));
                ini.WriteValue(Section, field.Name + ".fontColor", para.fontColor.ToArgb().ToString(CultureInfo.InvariantCulture));
                ini.WriteValue(Section, field.Name + ".fontStyle", ((int)para.fontStyle).ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
