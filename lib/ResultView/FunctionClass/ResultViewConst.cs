namespace ResultView.FunctionClass
{
    /// <summary>Where the sections of a project are kept: the Section folder beside the project file.</summary>
    public static class ResultViewConst
    {
        public const string SectionDirectory = "\\Section";
        public const string SectionFileName = "\\Section.sec";
    }
}
