namespace AlriRel.HP.Map.Localization
{
    /// <summary>
    /// A hidden string table (the assembly and type of the common plan line's edit form). Its text is not
    /// decoded: every entry gives no text.
    /// </summary>
    internal static class Em
    {
        internal static string A(int id)
        {
            return "";
        }
    }
}
