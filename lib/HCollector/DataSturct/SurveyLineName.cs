namespace HCollector.DataSturct
{
    /// <summary>
    /// How a new survey line is named (HiMaxTask.SurveyLineNameConfig, kept in the project file): an optional
    /// head text, an optional number that grows by Increase with each line, and an optional time.
    /// </summary>
    public class SurveyLineName
    {
        public string Head = "";
        public bool UseHead;
        public int Code;
        public bool UseCode = true;
        public int Increase = 1;
        public bool UseTime;
    }
}
