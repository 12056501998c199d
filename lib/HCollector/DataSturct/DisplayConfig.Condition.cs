using System.Reflection;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>
    /// How one value of the survey status panel is shown.
    /// </summary>
    public class ConditionPara
    {
        public bool isShow = true;
    }

    /// <summary>
    /// The values of the survey status panel (DisplayConfig.Condition), one ConditionPara a value; the
    /// panel finds them by field name.
    /// </summary>
    public class ConfigCondition
    {
        public ConditionPara HighDepth = new ConditionPara();
        public ConditionPara LowDepth = new ConditionPara();
    }

    public partial class DisplayConfig
    {
        public ConfigCondition Condition = new ConfigCondition();

        /// <summary>
        /// Reads each ConditionPara of Condition (keys "&lt;field&gt;.isShow"); a missing value keeps its default.
        /// </summary>
        private void LoadCondition(INIClass ini)
        {
            foreach (FieldInfo field in typeof(ConfigCondition).GetFields())
            {
                ConditionPara para = (ConditionPara)field.GetValue(Condition);
                para.isShow = ReadBool(ini, field.Name + ".isShow", para.isShow);
            }
        }

        private void SaveCondition(INIClass ini)
        {
            foreach (FieldInfo field in typeof(ConfigCondition).GetFields())
            {
                ini.WriteValue(Section, field.Name + ".isShow", ((ConditionPara)field.GetValue(Condition)).isShow.ToString());
            }
        }
    }
}
