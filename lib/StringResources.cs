/// <summary>
/// The hidden string table of UserTools (number patterns of App.Formatting.NumberFormatter, labels and
/// formats of CalcPointMove and CoordTransfer). Its text is not rebuilt: every entry returns no text.
/// </summary>
internal sealed partial class StringResources
{
    internal static readonly StringResources Default = new StringResources();

    internal string GetString(int id)
    {
        return "";
    }
}
