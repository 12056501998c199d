namespace SurveyLib
{
    /// <summary>Whether a plan line has been surveyed.</summary>
    public enum TraceStateType
    {
        NoCollect,
        Collected,
    }
}
