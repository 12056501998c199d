namespace C9wAwDALWfgu6CvaAw
{
    /// <summary>
    /// The hidden string table of Survey's plan-line drawing windows (CommonLineSetForm, DrawPLContainer): their
    /// resource names and texts. Its text is not rebuilt: every entry returns no text.
    /// </summary>
    internal static class mMXZEXs4JtisEj5TPW
    {
        internal static object IhGLCsGLsn(int id)
        {
            return string.Empty;
        }
    }
}
