namespace Survey.Controls
{
    /// <summary>
    /// The hidden string table of Survey's plan-line drawing windows (CommonLineSetForm, DrawPLContainer): their
    /// resource names and texts. Its text is not rebuilt: every entry returns no text.
    /// </summary>
    internal static class PlanLineFormStrings
    {
        internal static object Get(int id)
        {
            return string.Empty;
        }
    }
}
